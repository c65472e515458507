/*
 * Validates each string in a list member: a null or empty list passes, otherwise every element
 * must be non-null, not blank and no longer than the configured maximum. The first failing element
 * decides the error.
 */
using System.ComponentModel.DataAnnotations;

namespace Application.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
public class ArrayStringElementLengthAttribute : ValidationAttribute
{
    private readonly int _maxLength;
    public ArrayStringElementLengthAttribute(int maxLength)
    {
        _maxLength = maxLength;
    }
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // The cast expects the member to be an IList<string> or null.
        var strings = (IList<string>?)value;
        if (strings == null || strings.Count == 0)
        {
            return ValidationResult.Success;
        }
        var requiredAndNotEmptyValidator = new RequiredAttribute()
        {
            AllowEmptyStrings = false
        };
        var maxLengthValidator = new MaxLengthAttribute(_maxLength);
        // Stops at the first bad element; e.g. with max 3, ["ab", " ", "abcd"] fails on the blank
        // entry with the required message.
        foreach (var str in strings)
        {
            if (!requiredAndNotEmptyValidator.IsValid(str))
            {
                return new ValidationResult(requiredAndNotEmptyValidator.ErrorMessage);
            }
            if (!maxLengthValidator.IsValid(str))
            {
                return new ValidationResult(maxLengthValidator.ErrorMessage);
            }
        }
        return ValidationResult.Success;
    }
}
