/*
 * Handles PurchaseCreated by subtracting the purchased amount from the product's stock and saving.
 * A message for an unknown product id is ignored.
 */
using Domain;
using Domain.Events;
using Domain.Interfaces;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class PurchaseCreatedConsumer : IConsumer<PurchaseCreated>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IPublisher _publisher;
    
    public PurchaseCreatedConsumer(IUnitOfWork unitOfWork, IPublisher publisher)
    {
        _unitOfWork = unitOfWork;
        _publisher = publisher;
    }
    
    public async Task Consume(ConsumeContext<PurchaseCreated> context)
    {
        var eventData = context.Message;
        
        var product = await _unitOfWork.Products.GetByIdAsync(eventData.ProductId);
        if (product is null)
            return;

        // Stock of 5 with a purchased amount of 2 leaves 3, and a later PurchaseCanceled for the
        // same amount adds it back.
        product.Amount -= eventData.Amount;
        await _unitOfWork.SaveChangesAsync();
    }
}
