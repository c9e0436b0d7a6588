/// <summary>
/// Right holding one Access value for a privilege code, starting at Default.
/// </summary>
public class SecurityPrivilege : Right
{
    public RightValues Access = RightValues.Default;
    public RightCodePrivileges RightCode = RightCodePrivileges.AllowGlobalEdit;

}
