/*
 * Reads products and stages adds and removals on the given DbContext. Nothing is written until
 * that context saves.
 */
using Domain.Models;
using Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data.Repositories;

public class ProductsRepository(DbContext context) : IProductsRepository
{
    /// <summary>
    /// An empty name, or null or empty tags, turns that filter off. Otherwise Name must match
    /// exactly and any shared tag qualifies: tags [b, c] selects a product tagged [a, b].
    /// </summary>
    public async Task<IList<Product>> GetListAsync(int from, int count, string? name, IList<string>? tags)
    {
        return await context.Set<Product>()
            .Where(p => string.IsNullOrEmpty(name) || p.Name == name)
            .Where(p => tags == null || tags.Count == 0 || p.Tags!.Any(x => tags.Any(z => z == x)))
            .Skip(from)
            .Take(count)
            .ToListAsync();
    }

    public async Task<IList<Product>> GetListBySellerIdAsync(long id)
    {
        return await context.Set<Product>()
            .Where(x => x.SellerId == id)
            .ToListAsync();
    }

    /// <summary>
    /// FindAsync returns an instance this context already tracks before querying, and null when no
    /// row has the id.
    /// </summary>
    public async Task<Product?> GetByIdAsync(long id)
    {
        return await context.Set<Product>().FindAsync(id);
    }

    public void Add(Product product)
    {
        context.Add(product);
    }

    public void Remove(Product product)
    {
        context.Set<Product>().Remove(product);
    }
}
