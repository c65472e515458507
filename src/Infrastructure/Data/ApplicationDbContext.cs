/*
 * Entity Framework Core context over products, accounts and sessions, built for PostgreSQL, with
 * entity configurations gathered from this assembly.
 */
using System.Reflection;
using Domain.Enums;
using Domain.Models;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data;

public class ApplicationDbContext(DbContextOptions<ApplicationDbContext> options)
    : DbContext(options)
{
    public DbSet<Product> Products { get; set; }
    public DbSet<Account> Accounts { get; set; }
    public DbSet<Session> Sessions { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Declares Role as a PostgreSQL enum type in the model, so migrations create that type.
        modelBuilder.HasPostgresEnum<Role>();
        modelBuilder.ApplyConfigurationsFromAssembly(Assembly.GetExecutingAssembly());
    }
}
