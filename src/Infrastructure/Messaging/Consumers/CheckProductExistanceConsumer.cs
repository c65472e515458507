/*
 * Answers a CheckProductExistance request with the product's id and amount, or with a null id and
 * an amount of zero when no product has the requested id.
 */
using Domain;
using Domain.Events;
using MassTransit;

namespace Infrastructure.Messaging.Consumers;

public class CheckProductExistanceConsumer : IConsumer<CheckProductExistance>
{
    private readonly IUnitOfWork _unitOfWork;
    
    public CheckProductExistanceConsumer(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }
    
    public async Task Consume(ConsumeContext<CheckProductExistance> context)
    {
        var product = await _unitOfWork.Products.GetByIdAsync(context.Message.ProductId);
        await context.RespondAsync(new ProductExistanceResult(product?.Id, product?.Amount ?? 0));
    }
}
