/*
 * Reserves stock for each product in a created purchase and replies true once all decrements are
 * saved.
 */
using Domain;
using Domain.Events;
using Domain.Repositories;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class PurchaseCreatedConsumer(IUnitOfWork work) 
    : IConsumer<PurchaseCreated>
{
    public async Task Consume(ConsumeContext<PurchaseCreated> context)
    {
        foreach (var item in context.Message.Purchase.Products)
        {
            var product = await work.Products.GetByIdAsync(item.ProductId);
            // On a missing product or short stock it replies false and returns before saving.
            // Decrements already made for earlier items are therefore not written by this call.
            if (product == null || product.Quantity < item.Quantity)
            {
                await context.RespondAsync(false);
                return;
            }
            product.Quantity -= item.Quantity;
        }
        await work.SaveChangesAsync();
        await context.RespondAsync(true);
    }
}
