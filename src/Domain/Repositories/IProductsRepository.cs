using Domain.Models;

namespace Domain.Repositories;

public interface IProductsRepository
{
    Task<IList<Product>> GetListAsync(int from, int count, string? name, IList<string> tags);
    Task<IList<Product>> GetListBySellerIdAsync(long id);
    Task<Product?> GetByIdAsync(long id);
    void Add(Product product);
    void Remove(Product product);
}
