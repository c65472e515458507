/*
 * Queries and tracks Product entities through the injected ApplicationDbContext with a filtered,
 * paged search and lookups by seller or id. Add and Remove only mark changes in the context, so a
 * caller must save through the context afterwards.
 */
using Domain.Models;
using Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data.Repositories;

public class ProductsRepository : IProductsRepository
{
    private readonly ApplicationDbContext _context;
    
    public ProductsRepository(ApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IList<Product>> GetListAsync(int from, int count, string? name, IList<string> tags)
    {
        var query = _context.Products.AsQueryable();
        // Name matching is a case-insensitive substring test, and a null name skips the filter.
        name = name?.ToLower();
        query = name == null
            ? query
            : query.Where(p => p.Name.ToLower().Contains(name));
        // A product matches only if it carries every requested tag, compared in lower case, and an
        // empty list skips the filter; tags [A, b] match a product tagged [a, B, c].
        tags = tags.Select(t => t.ToLower()).ToList();
        query = tags.Count <= 0
            ? query
            : query.Where(p =>
                tags.All(t => p.Tags.Select(tag => tag.ToLower()).Contains(t)));
        // Skip and Take apply after both filters.
        return await query
            .Skip(from)
            .Take(count)
            .ToListAsync();
    }

    public async Task<IList<Product>> GetListBySellerIdAsync(long id)
    {
        return await _context.Products
            .Where(p => p.SellerId == id)
            .ToListAsync();
    }

    public async Task<Product?> GetByIdAsync(long id)
    {
        // FindAsync can return an instance the context already tracks without querying the
        // database.
        return await _context.Products.FindAsync(id);
    }

    public void Add(Product product)
    {
        _context.Products.Add(product);
    }

    public void Remove(Product product)
    {
        _context.Products.Remove(product);
    }
}
