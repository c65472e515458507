using Domain.Models;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Data.Configurations;

public partial class AccountConfiguration : IEntityTypeConfiguration<Account>
{
}
