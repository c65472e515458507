namespace Domain.Models;

public class Product
{
    public long Id { get; set; }
    public required string Name { get; set; }
    public required string Description { get; set; }
    public required IList<string> Tags { get; set; }
    public double Price { get; set; }
    public long Amount { get; set; }
    public long SellerId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime? DeletedAt { get; set; }
}
