/*
 * Query options for listing products, and every property defaults from Constants. From and Count
 * must be non-negative, Name must be non-empty, and each tag is limited to 200 characters.
 */
using Application.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Application.Dtos;

public class FilterProductsDto
{
    [Range(0, int.MaxValue)]
    public int From { get; set; } = Constants.DefaultFrom;

    [Range(0, int.MaxValue)]
    public int Count { get; set; } = Constants.DefaultCount;

    [Required(AllowEmptyStrings = false)]
    [MaxLength(200)]
    public string Name { get; set; } = Constants.DefaultName;

    [ArrayStringElementLength(200)]
    public IList<string> Tags { get; set; } = Constants.DefaultTags;
}
