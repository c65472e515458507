/*
 * Carries a single error message for a response body.
 */
namespace Application.Dtos;

public class ErrorDto
{
    public required string Message { get; set; }
}
