/*
 * Reads and stages account rows on an injected context; Add and Remove only track changes, which
 * reach the database when that context is saved, as UnitOfWork.SaveChangesAsync does.
 */
using Domain.Models;
using Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data.Repositories;

public partial class AccountsRepository(ApplicationDbContext context) : IAccountsRepository
{
    private readonly ApplicationDbContext _context = context;

    /// <summary>
    /// Pages by offset with no ordering, so which rows fall on each page is left to the database.
    /// </summary>
    public async Task<IList<Account>> GetListAsync(int from, int count) =>
        await _context.Accounts
            .Skip(from)
            .Take(count)
            .ToListAsync();

    public async Task<Account?> GetByIdAsync(long id) =>
        await _context.Accounts.FindAsync(id);

    public async Task<Account?> GetByUsernameAsync(string username) =>
        await _context.Accounts.FirstOrDefaultAsync(a => a.Username == username);

    /// <summary>
    /// True when no stored account has exactly this username.
    /// </summary>
    public async Task<bool> IsUsernameUniqueAsync(string username) =>
        !await _context.Accounts.AnyAsync(a => a.Username == username);


    public void Add(Account account) =>
        _context.Accounts.Add(account);

    public void Remove(Account account) =>
        _context.Accounts.Remove(account);
}
