/*
 * Quantity to subtract from a product's stock, which must be at least 1.
 */
using System.ComponentModel.DataAnnotations;

namespace Application.Dtos;

public class DecreaseProductDto
{
    [Range(1, int.MaxValue)]
    public required int Amount { get; set; }
}
