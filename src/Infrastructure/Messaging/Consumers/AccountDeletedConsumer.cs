/*
 * Handles an AccountDeleted message by soft-deleting each of that seller's products that is not
 * already deleted. It publishes ProductDeleted for each product it marks, then saves all changes
 * in one call.
 */
using Domain;
using Domain.Events;
using Domain.Interfaces;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class AccountDeletedConsumer : IConsumer<AccountDeleted>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IPublisher _publisher;
    
    public AccountDeletedConsumer(IUnitOfWork unitOfWork, IPublisher publisher)
    {
        _unitOfWork = unitOfWork;
        _publisher = publisher;
    }
    
    public async Task Consume(ConsumeContext<AccountDeleted> context)
    {
        var eventData = context.Message;
        
        var products = await _unitOfWork.Products.GetListBySellerIdAsync(eventData.AccountId);
        foreach (var product in products)
        {
            // Already deleted products are skipped, so a repeated message publishes no duplicate
            // events.
            if (product.DeletedAt.HasValue)
                continue;
            
            product.DeletedAt = DateTime.UtcNow;
            await _publisher.Publish(new ProductDeleted(product.Id));
        }
        
        await _unitOfWork.SaveChangesAsync();
    }
}
