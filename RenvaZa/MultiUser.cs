using System;
using Valraria.Data;

namespace Valraria.Web.UI.MultiUser
{
    /// <summary>
    /// The kinds of user grouping the multi-user control offers.
    /// </summary>
    public enum MultiUserGroupEnum
    {
        AllUsers,
        Department,
        Division,
        SecurityGroup,
        Teams,
        Disabled
    }

    /// <summary>
    /// One way of grouping users in the multi-user control (RenvaZa's AllUsersGroupType,
    /// DepartmentUserGroupType, … derive from it). A user falls under GetGroupCount(user) groups,
    /// named GetGroupName(user, 0 … count-1). By default a user is under one group, named by
    /// UserGroupCriteria; the Disabled grouping holds only users who may not log in.
    /// </summary>
    public abstract class MultiUserGroupType
    {
        private MultiUserGroupEnum m_GroupType;
        private string m_Name;

        protected MultiUserGroupType(MultiUserGroupEnum groupType, string name)
        {
            m_GroupType = groupType;
            m_Name = name;
        }

        public MultiUserGroupEnum GroupType
        {
            get { return m_GroupType; }
        }

        /// <summary>
        /// The grouping's title ("Departments", "Teams", …), the top node of its users.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        public int GetGroupCount(OptionListUser user)
        {
            if (m_GroupType == MultiUserGroupEnum.Disabled && user.bAllowValrariaOrPortalLogin)
                return 0;
            return GetUserGroupCount(user);
        }

        public string GetGroupName(OptionListUser user, int index)
        {
            return GetUserGroupByIndex(user, index) ?? String.Empty;
        }

        /// <summary>
        /// The name of the one group a user is under; empty puts the user directly under the
        /// grouping's node.
        /// </summary>
        protected virtual string UserGroupCriteria(OptionListUser user)
        {
            return String.Empty;
        }

        protected virtual string GetUserGroupByIndex(OptionListUser user, int index)
        {
            return index == 0 ? UserGroupCriteria(user) : String.Empty;
        }

        protected virtual int GetUserGroupCount(OptionListUser user)
        {
            return 1;
        }
    }
}

namespace RenvaZa
{
    public partial class SecurityGroupsGroupType
    {
        /// <summary>
        /// The form the multi-user dialogs call it in: the session and the group access; the
        /// groups are read through the group access alone.
        /// </summary>
        public SecurityGroupsGroupType(System.Web.SessionState.HttpSessionState session, GroupAccess grpAccess)
            : this(grpAccess, (UserAccess)null)
        {
        }
    }
}
