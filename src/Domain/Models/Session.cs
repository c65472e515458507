namespace Domain.Models;

public class Session
{
    public long Id { get; set; }
    public long AccountId { get; set; }
    public DateTime CreatedAt { get; set; }
}
