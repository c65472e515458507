/*
 * Queries and stages session rows on an injected context; additions and removals wait until that
 * context is saved.
 */
using Domain.Models;
using Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data.Repositories;

public partial class SessionsRepository(ApplicationDbContext context) : ISessionsRepository
{
    private readonly ApplicationDbContext _context = context;

    /// <summary>
    /// Returns all sessions of one account, oldest first by creation time; an unknown account id
    /// gives an empty list.
    /// </summary>
    public async Task<IList<Session>> GetListByAccountIdAsync(long accountId) =>
        await _context.Sessions
            .Where(s => s.AccountId == accountId)
            .OrderBy(s => s.CreatedAt)
            .ToListAsync();

    public async Task<Session?> GetByIdAsync(long id) =>
        await _context.Sessions.FindAsync(id);


    public void Add(Session session) =>
        _context.Sessions.Add(session);

    public void Remove(Session session) =>
        _context.Sessions.Remove(session);
}
