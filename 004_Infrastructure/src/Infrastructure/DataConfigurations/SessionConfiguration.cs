using Domain.Models;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data.Configurations;

public partial class SessionConfiguration : IEntityTypeConfiguration<Session>
{
}
