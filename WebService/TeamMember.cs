/// <summary>
/// Team membership giving a user a right and role, defaulting to Edit and Member.
/// </summary>
public class TeamMember : MxAbObject
{

    public TeamMemberRights MemberRight = TeamMemberRights.Edit;
    public TeamMemberRoles MemberRole = TeamMemberRoles.Member;
    public string UserName = null;
    public string User = null;
    public string Team = null;
}
