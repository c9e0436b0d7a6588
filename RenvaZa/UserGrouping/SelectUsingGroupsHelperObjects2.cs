/*
 * Builds a checkbox tree of users arranged by department and division. UserGroups takes a UserList
 * and files each user into UserUnitGroup buckets keyed by group name, optionally marking which
 * users are selected. Each UserUnitGroup holds UserUnit entries keyed by user key and makes itself
 * their parent. The Node properties turn this into TreeNodes: a group node with no checkbox, and
 * child user nodes with checkboxes sorted by display name. ApplySelectedUsers can re-mark
 * selection on an existing structure without rebuilding it.
 */
using System;
using System.Collections.Generic;

using Valraria.Data;
using System.Web.UI.WebControls;
using RenvaZa.Comparers;

namespace RenvaZa.UserGrouping
{
    /// <summary>
    /// One user's key and display name, copied from a User at construction, plus the checked state
    /// shown in the tree.
    /// </summary>
    public class UserUnit
    {
        /// <summary>
        /// Read by Node to set the tree node's Checked state.
        /// </summary>
        public bool Selected;
        public UserUnitGroup Parent;

        private string m_DisplayName;
        public string DisplayName
        {
            get { return this.m_DisplayName; }
        }
        private string m_Key;
        public string Key
        {
            get { return this.m_Key; }
        }

        public UserUnit(User mxUser)
        {
            this.m_Key = mxUser.Key;
            this.m_DisplayName = mxUser.DisplayName;
        }

        public UserUnit(string sKey, string sDisplayName)
        {
            this.m_Key = sKey;
            this.m_DisplayName = sDisplayName;
        }

        /// <summary>
        /// Called only from UserUnitGroup.Add. A user filed under both a department and a division
        /// gets two separate UserUnit objects, each with its own parent.
        /// </summary>
        internal void SetParent(UserUnitGroup uuGroup)
        {
            this.Parent = uuGroup;
        }

        /// <summary>
        /// Builds a new TreeNode on every read, with the display name as text and the key as value.
        /// Changing Selected later does not update nodes already returned.
        /// </summary>
        public TreeNode Node
        {
            get
            {
                TreeNode tn = new TreeNode(this.m_DisplayName, this.m_Key);
                tn.SelectAction = TreeNodeSelectAction.None;
                tn.ShowCheckBox = true;
                tn.Checked = this.Selected;
                return tn;
            }
        }
    }

    /// <summary>
    /// Orders UserUnits by display name using invariant-culture comparison. Passing any other type
    /// makes the casts throw InvalidCastException.
    /// </summary>
    class UserUnitComparer : System.Collections.IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            UserUnit user1 = (UserUnit)x;
            UserUnit user2 = (UserUnit)y;

            return System.Collections.Comparer.DefaultInvariant.Compare(user1.DisplayName, user2.DisplayName);
        }

        #endregion
    }


    /// <summary>
    /// Stores users and arranges them into groups based on their department and division
    /// </summary>
    public class UserUnitGroup
    {
        /// <summary>
        /// Keyed by UserUnit.Key, so a group holds at most one entry per user key.
        /// </summary>
        UserGroupTypeEnum m_Type;
        System.Collections.Hashtable m_Users;

        private string m_GroupName;

        public UserGroupTypeEnum Type
        {
            get { return this.m_Type; }
        }

        public string Name
        {
            get { return this.m_GroupName; }
        }

        public System.Collections.Hashtable Users
        {
            get { return this.m_Users; }
        }

        public UserUnitGroup(string sName, UserGroupTypeEnum enumType)
        {
            this.m_GroupName = sName;
            this.m_Type = enumType;
            this.m_Users = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException if this group already holds the same user key.
        /// </summary>
        public void Add(UserUnit userUnit)
        {
            userUnit.SetParent(this);
            this.m_Users.Add(userUnit.Key, userUnit);
        }

        /// <summary>
        /// The group name serves as both text and value. Children are rebuilt and re-sorted on
        /// every read.
        /// </summary>
        public TreeNode Node
        {
            get
            {
                TreeNode tn = new TreeNode(this.m_GroupName, this.m_GroupName);
                tn.ShowCheckBox = false;
                tn.SelectAction = TreeNodeSelectAction.SelectExpand;
                System.Collections.ArrayList users = this.SortUsers();
                foreach (UserUnit user in users)
                {
                    tn.ChildNodes.Add(user.Node);
                }
                return tn;
            }
        }

        // This method returns a sorted array of users basedon the display name.
        private System.Collections.ArrayList SortUsers()
        {
            System.Collections.ArrayList userArray = new System.Collections.ArrayList();
            foreach (string userKey in this.m_Users.Keys)
            {
                UserUnit user = (UserUnit)this.m_Users[userKey];
                userArray.Add(user);
            }
            userArray.Sort(new UserUnitComparer());
            // Copies the sorted items into a second list in the same order.
            System.Collections.ArrayList userArrayList = new System.Collections.ArrayList();
            foreach (UserUnit user in userArray)
            {
                userArrayList.Add(user);
            }
            return userArrayList;
        }
    }

    public class UserGroups
    {
        private System.Collections.Hashtable m_Groups;
        public System.Collections.Hashtable Groups
        {
            get { return this.m_Groups; }
        }

        public UserGroups(UserList userList)
        {
            this.m_Groups = new System.Collections.Hashtable();

            //Organize the users into their departments and divisions.
            foreach (User user in userList)
            {
                // A single space is not string.Empty, so this placeholder name gets past AddUser's
                // empty-name check and gives ungrouped users a bucket.
                if (user.Details.Department.Value == string.Empty && user.Details.Division.Value == string.Empty)
                {
                    this.AddUser(user, " ", UserGroupTypeEnum.None);
                }
                else
                {
                    this.AddUser(user, user.Details.Department.Value, UserGroupTypeEnum.Department);
                    // Prevents adding the same user twice to one bucket. For example, Department
                    // "Sales" and Division "Sales" gives one entry, while "Sales" and "East" gives
                    // two.
                    if (user.Details.Division.Value != user.Details.Department.Value)
                        this.AddUser(user, user.Details.Division.Value, UserGroupTypeEnum.Division);
                }
            }
        }

        public UserGroups(UserList userList, UserList SelectedUsers)
        {
            this.m_Groups = new System.Collections.Hashtable();
            //Organize the users into their departments and divisions.
            foreach (User user in userList)
            {
                // Linear scan of the selected list for each user, so the cost grows with users
                // times selected users.
                bool isSelected = false;
                foreach (User selectedUser in SelectedUsers)
                {
                    if (selectedUser.Key == user.Key)
                    {
                        isSelected = true;
                        break;
                    }
                }

                if (user.Details.Department.Value == string.Empty && user.Details.Division.Value == string.Empty)
                {
                    this.AddUser(user, " ", UserGroupTypeEnum.None, isSelected);
                }
                else
                {
                    this.AddUser(user, user.Details.Department.Value, UserGroupTypeEnum.Department, isSelected);
                    if (user.Details.Division.Value != user.Details.Department.Value)
                        this.AddUser(user, user.Details.Division.Value, UserGroupTypeEnum.Division, isSelected);
                }
            }
        }

        /// <summary>
        /// Resets every UserUnit's Selected flag. Users not found in SelectedUsers become
        /// unchecked.
        /// </summary>
        public void ApplySelectedUsers(UserList SelectedUsers)
        {
            foreach (string groupKey in this.m_Groups.Keys)
            {
                UserUnitGroup group = (UserUnitGroup)this.m_Groups[groupKey];
                foreach (string userKey in group.Users.Keys)
                {
                    bool isSelected = false;
                    foreach (User selectedUser in SelectedUsers)
                    {
                        if (selectedUser.Key == userKey)
                        {
                            isSelected = true;
                        }
                    }
                    ((UserUnit)group.Users[userKey]).Selected = isSelected;
                }
            }

        }

        private void AddUser(User user, string sGroupName, UserGroupTypeEnum eGroupType)
        {
            this.AddUser(user, sGroupName, eGroupType, false);
        }

        private void AddUser(User user, string sGroupName, UserGroupTypeEnum eGroupType, bool IsSelected)
        {
            // An empty department or division is skipped here. For example, a user with only a
            // division set lands only in that division's group.
            if (sGroupName == string.Empty)
                return;
            else if (!this.m_Groups.ContainsKey(sGroupName))
            {
                // Buckets are keyed by name alone, so a department and a division with the same
                // name share one bucket. Its type is whichever was added first.
                this.m_Groups.Add(sGroupName, new UserUnitGroup(sGroupName, eGroupType));
            }

            // Each call makes a new UserUnit, so the same user gets an independent object in each
            // group.
            UserUnit userUnit = new UserUnit(user);
            userUnit.Selected = IsSelected;
            ((UserUnitGroup)this.m_Groups[sGroupName]).Add(userUnit);
        }
    }
}
