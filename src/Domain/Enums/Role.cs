namespace Domain.Enums;

public enum Role
{
    Admin
}
