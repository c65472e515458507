namespace Domain.Models;

public class Account
{
    public long Id { get; set; }
    public required string Username { get; set; }
}
