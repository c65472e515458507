/*
 * Input for creating a product: a non-empty name of up to 200 characters, a description of up to
 * 500, at least one tag of up to 200 characters each, and a non-negative price.
 */
using Application.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Application.Dtos;

public class CreateProductDto
{
    [Required(AllowEmptyStrings = false)]
    [MaxLength(200)]
    public required string Name { get; set; }

    [Required(AllowEmptyStrings = false)]
    [MaxLength(500)]
    public required string Description { get; set; }

    [MinLength(1)]
    [ArrayStringElementLength(200)]
    public required IList<string> Tags { get; set; }

    [Range(0d, double.MaxValue)]
    public required double Price { get; set; }
}
