using Domain.Interfaces;

namespace Infrastructure.Messaging;

public partial class Publisher : IPublisher
{
}
