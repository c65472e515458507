/*
 * Deletes every product whose SellerId equals the deleted account's id. All removals are staged
 * first and committed with one save, and an account with no products causes no deletes.
 */
using Domain;
using Domain.Events;
using Domain.Repositories;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class AccountDeletedConsumer(IUnitOfWork work) : IConsumer<AccountDeleted>
{
    public async Task Consume(ConsumeContext<AccountDeleted> context)
    {
        var products = await work.Products.GetListBySellerIdAsync(context.Message.Id);
        foreach (var product in products)
            work.Products.Remove(product);
        await work.SaveChangesAsync();
    }
}
