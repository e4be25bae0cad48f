/// <summary>
/// How the user signed in.
/// </summary>
public enum UserType
{
    Guest,
    Facebook
}
