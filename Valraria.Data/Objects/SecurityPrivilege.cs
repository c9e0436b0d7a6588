namespace Valraria.Data
{
    public class SecurityPrivilege : Right
    {
        public RightValues Access = RightValues.Default;
        public RightCodePrivileges RightCode = RightCodePrivileges.AllowGlobalEdit;
    }
}
