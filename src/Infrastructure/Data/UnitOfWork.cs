/*
 * One ApplicationDbContext is shared by the products repository and SaveChangesAsync, so a single
 * save call persists changes staged through Products.
 */
using Domain;
using Domain.Repositories;
using Infrastructure.Data.Repositories;

namespace Infrastructure.Data;

public partial class UnitOfWork(ApplicationDbContext context) : IUnitOfWork
{
    public IProductsRepository Products { get; } = new ProductsRepository(context);
    
    public async Task SaveChangesAsync()
    {
        await context.SaveChangesAsync();
    }
}
