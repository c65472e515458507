namespace Domain.Events;

public record CheckProductExistance(long ProductId);
