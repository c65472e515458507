/*
 * Pairs an account id with the list of roles it holds.
 */
using Domain.Enums;

namespace Application.Dtos;

public class ValidationResultDto
{
    public required long AccountId { get; set; }
    public required IList<Role> Roles { get; set; }
}
