namespace Domain.Events;

public record ProductDeleted(long ProductId);
