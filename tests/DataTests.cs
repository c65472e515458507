using Domain;
using Domain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Tests;

[Collection(nameof(ProductsApp))]
public class DataTests(ProductsApp app)
{
    private IUnitOfWork NewUnitOfWork() =>
        app.Services.CreateScope().ServiceProvider.GetRequiredService<IUnitOfWork>();

    [Fact]
    public async Task Accounts_AreFoundByUsername_WhichIsUnique()
    {
        var username = $"user{Guid.NewGuid():N}";
        var work = NewUnitOfWork();
        Assert.True(await work.Accounts.IsUsernameUniqueAsync(username));
        work.Accounts.Add(new Account { Username = username });
        await work.SaveChangesAsync();

        var reader = NewUnitOfWork();
        var account = await reader.Accounts.GetByUsernameAsync(username);
        Assert.Equal(username, (await reader.Accounts.GetByIdAsync(account!.Id))!.Username);
        Assert.False(await reader.Accounts.IsUsernameUniqueAsync(username));
        reader.Accounts.Add(new Account { Username = username });
        await Assert.ThrowsAsync<DbUpdateException>(reader.SaveChangesAsync);
    }

    [Fact]
    public async Task Sessions_OfAnAccount_ComeOldestFirst()
    {
        var accountId = Random.Shared.NextInt64(1, long.MaxValue);
        var work = NewUnitOfWork();
        var newer = new Session { AccountId = accountId };
        var older = new Session { AccountId = accountId, CreatedAt = DateTime.UtcNow.AddHours(-1) };
        work.Sessions.Add(newer);
        work.Sessions.Add(older);
        work.Sessions.Add(new Session { AccountId = accountId + 1 });
        await work.SaveChangesAsync();

        var sessions = await NewUnitOfWork().Sessions.GetListByAccountIdAsync(accountId);
        Assert.Equal([older.Id, newer.Id], sessions.Select(s => s.Id));
    }
}
