namespace Valraria.Data
{
    public class GroupMember
    {
        public string GroupId = null;
        public string UserName = null;
        public string User = null;
        public string Group = null;
    }
}
