using System;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace RenvaZa
{
    public class DivisionUserGroupType : MultiUserGroupType
    {
        public DivisionUserGroupType()
            : base(MultiUserGroupEnum.Division, "Divisions")
        { }
        /// <summary>
        /// Users are grouped by their division text.
        /// </summary>
        protected override string UserGroupCriteria(OptionListUser user)
        {
            return user.sDivision;
        }
    }

    public partial class SecurityGroupsGroupType : MultiUserGroupType
    {
        private GroupAccess groupAccess;
        private UserAccess userAccess;
        private System.Collections.Hashtable groups;

        public SecurityGroupsGroupType(GroupAccess grpAccess, UserAccess uAccess)
            : base(MultiUserGroupEnum.SecurityGroup, "Groups")
        {
            this.groupAccess = grpAccess;
            this.userAccess = uAccess;
            groups = new System.Collections.Hashtable();

            // Groups are sorted by name before they are inserted, but Hashtable enumeration does
            // not keep that order, so the order of children under a user does not follow it.
            GroupList groupList = grpAccess.ReadList();
            System.Collections.ArrayList groupArrayList = new System.Collections.ArrayList();
            foreach (Group grp in groupList)
            {
                groupArrayList.Add(grp);
            }
            groupArrayList.Sort(new RenvaZa.Comparers.GroupByNameComparer());

            foreach (Group grp in groupArrayList)
            {
                // retrieve the users for this group
                SecGroupUsers secGroupUsers = new SecGroupUsers();
                secGroupUsers.GroupName = grp.Name.Value;
                // Each group's member list is read once here, so membership changes made later are
                // not seen by this instance.
                secGroupUsers.Members = groupAccess.GetGroupMemberList(grp.Key);

                // add the users to the "groups" collection
                if (!groups.ContainsKey(grp.Key))
                {
                    groups.Add(grp.Key, secGroupUsers);
                }
            }
        }

        // This protected method will return the name of the option list based on an index.
        protected override string GetUserGroupByIndex(OptionListUser user, int index)
        {
            // currentIndex counts only the groups the user belongs to, so index must be below
            // GetUserGroupCount. An index outside that range returns "".
            int currentIndex = 0;
            // This enumerates in the same order as GetUserGroupCount, so index and count stay
            // consistent as long as the table does not change.
            foreach (String key in groups.Keys)
            {
                SecGroupUsers secGroupUsers = (SecGroupUsers)groups[key];
                if (secGroupUsers.IsMemberOfMe(user))
                {
                    if (index == currentIndex)
                    {
                        return secGroupUsers.GroupName;
                    }
                    currentIndex++;
                }
            }
            return "";
        }

        // This protected method will return the number of children that this node has.
        protected override int GetUserGroupCount(OptionListUser user)
        {
            int matchedGroupCount = 0;
            foreach (String key in groups.Keys)
            {
                SecGroupUsers secGroupUsers = (SecGroupUsers)groups[key]; ;
                if (secGroupUsers.IsMemberOfMe(user))
                {
                    matchedGroupCount++;
                }
            }
            return matchedGroupCount;
        }
    }

    public class TeamsGroupType : MultiUserGroupType
    {
        private TeamAccess teamAccess;
        private UserAccess userAccess;
        private System.Collections.Hashtable teams;

        public TeamsGroupType(TeamAccess tmAccess, UserAccess uAccess)
            : base(MultiUserGroupEnum.Teams, "Teams")
        {
            this.teamAccess = tmAccess;
            this.userAccess = uAccess;
            teams = new System.Collections.Hashtable();

            // Teams are added in list order without sorting, and Hashtable order is not insertion
            // order anyway.
            TeamList teamList = teamAccess.ReadList();
            foreach (Team team in teamList)
            {
                // retrieve the users for this team
                TeamUsers teamUsers = new TeamUsers();
                teamUsers.TeamName = team.Name.Value;
                teamUsers.Members = teamAccess.GetTeamMemberList(team.Key);

                // add the users to the hastable
                if (!teams.ContainsKey(team.Key))
                {
                    teams.Add(team.Key, teamUsers);
                }
            }
        }

        // This protected method will return the name of the option list based on an index.
        protected override string GetUserGroupByIndex(OptionListUser user, int index)
        {
            // Same indexing rule as for security groups: it counts only the teams the user is a
            // member of.
            int currentIndex = 0;
            foreach (String key in teams.Keys)
            {
                TeamUsers teamUsers = (TeamUsers)teams[key];
                if (teamUsers.IsMemberOfMe(user))
                {
                    if (index == currentIndex)
                    {
                        return teamUsers.TeamName;
                    }
                    currentIndex++;
                }
            }
            return "";
        }

        // This protected method will return the number of children that this node has.
        protected override int GetUserGroupCount(OptionListUser user)
        {
            int matchedTeamCount = 0;
            foreach (String key in teams.Keys)
            {
                TeamUsers teamUsers = (TeamUsers)teams[key];
                if (teamUsers.IsMemberOfMe(user))
                {
                    matchedTeamCount++;
                }
            }
            return matchedTeamCount;
        }
    }

    public class DisabledUserGroupType : MultiUserGroupType
    {
        public DisabledUserGroupType()
            : base(MultiUserGroupEnum.Disabled, "Disabled Users")
        { }
        /// <summary>
        /// An empty criterion puts every user into the one Disabled Users node.
        /// </summary>
        protected override string UserGroupCriteria(OptionListUser user)
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// Contains details about a specific security group and all its users
    /// </summary>
    public class SecGroupUsers
    {
        public string GroupName;
        public GroupMemberList Members;

        /// <summary>
        /// Checks that the given user is a member of this security group
        /// </summary>
        public bool IsMemberOfMe(OptionListUser user)
        {
            // This is a linear scan on each call, so grouping costs users × groups × members.
            foreach (GroupMember grpMem in Members)
            {
                if (user.sUserKey == grpMem.User)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Contains details about a specific team group and all its users
    /// </summary>
    public class TeamUsers
    {
        public string TeamName;
        public TeamMemberList Members;

        /// <summary>
        /// Checks that the given user is a member of this team
        /// </summary>
        public bool IsMemberOfMe(OptionListUser user)
        {
            foreach (TeamMember teamMem in Members)
            {
                if (user.sUserKey == teamMem.User)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
