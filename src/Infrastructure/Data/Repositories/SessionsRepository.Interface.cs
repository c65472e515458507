using Domain.Repositories;

namespace Infrastructure.Data.Repositories;

public partial class SessionsRepository : ISessionsRepository
{
}
