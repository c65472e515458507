/*
 * Filter and paging input for listing products; From defaults to 0 and Count to int.MaxValue, so
 * omitting both requests everything from the first item.
 */
using System.ComponentModel.DataAnnotations;
using Application.Attributes;

namespace Application.Dtos;

public class FilterProductsDto
{
    [Range(0, int.MaxValue)]
    public int From { get; set; } = 0;
    [Range(0, int.MaxValue)]
    public int Count { get; set; } = int.MaxValue;
    [Required(AllowEmptyStrings = false)]
    [MaxLength(200)]
    public string? Name { get; set; } = null;
    [ArrayStringElementLength(200)]
    public IList<string>? Tags { get; set; } = [];
}
