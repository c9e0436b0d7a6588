using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public GroupAccess CreateGroupAccess(string loginString)
        {
            return new GroupAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Groups of users, their members and their rights. A member's effective rights are rebuilt
    /// whenever its groups or their rights change. Reading is open to every login; inserting,
    /// changing and deleting take an administrator or the user and group setup right of that kind.
    /// </summary>
    public partial class GroupAccess : MxAccess
    {
        internal GroupAccess(MxSession session) : base(session)
        {
        }

        #region Groups

        public Group GetGroup(string groupKey)
        {
            return UsersRules.ReadGroup(Store, groupKey);
        }

        /// <summary>
        /// The groups the search string matches, at most iMaxRecords of them when that is above 0.
        /// </summary>
        public GroupList ReadList(string sSearchString, int iMaxRecords)
        {
            GroupList groups = new GroupList();
            groups.AddRange(ReadObjects<Group>(sSearchString, iMaxRecords));
            return groups;
        }

        /// <summary>
        /// Every group of the address book, by name.
        /// </summary>
        public GroupList GetSystemGroupList()
        {
            GroupList groups = new GroupList();
            groups.AddRange(Store.ReadAll<Group>().OrderBy(g => g.Name.Value ?? "", StringComparer.OrdinalIgnoreCase));
            return groups;
        }

        /// <summary>
        /// Stores a new group. The name is required and no other group may have it; the Id is the
        /// name when not given; the internal id is the key.
        /// </summary>
        public void Insert(Group group)
        {
            UsersRules.CheckAllowed(Session, r => r.UserInsert.Value, "add groups");
            Check(group);
            InsertObject(group);
            group.InternalGroupId.Value = group.Key;
            UpdateObject(group);
        }

        /// <summary>
        /// Saves a group's name and Id (those given); the object gets the stored group's values.
        /// </summary>
        public void Update(Group group)
        {
            UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change groups");
            Group stored = UsersRules.ReadGroup(Store, group.Key);
            if (group.Name.Value != null)
                stored.Name.Value = group.Name.Value;
            if (group.Id.Value != null)
                stored.Id.Value = group.Id.Value;
            Check(stored);
            UpdateObject(stored);
            group.InternalGroupId.Value = stored.InternalGroupId.Value;
            group.Name.Value = stored.Name.Value;
            group.Id.Value = stored.Id.Value;
        }

        /// <summary>
        /// Removes a group with its rights and memberships; its former members' effective rights
        /// are rebuilt.
        /// </summary>
        public void Delete(string groupKey)
        {
            UsersRules.CheckAllowed(Session, r => r.UserDelete.Value, "delete groups");
            UsersRules.ReadGroup(Store, groupKey);
            List<string> members = MemberKeys(groupKey);
            Store.Delete(groupKey);
            foreach (string member in members)
                UsersRules.Rebuild(Store, member);
        }

        private void Check(Group group)
        {
            string name = (group.Name.Value ?? "").Trim();
            if (name.Length == 0)
                throw new MxException("A group needs a name.", "The group's Name is empty.");
            if (Store.ReadAll<Group>().Any(g => g.Key != group.Key && string.Equals((g.Name.Value ?? "").Trim(), name, StringComparison.OrdinalIgnoreCase)))
                throw new MxException("A group of that name exists.", "Another group is named '" + name + "'.");
            group.Name.Value = name;
            if (string.IsNullOrEmpty(group.Id.Value))
                group.Id.Value = name;
        }

        #endregion

        #region Members

        public GroupMemberList GetGroupMemberList(string groupKey)
        {
            if (string.IsNullOrEmpty(groupKey))
                return new GroupMemberList();
            Group group = UsersRules.ReadGroup(Store, groupKey);
            GroupMemberList members = new GroupMemberList();
            foreach (string userKey in MemberKeys(groupKey))
                members.Add(Member(group, UsersRules.ReadUser(Store, userKey)));
            return members;
        }

        public bool IsMemberOf(string groupKey, string userKey)
        {
            UsersRules.ReadGroup(Store, groupKey);
            UsersRules.ReadUser(Store, userKey);
            return MemberKeys(groupKey).Contains(userKey);
        }

        /// <summary>
        /// Makes the user a member of the group; MxException when it is one already.
        /// </summary>
        public GroupMember AddGroupMember(string groupKey, string userKey)
        {
            CheckModify();
            Group group = UsersRules.ReadGroup(Store, groupKey);
            User user = UsersRules.ReadUser(Store, userKey);
            if (MemberKeys(groupKey).Contains(userKey))
                throw new MxException("The user is a member of the group already.", "'" + user.UserId.Value + "' is in '" + group.Name.Value + "'.");
            Store.Link(GroupMemberLink, groupKey, userKey);
            UsersRules.Rebuild(Store, userKey);
            return Member(group, user);
        }

        /// <summary>
        /// Takes the user out of the group; MxException when it is not a member.
        /// </summary>
        public void RemoveGroupMember(string groupKey, string userKey)
        {
            CheckModify();
            Group group = UsersRules.ReadGroup(Store, groupKey);
            User user = UsersRules.ReadUser(Store, userKey);
            if (!MemberKeys(groupKey).Contains(userKey))
                throw new MxException("The user is not a member of the group.", "'" + user.UserId.Value + "' is not in '" + group.Name.Value + "'.");
            Store.Unlink(GroupMemberLink, groupKey, userKey);
            UsersRules.Rebuild(Store, userKey);
        }

        /// <summary>
        /// Adds the members of another group that are not members yet; returns the members added.
        /// </summary>
        public GroupMemberList AddMembersFromGroup(string groupKey, string otherGroupKey)
        {
            UsersRules.ReadGroup(Store, otherGroupKey);
            return AddMembers(groupKey, MemberKeys(otherGroupKey));
        }

        /// <summary>
        /// Takes out the members that another group has too; returns the members removed.
        /// </summary>
        public GroupMemberList RemoveMembersInGroup(string groupKey, string otherGroupKey)
        {
            UsersRules.ReadGroup(Store, otherGroupKey);
            return RemoveMembers(groupKey, MemberKeys(otherGroupKey));
        }

        /// <summary>
        /// Adds the users of a team that are not members yet; returns the members added.
        /// </summary>
        public GroupMemberList AddMembersFromTeam(string groupKey, string teamKey)
        {
            return AddMembers(groupKey, TeamUserKeys(teamKey));
        }

        /// <summary>
        /// Takes out the members that are users of a team; returns the members removed.
        /// </summary>
        public GroupMemberList RemoveMembersInTeam(string groupKey, string teamKey)
        {
            return RemoveMembers(groupKey, TeamUserKeys(teamKey));
        }

        /// <summary>
        /// The users that are not members of the group, by name, as resources (of type Resources:
        /// a list of resources may not leave the type unset).
        /// </summary>
        public ResourceList GetGroupAvailableUserList(string groupKey)
        {
            UsersRules.ReadGroup(Store, groupKey);
            HashSet<string> members = new HashSet<string>(MemberKeys(groupKey));
            ResourceList available = new ResourceList();
            foreach (User user in Store.ReadAll<User>().Where(u => !members.Contains(u.Key))
                .OrderBy(UsersRules.FriendlyName, StringComparer.OrdinalIgnoreCase))
            {
                Resource resource = new Resource();
                resource.Key = user.Key;
                resource.Name.Value = UsersRules.FriendlyName(user);
                resource.Type = ResourceType.Resources;
                available.Add(resource);
            }
            return available;
        }

        private GroupMemberList AddMembers(string groupKey, IEnumerable<string> userKeys)
        {
            CheckModify();
            Group group = UsersRules.ReadGroup(Store, groupKey);
            List<string> members = MemberKeys(groupKey);
            GroupMemberList added = new GroupMemberList();
            foreach (string userKey in userKeys.Distinct().Where(k => !members.Contains(k)).ToList())
            {
                User user = Store.Read<User>(userKey);
                if (user == null)
                    continue;
                Store.Link(GroupMemberLink, groupKey, userKey);
                UsersRules.Rebuild(Store, userKey);
                added.Add(Member(group, user));
            }
            return added;
        }

        private GroupMemberList RemoveMembers(string groupKey, IEnumerable<string> userKeys)
        {
            CheckModify();
            Group group = UsersRules.ReadGroup(Store, groupKey);
            List<string> members = MemberKeys(groupKey);
            GroupMemberList removed = new GroupMemberList();
            foreach (string userKey in userKeys.Distinct().Where(members.Contains).ToList())
            {
                Store.Unlink(GroupMemberLink, groupKey, userKey);
                UsersRules.Rebuild(Store, userKey);
                removed.Add(Member(group, UsersRules.ReadUser(Store, userKey)));
            }
            return removed;
        }

        private List<string> MemberKeys(string groupKey)
        {
            return Store.Linked(GroupMemberLink, groupKey, null);
        }

        /// <summary>
        /// The users of a team: its TeamMember records (stored under the team).
        /// </summary>
        private List<string> TeamUserKeys(string teamKey)
        {
            if (string.IsNullOrEmpty(teamKey) || Store.Read<Team>(teamKey) == null)
                throw new MxException("The team was not found.", "No team has the key '" + teamKey + "'.");
            return Store.ReadChildren<TeamMember>(teamKey).Select(m => m.User).Where(k => !string.IsNullOrEmpty(k)).Distinct().ToList();
        }

        private static GroupMember Member(Group group, User user)
        {
            GroupMember member = new GroupMember(group.Key, user.Key);
            member.GroupId = group.Id.Value;
            member.UserName = UsersRules.FriendlyName(user);
            return member;
        }

        private void CheckModify()
        {
            UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change groups");
        }

        #endregion

        #region Rights

        /// <summary>
        /// Every right of the group: one of each kind and code, Default where it holds none.
        /// </summary>
        public RightList GetGroupRights(string groupKey)
        {
            return GroupRights(groupKey, UsersRules.Kinds);
        }

        public RightList GetGroupPermissionRights(string groupKey)
        {
            return GroupRights(groupKey, typeof(SecurityPermissions));
        }

        public RightList GetGroupPrivilegeRights(string groupKey)
        {
            return GroupRights(groupKey, typeof(SecurityPrivilege));
        }

        public RightList GetGroupUserRoleRights(string groupKey)
        {
            return GroupRights(groupKey, typeof(SecurityRole));
        }

        public RightList GetGroupPrintingRights(string groupKey)
        {
            return GroupRights(groupKey, typeof(SecurityPrinting));
        }

        /// <summary>
        /// New, unstored copies of every right of the group, to give to another group.
        /// </summary>
        public RightList CloneGroupRights(string fromGroupKey)
        {
            RightList clones = new RightList();
            clones.AddRange(GetGroupRights(fromGroupKey).Select(UsersRules.Copy));
            return clones;
        }

        /// <summary>
        /// Grants rights to a group: the group's right of each entry's kind and code takes its
        /// values (a plain Right names a stored right to take them from). Each entry becomes the
        /// group's stored right; the members' effective rights are rebuilt.
        /// </summary>
        public void CreateGroupRights(string groupKey, RightList rightList)
        {
            CheckModify();
            UsersRules.ReadGroup(Store, groupKey);
            UsersRules.SetRights(Store, groupKey, rightList, false);
        }

        /// <summary>
        /// As CreateGroupRights; an entry's key, when given, must name the group's right of that
        /// kind and code.
        /// </summary>
        public void UpdateGroupRights(string groupKey, RightList rightList)
        {
            CheckModify();
            UsersRules.ReadGroup(Store, groupKey);
            UsersRules.SetRights(Store, groupKey, rightList, true);
        }

        /// <summary>
        /// Removes every right of the group; the members' effective rights are rebuilt.
        /// </summary>
        public void RemoveGroupRights(string groupKey)
        {
            CheckModify();
            UsersRules.ReadGroup(Store, groupKey);
            UsersRules.RemoveRights(Store, groupKey);
        }

        private RightList GroupRights(string groupKey, params Type[] kinds)
        {
            UsersRules.ReadGroup(Store, groupKey);
            return UsersRules.Complete(Store.ReadChildren<Right>(groupKey), kinds);
        }

        #endregion
    }
}
