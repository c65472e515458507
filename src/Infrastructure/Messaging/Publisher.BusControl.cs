/*
 * Publishes any event object through the MassTransit bus to the subscribers of its type.
 */
using Domain.Interfaces;
using MassTransit;

namespace Infrastructure.Messaging;

public class Publisher(IBusControl busControl) : IPublisher
{
    public async Task Publish<T>(T eventData) where T : class
    {
        await busControl.Publish(eventData);
    }
}
