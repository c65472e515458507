/*
 * Product data that ProductsService returns after mapping from the entity, with the stock amount,
 * the seller id and the timestamps.
 */
namespace Application.Dtos;

public class ProductDto
{
    public required long Id { get; set; }
    public required string Description { get; set; }
    public required IList<string> Tags { get; set; }
    public required long Amount { get; set; }
    public required long SellerId { get; set; }
    public required DateTime CreatedAt { get; set; }
    public required DateTime UpdatedAt { get; set; }
}
