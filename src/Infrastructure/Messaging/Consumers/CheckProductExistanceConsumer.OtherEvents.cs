/*
 * Answers an existence request by looking the product up by id and replying with an object whose
 * Exists flag is true when a row was found.
 */
using Domain.Events;
using Domain.Repositories;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class CheckProductExistanceConsumer(IProductsRepository repository) 
    : IConsumer<CheckProductExistance>
{
    public async Task Consume(ConsumeContext<CheckProductExistance> context)
    {
        var result = await repository.GetByIdAsync(context.Message.ProductId) != null;
        await context.RespondAsync(new { Exists = result});
    }
}
