/*
 * Hands out repositories; each property read builds a new instance over the same context.
 */
using Domain;
using Domain.Repositories;

using Infrastructure.Data.Repositories;

namespace Infrastructure.Data;

public partial class UnitOfWork : IUnitOfWork
{
    public IAccountsRepository Accounts => new AccountsRepository(context);
    public ISessionsRepository Sessions => new SessionsRepository(context);
}
