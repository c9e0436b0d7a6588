/// <summary>
/// Right holding one Access value for a user role code, starting at Default.
/// </summary>
public class SecurityRole : Right
{
    public RightValues Access = RightValues.Default;
    public RightCodeUserRoles RightCode = RightCodeUserRoles.Administrator;

}
