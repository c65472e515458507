/*
 * Bundles the account and session repositories with a context and saves everything staged on it at
 * once; repository changes count only if they share this context instance.
 */
using Domain;
using Domain.Repositories;

namespace Infrastructure.Data;

public class UnitOfWork : IUnitOfWork
{
    private readonly ApplicationDbContext _context;

    public UnitOfWork(
        ApplicationDbContext context,
        IAccountsRepository accountsRepository,
        ISessionsRepository sessionsRepository)
    {
        _context = context;
        Accounts = accountsRepository;
        Sessions = sessionsRepository;
    }

    public IAccountsRepository Accounts { get; }
    public ISessionsRepository Sessions { get; }

    public async Task SaveChangesAsync() => 
        await _context.SaveChangesAsync();
}
