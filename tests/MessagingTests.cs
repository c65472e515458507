using System.Net.Http.Json;
using Application.Dtos;
using Domain.Events;
using MassTransit;
using MassTransit.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace Tests;

[Collection(nameof(ProductsApp))]
public class MessagingTests(ProductsApp app)
{
    private static long _nextSellerId = 2000;
    private readonly long _sellerId = Interlocked.Increment(ref _nextSellerId);
    private ITestHarness Harness => app.Services.GetTestHarness();

    private async Task<ProductDto> ProductWithAmount(int amount)
    {
        var product = await ProductsApiTests.CreateProduct(app.ClientFor(_sellerId));
        await app.ClientFor(_sellerId).PostAsJsonAsync($"api/products/{product.Id}/increase", new { amount });
        return product;
    }

    private async Task<long> AmountOf(long id) =>
        (await app.CreateClient().GetFromJsonAsync<ProductDto>($"api/products/{id}"))!.Amount;

    private async Task Consumed<T>(T message) where T : class
    {
        await Harness.Bus.Publish(message);
        Assert.True(await Harness.Consumed.Any<T>(m => m.Context.Message.Equals(message)));
    }

    [Fact]
    public async Task AccountDeleted_SoftDeletesTheSellersProducts_AndPublishesProductDeleted()
    {
        var first = await ProductWithAmount(1);
        var second = await ProductWithAmount(1);
        await Consumed(new AccountDeleted(_sellerId));

        foreach (var product in new[] { first, second })
        {
            Assert.Equal(System.Net.HttpStatusCode.NotFound, (await app.CreateClient().GetAsync($"api/products/{product.Id}")).StatusCode);
            Assert.True(await Harness.Published.Any<ProductDeleted>(m => m.Context.Message.ProductId == product.Id));
        }
    }

    [Fact]
    public async Task CheckProductExistance_IsAnsweredWithIdAndAmount()
    {
        var product = await ProductWithAmount(4);
        var client = Harness.GetRequestClient<CheckProductExistance>();

        var found = await client.GetResponse<ProductExistanceResult>(new CheckProductExistance(product.Id));
        Assert.Equal(new ProductExistanceResult(product.Id, 4), found.Message);
        var missing = await client.GetResponse<ProductExistanceResult>(new CheckProductExistance(999999999));
        Assert.Equal(new ProductExistanceResult(null, 0), missing.Message);
    }

    [Fact]
    public async Task PurchaseCreatedLowers_AndPurchaseCanceledRaises_TheAmount()
    {
        var product = await ProductWithAmount(10);
        await Consumed(new PurchaseCreated(product.Id, 3));
        Assert.Equal(7, await AmountOf(product.Id));
        await Consumed(new PurchaseCanceled(product.Id, 2));
        Assert.Equal(9, await AmountOf(product.Id));
    }
}
