namespace Valraria.Data
{
    public partial class TeamMember : MxAbObject
    {
        public TeamMemberRights MemberRight = TeamMemberRights.Edit;
        public TeamMemberRoles MemberRole = TeamMemberRoles.Member;
        public string UserName = null;
        public string User = null;
        public string Team = null;
    }
}
