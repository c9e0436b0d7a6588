namespace Valraria.Data
{
    public class SecurityRole : Right
    {
        public RightValues Access = RightValues.Default;
        public RightCodeUserRoles RightCode = RightCodeUserRoles.Administrator;
    }
}
