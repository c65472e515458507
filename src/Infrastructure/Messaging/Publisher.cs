/*
 * Forwards events of any reference type to a MassTransit publish endpoint and awaits the publish.
 */
using Domain.Interfaces;
using MassTransit;

namespace Infrastructure.Messaging;

public partial class Publisher(IPublishEndpoint endpoint) : IPublisher
{
    private readonly IPublishEndpoint _endpoint = endpoint;

    public async Task Publish<T>(T eventData)
        where T : class =>
        await _endpoint.Publish(eventData);
}
