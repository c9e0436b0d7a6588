/// <summary>
/// Plain pairing of a group and a user by id and name, all starting null.
/// </summary>
public class GroupMember
{
    public string GroupId = null;
    public string UserName = null;
    public string User = null;
    public string Group = null;
}
