/*
 * Handles PurchaseCanceled by adding the canceled amount back to the product's stock and saving. A
 * message for an unknown product id is dropped without error.
 */
using Domain;
using Domain.Events;
using Domain.Interfaces;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class PurchaseCanceledConsumer : IConsumer<PurchaseCanceled>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IPublisher _publisher;
    
    public PurchaseCanceledConsumer(IUnitOfWork unitOfWork, IPublisher publisher)
    {
        _unitOfWork = unitOfWork;
        _publisher = publisher;
    }
    
    public async Task Consume(ConsumeContext<PurchaseCanceled> context)
    {
        var eventData = context.Message;
        
        var product = await _unitOfWork.Products.GetByIdAsync(eventData.ProductId);
        if (product is null)
            return;

        // Stock of 3 with a canceled amount of 2 becomes 5, which reverses the subtraction made
        // when the purchase was created.
        product.Amount += eventData.Amount;
        await _unitOfWork.SaveChangesAsync();
    }
}
