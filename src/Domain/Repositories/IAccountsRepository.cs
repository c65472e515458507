using Domain.Models;

namespace Domain.Repositories;

public interface IAccountsRepository
{
    Task<IList<Account>> GetListAsync(int from, int count);
    Task<Account?> GetByIdAsync(long id);
    Task<Account?> GetByUsernameAsync(string username);
    Task<bool> IsUsernameUniqueAsync(string username);
    void Add(Account account);
    void Remove(Account account);
}
