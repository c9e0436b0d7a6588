using System;
using System.Collections;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI.MultiUser
{
    /// <summary>The tree of users the multi-user dialogs pick from (filled by MultiUserControlData.LoadData).</summary>
    public partial class MultiUserControl : TreeView
    {
        public MultiUserControl()
        {
            ShowLines = true;
        }
    }

    /// <summary>
    /// The users of a multi-user tree grouped by the groupings added (all users, departments,
    /// divisions, security groups, teams, disabled users): each grouping is a top node, its groups
    /// the nodes under it, each user a leaf (text the display name, value the user key). With
    /// MaxSync on, the users who synchronise show their own icon.
    /// </summary>
    public partial class MultiUserControlData
    {
        private readonly ArrayList m_Groupings = new ArrayList();
        private readonly ArrayList m_Grouped = new ArrayList();

        public MultiUserControlData(bool isMaxSyncEnabled, Hashtable maxSyncUsers)
        {
            IsMaxSyncEnabled = isMaxSyncEnabled;
            MaxSyncUsers = maxSyncUsers ?? new Hashtable();
        }

        public bool IsMaxSyncEnabled { get; private set; }

        /// <summary>The keys of the users who synchronise with MaxSync.</summary>
        public Hashtable MaxSyncUsers { get; private set; }

        public void AddGrouping(MultiUserGroupType grouping)
        {
            m_Groupings.Add(grouping);
        }

        /// <summary>Sorts the users (OptionListUser) into the groups of each grouping.</summary>
        public void GroupUsers(ArrayList users)
        {
            m_Grouped.Clear();
            foreach (MultiUserGroupType grouping in m_Groupings)
            {
                SortedList groups = new SortedList(StringComparer.CurrentCultureIgnoreCase);
                foreach (OptionListUser user in users)
                {
                    int count = grouping.GetGroupCount(user);
                    for (int i = 0; i < count; i++)
                    {
                        string name = grouping.GetGroupName(user, i);
                        ArrayList members = (ArrayList)groups[name];
                        if (members == null)
                        {
                            members = new ArrayList();
                            groups[name] = members;
                        }
                        members.Add(user);
                    }
                }
                m_Grouped.Add(new object[] { grouping, groups });
            }
        }

        /// <summary>Fills the tree with the grouped users.</summary>
        public void LoadData(TreeView tree)
        {
            tree.Nodes.Clear();
            MultiUserUserTypeManager types = new MultiUserUserTypeManager(this);
            foreach (object[] entry in m_Grouped)
            {
                MultiUserGroupType grouping = (MultiUserGroupType)entry[0];
                SortedList groups = (SortedList)entry[1];
                TreeNode top = new TreeNode(grouping.Name, "__grouping_" + grouping.GroupType);
                top.SelectAction = TreeNodeSelectAction.Expand;
                foreach (DictionaryEntry group in groups)
                {
                    TreeNodeCollection parent = top.ChildNodes;
                    if (((string)group.Key).Length > 0)
                    {
                        TreeNode groupNode = new TreeNode((string)group.Key, "__group_" + group.Key);
                        groupNode.SelectAction = TreeNodeSelectAction.Expand;
                        top.ChildNodes.Add(groupNode);
                        parent = groupNode.ChildNodes;
                    }
                    foreach (OptionListUser user in (ArrayList)group.Value)
                    {
                        TreeNode userNode = new TreeNode(user.sDisplayName, user.sUserKey);
                        userNode.ImageUrl = "~/images/" + types.GetUserTypeIconUrl(user);
                        parent.Add(userNode);
                    }
                }
                tree.Nodes.Add(top);
            }
        }
    }

    /// <summary>The icon of a user in the multi-user tree: disabled, synchronising with MaxSync, or plain.</summary>
    public partial class MultiUserUserTypeManager
    {
        private readonly MultiUserControlData m_Data;

        public MultiUserUserTypeManager(MultiUserControlData data)
        {
            m_Data = data;
        }

        /// <summary>The icon's path under the application's images folder.</summary>
        public string GetUserTypeIconUrl(OptionListUser user)
        {
            if (!user.bAllowValrariaOrPortalLogin)
                return "MultiUser/user_disabled.gif";
            if (m_Data.IsMaxSyncEnabled && user.sUserKey != null && m_Data.MaxSyncUsers.ContainsKey(user.sUserKey))
                return "MultiUser/user_maxsync.gif";
            return "MultiUser/user.gif";
        }
    }
}
