using Domain.Repositories;

namespace Domain;

public interface IUnitOfWork
{
    IProductsRepository Products { get; }
    IAccountsRepository Accounts { get; }
    ISessionsRepository Sessions { get; }
    Task SaveChangesAsync();
}
