/*
 * Checks that a value is a sequence of strings in which every element is at most the given length.
 * Otherwise it reports Constants.ArrayElementLengthMessage.
 */
using System.ComponentModel.DataAnnotations;

namespace Application.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public class ArrayStringElementLengthAttribute(int maximumElementLength)
    : ValidationAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // A null value, or one that is not a sequence of strings, fails. An empty sequence passes
        // because All returns true when there are no elements.
        var isValid = value is IEnumerable<string> array && array.All(arrayItem => arrayItem.Length <= maximumElementLength);
        return isValid ? ValidationResult.Success : new ValidationResult(Constants.ArrayElementLengthMessage);
    }
}
