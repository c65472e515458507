/*
 * Configures the account entity, with Id as its primary key.
 */
using Domain.Models;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Data.Configurations;

public partial class AccountConfiguration : IEntityTypeConfiguration<Account>
{
    public void Configure(EntityTypeBuilder<Account> builder)
    {
        builder.HasKey(a => a.Id);
        // The unique index makes the database reject a second account with the same Username.
        builder.HasIndex(a => a.Username).IsUnique();
    }
}
