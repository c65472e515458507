/*
 * Configures the session entity, with Id as its key.
 */
using Domain.Models;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Data.Configurations;

public partial class SessionConfiguration : IEntityTypeConfiguration<Session>
{
    public void Configure(EntityTypeBuilder<Session> builder)
    {
        builder.HasKey(s => s.Id);
        // NOW() runs in the database, so an insert that leaves CreatedAt unset gets the database
        // server's current time.
        builder.Property(s => s.CreatedAt).HasDefaultValueSql("NOW()");
    }
}
