using System.Net;
using System.Net.Http.Json;
using Application.Dtos;
using Domain.Events;
using MassTransit.Testing;

namespace Tests;

[Collection(nameof(ProductsApp))]
public class ProductsApiTests(ProductsApp app)
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this shared counter gives each test its own
    /// seller id, starting at 1001. The database is shared by the whole collection, so separate
    /// sellers keep tests out of each other's products.
    /// </summary>
    private static long _nextSellerId = 1000;
    private readonly long _sellerId = Interlocked.Increment(ref _nextSellerId);
    private HttpClient Seller => app.ClientFor(_sellerId);

    public static async Task<ProductDto> CreateProduct(HttpClient client, string name = "Apple", params string[] tags)
    {
        var response = await client.PostAsJsonAsync("api/products",
            new { name, description = "fresh", tags = tags.Length > 0 ? tags : ["fruit"], price = 2.5 });
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<ProductDto>())!;
    }

    private static async Task<HttpStatusCode> Send(HttpClient client, HttpMethod method, string uri, object? body = null)
    {
        var request = new HttpRequestMessage(method, uri) { Content = body == null ? null : JsonContent.Create(body) };
        return (await client.SendAsync(request)).StatusCode;
    }

    [Fact]
    public async Task Create_TakesTheSellerFromTheToken_AndValidatesTheDto()
    {
        var product = await CreateProduct(Seller);
        Assert.Equal(_sellerId, product.SellerId);
        Assert.Equal(0, product.Amount);
        // An empty tag makes the DTO invalid. The same body with a real tag but no token is
        // refused as unauthenticated.
        Assert.Equal(HttpStatusCode.BadRequest,
            await Send(Seller, HttpMethod.Post, "api/products", new { name = "x", description = "y", tags = new[] { "" }, price = 1 }));
        Assert.Equal(HttpStatusCode.Unauthorized,
            await Send(app.CreateClient(), HttpMethod.Post, "api/products", new { name = "x", description = "y", tags = new[] { "a" }, price = 1 }));
    }

    [Fact]
    public async Task Get_ReturnsTheProduct_Or404WithErrorDto()
    {
        var product = await CreateProduct(Seller);
        Assert.Equal(product.Id, (await app.CreateClient().GetFromJsonAsync<ProductDto>($"api/products/{product.Id}"))!.Id);

        // This id is not expected to exist in a test database.
        var response = await app.CreateClient().GetAsync("api/products/999999999");
        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        Assert.Equal("product.not_found", (await response.Content.ReadFromJsonAsync<ErrorDto>())!.Message);
    }

    [Fact]
    public async Task List_FiltersByNamePartAndAllTags_IgnoringCase()
    {
        // The unique name keeps the list filters below from matching products created by other
        // tests.
        var name = $"Pear{Guid.NewGuid():N}";
        var both = await CreateProduct(Seller, name, "Fruit", "green");
        await CreateProduct(Seller, name, "fruit");
        await CreateProduct(Seller, "Other", "fruit", "green");

        // The name is upper-cased with its first two characters dropped, and the tags differ in
        // case from the stored ones. A match must hold every tag, so the product tagged only
        // "fruit" and the one named "Other" are left out.
        var list = await app.CreateClient().GetFromJsonAsync<List<ProductDto>>($"api/products?name={name.ToUpper()[2..]}&tags=FRUIT&tags=Green");
        Assert.Equal([both.Id], list!.Select(p => p.Id));
        // Two products carry this name, so skipping one and taking one leaves exactly one.
        var page = await app.CreateClient().GetFromJsonAsync<List<ProductDto>>($"api/products?name={name}&from=1&count=1");
        Assert.Single(page!);
        Assert.Equal(HttpStatusCode.BadRequest, await Send(app.CreateClient(), HttpMethod.Get, "api/products"));
    }

    [Fact]
    public async Task Update_IsForTheOwnerOrAnAdmin()
    {
        var product = await CreateProduct(Seller);
        // A 300-character description is still accepted.
        var update = new { name = "Pear", description = new string('r', 300), tags = new[] { "pear" }, price = 3 };

        // A different account from the owner, with no roles.
        Assert.Equal(HttpStatusCode.Forbidden, await Send(app.ClientFor(_sellerId + 5000), HttpMethod.Put, $"api/products/{product.Id}", update));
        Assert.Equal(HttpStatusCode.OK, await Send(Seller, HttpMethod.Put, $"api/products/{product.Id}", update));
        // Account 1 is not the owner, so only the Admin role lets this through.
        Assert.Equal(HttpStatusCode.OK, await Send(app.ClientFor(1, "Admin"), HttpMethod.Put, $"api/products/{product.Id}", update with { description = "by admin" }));
        var updated = await app.CreateClient().GetFromJsonAsync<ProductDto>($"api/products/{product.Id}");
        Assert.Equal("by admin", updated!.Description);
        // Tags are replaced by the update, not merged.
        Assert.Equal(["pear"], updated.Tags);
    }

    [Fact]
    public async Task IncreaseAndDecrease_ChangeTheAmount_NotBelowZero()
    {
        var product = await CreateProduct(Seller);
        var increased = await Seller.PostAsJsonAsync($"api/products/{product.Id}/increase", new { amount = 5 });
        Assert.Equal(5, (await increased.Content.ReadFromJsonAsync<ProductDto>())!.Amount);
        var decreased = await Seller.PostAsJsonAsync($"api/products/{product.Id}/decrease", new { amount = 2 });
        Assert.Equal(3, (await decreased.Content.ReadFromJsonAsync<ProductDto>())!.Amount);

        // Amount is 3 here, and taking 4 would leave -1.
        var tooMuch = await Seller.PostAsJsonAsync($"api/products/{product.Id}/decrease", new { amount = 4 });
        Assert.Equal(HttpStatusCode.BadRequest, tooMuch.StatusCode);
        Assert.Equal("product.amount_limit", (await tooMuch.Content.ReadFromJsonAsync<ErrorDto>())!.Message);
        Assert.Equal(HttpStatusCode.Forbidden, await Send(app.ClientFor(_sellerId + 5000), HttpMethod.Post, $"api/products/{product.Id}/increase", new { amount = 1 }));
    }

    [Fact]
    public async Task Delete_SoftDeletes_AndPublishesProductDeleted()
    {
        var product = await CreateProduct(Seller);
        Assert.Equal(HttpStatusCode.Forbidden, await Send(app.ClientFor(_sellerId + 5000), HttpMethod.Delete, $"api/products/{product.Id}"));
        Assert.Equal(HttpStatusCode.OK, await Send(Seller, HttpMethod.Delete, $"api/products/{product.Id}"));

        Assert.Equal(HttpStatusCode.NotFound, await Send(app.CreateClient(), HttpMethod.Get, $"api/products/{product.Id}"));
        // A deleted product counts as missing, so a second delete also gets 404.
        Assert.Equal(HttpStatusCode.NotFound, await Send(Seller, HttpMethod.Delete, $"api/products/{product.Id}"));
        Assert.True(await app.Services.GetTestHarness().Published.Any<ProductDeleted>(m => m.Context.Message.ProductId == product.Id));
    }
}
