namespace Domain.Events;

public record AccountDeleted(long AccountId);
