/*
 * Returns a canceled purchase's quantity to stock: a stock of 2 plus a canceled 3 gives 5. An
 * unknown product id is ignored and nothing is saved.
 */
using Domain;
using Domain.Events;
using Domain.Repositories;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class PurchaseCanceledConsumer(IUnitOfWork work) 
    : IConsumer<PurchaseCanceled>
{
    public async Task Consume(ConsumeContext<PurchaseCanceled> context)
    {
        var product = await work.Products.GetByIdAsync(context.Message.Product.ProductId);
        if (product != null)
        {
            product.Quantity += context.Message.Product.Quantity;
            await work.SaveChangesAsync();
        }
    }
}
