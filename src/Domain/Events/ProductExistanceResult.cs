namespace Domain.Events;

public record ProductExistanceResult(long? ProductId, long Amount);
