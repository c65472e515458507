namespace Domain.Events;

public record PurchaseCanceled(long ProductId, long Amount);
