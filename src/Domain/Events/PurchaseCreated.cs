namespace Domain.Events;

public record PurchaseCreated(long ProductId, long Amount);
