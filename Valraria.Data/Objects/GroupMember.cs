namespace Valraria.Data
{
    /// <summary>
    /// One user's membership of a group: Group and User are their keys, GroupId the group's Id and
    /// UserName the user's friendly name.
    /// </summary>
    public class GroupMember
    {
        public string GroupId = null;
        public string UserName = null;
        public string User = null;
        public string Group = null;

        public GroupMember()
        {
        }

        public GroupMember(string groupKey, string userKey)
        {
            Group = groupKey;
            User = userKey;
        }
    }
}
