using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using Infrastructure.Data;
using MassTransit;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace Tests;

// The program as it starts, on a throw-away PostgreSQL database, with MassTransit's test harness in place of RabbitMQ.
public class ProductsApp : WebApplicationFactory<Program>
{
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // Each factory gets its own database name, and that database is dropped in DisposeAsync.
        builder.UseSetting("ConnectionStrings:Default",
            $"Host=localhost;Username=postgres;Password=postgres;Database=products_tests_{Guid.NewGuid():N}");
        builder.ConfigureTestServices(services => services.AddMassTransitTestHarness(bus => bus.SetTestTimeouts(testInactivityTimeout: TimeSpan.FromMinutes(10))));
    }

    public HttpClient ClientFor(long accountId, params string[] roles)
    {
        var claims = new List<Claim> { new("sub", accountId.ToString()) };
        claims.AddRange(roles.Select(role => new Claim("role", role)));
        // The token is signed with the key the program reads from its configuration, so its own
        // validation accepts it. Reading Services starts the host if needed.
        var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Services.GetRequiredService<IConfiguration>()["Jwt:Key"]!));
        var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(claims),
            SigningCredentials = new SigningCredentials(key, SecurityAlgorithms.HmacSha256),
        });
        var client = CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    public override async ValueTask DisposeAsync()
    {
        using (var scope = Services.CreateScope())
        {
            // The database is dropped before the base dispose, which tears down the services this
            // needs.
            await scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.EnsureDeletedAsync();
        }
        await base.DisposeAsync();
    }
}

/// <summary>
/// One ProductsApp, and so one database, is shared by every test class in this collection.
/// </summary>
[CollectionDefinition(nameof(ProductsApp))]
public class ProductsAppCollection : ICollectionFixture<ProductsApp>;
