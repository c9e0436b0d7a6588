using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public RightAccess CreateRightAccess(string loginString)
        {
            return new RightAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The rights of users and groups by owner, compound rights and the rebuilding of a user's
    /// effective rights (see UsersRules). Reading is open to every login; changing rights takes an
    /// administrator or the user and group setup modify right.
    /// </summary>
    public class RightAccess : MxAccess
    {
        internal RightAccess(MxSession session) : base(session)
        {
        }

        #region Rights by owner

        /// <summary>
        /// Every right of the owner (a user or a group): one of each kind and code, Default where
        /// the owner holds none.
        /// </summary>
        public RightList GetRightListByOwner(string ownerKey)
        {
            return UsersRules.OwnerRights(Store, ownerKey, UsersRules.Kinds);
        }

        public RightList GetSecurityPermissionListByOwner(string ownerKey)
        {
            return UsersRules.OwnerRights(Store, ownerKey, typeof(SecurityPermissions));
        }

        public RightList GetSecurityPrivilegeListByOwner(string ownerKey)
        {
            return UsersRules.OwnerRights(Store, ownerKey, typeof(SecurityPrivilege));
        }

        public RightList GetSecurityRoleListByOwner(string ownerKey)
        {
            return UsersRules.OwnerRights(Store, ownerKey, typeof(SecurityRole));
        }

        public RightList GetSecurityPrintingListByOwner(string ownerKey)
        {
            return UsersRules.OwnerRights(Store, ownerKey, typeof(SecurityPrinting));
        }

        public SecurityPermissions GetRightPermission(string ownerKey, RightCodePermissions rightCode)
        {
            return GetSecurityPermissionListByOwner(ownerKey).Cast<SecurityPermissions>().First(r => r.RightCode == rightCode);
        }

        public SecurityPrivilege GetRightPrivilege(string ownerKey, RightCodePrivileges rightCode)
        {
            return GetSecurityPrivilegeListByOwner(ownerKey).Cast<SecurityPrivilege>().First(r => r.RightCode == rightCode);
        }

        public SecurityRole GetRightUserRole(string ownerKey, RightCodeUserRoles rightCode)
        {
            return GetSecurityRoleListByOwner(ownerKey).Cast<SecurityRole>().First(r => r.RightCode == rightCode);
        }

        public SecurityPrinting GetRightPrinting(string ownerKey, RightCodePrintings rightCode)
        {
            return GetSecurityPrintingListByOwner(ownerKey).Cast<SecurityPrinting>().First(r => r.RightCode == rightCode);
        }

        /// <summary>
        /// New, unstored copies of every right of the owner, to give to another.
        /// </summary>
        public RightList CloneRightList(string ownerKey)
        {
            RightList clones = new RightList();
            clones.AddRange(GetRightListByOwner(ownerKey).Select(UsersRules.Copy));
            return clones;
        }

        #endregion

        #region Changing rights

        /// <summary>
        /// Gives the owner a right: the owner's right of that kind and code takes its values (an
        /// owner holds one of each). The right gets the stored one's key.
        /// </summary>
        public void Insert(string ownerKey, Right right)
        {
            CheckModify();
            RightList one = new RightList();
            one.Add(right);
            UsersRules.SetRights(Store, ownerKey, one, false);
            CopyBack(one[0], right);
        }

        /// <summary>
        /// Saves a right of the owner; its key, when given, must name the owner's right of that
        /// kind and code. A plain Right names a stored right whose values the owner takes.
        /// </summary>
        public void Update(string ownerKey, Right right)
        {
            CheckModify();
            RightList one = new RightList();
            one.Add(right);
            UsersRules.SetRights(Store, ownerKey, one, true);
            CopyBack(one[0], right);
        }

        /// <summary>
        /// Gives the owner each right of the list (as Insert does); each entry becomes the
        /// owner's stored right.
        /// </summary>
        public void CreateRightsByOwner(string ownerKey, RightList rightList)
        {
            CheckModify();
            UsersRules.SetRights(Store, ownerKey, rightList, false);
        }

        /// <summary>
        /// Saves each right of the list over the owner's right of its kind and code (as Update
        /// does); each entry becomes the owner's stored right.
        /// </summary>
        public void UpdateRightsByOwner(string ownerKey, RightList rightList)
        {
            CheckModify();
            UsersRules.SetRights(Store, ownerKey, rightList, true);
        }

        /// <summary>
        /// Takes a right from its owner: a group's goes, a user's own goes back to Default.
        /// </summary>
        public void Delete(string ownerKey, string rightKey)
        {
            CheckModify();
            bool isUser;
            Right right = UsersRules.HeldRights(Store, ownerKey, true, out isUser).FirstOrDefault(r => r.Key == rightKey);
            if (right == null)
                throw new MxException("The right was not found.", "'" + ownerKey + "' holds no right with the key '" + rightKey + "'.");
            if (isUser)
            {
                foreach (string flag in UsersRules.FlagValues(right).Select(v => v.Key).ToList())
                    UsersRules.SetFlagValue(right, flag, RightValues.Default);
                Store.Update(right);
            }
            else
                Store.Delete(right.Key);
            UsersRules.AfterChange(Store, ownerKey, isUser);
        }

        /// <summary>
        /// Removes a group's rights; a user's own rights go back to Default.
        /// </summary>
        public void RemoveRightsByOwner(string ownerKey)
        {
            CheckModify();
            UsersRules.RemoveRights(Store, ownerKey);
        }

        private void CheckModify()
        {
            UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change rights");
        }

        private static void CopyBack(Right stored, Right right)
        {
            if (UsersRules.IsTyped(right) && right.GetType() == stored.GetType())
                UsersRules.CopyValues(stored, right);
            right.Key = stored.Key;
        }

        #endregion

        #region Effective rights

        /// <summary>
        /// Sets the user's effective rights (the flags of User.Rights) from its own rights and its
        /// groups'.
        /// </summary>
        public void RebuildUserEffectiveRights(string userKey)
        {
            UsersRules.Rebuild(Store, userKey);
        }

        /// <summary>
        /// The effective rights of a user with the own rights and the groups given: one right of
        /// each kind and code, Grant or Deny. A plain Right in the list names a stored right; each
        /// becomes that right, and each group the stored group of its key.
        /// </summary>
        public RightList GetCompoundUserRightList(RightList userRightList, GroupList groupList)
        {
            List<Right> own = new List<Right>();
            if (userRightList != null)
                for (int i = 0; i < userRightList.Count; i++)
                {
                    Right right = userRightList[i];
                    if (right != null && !UsersRules.IsTyped(right))
                    {
                        Right stored = string.IsNullOrEmpty(right.Key) ? null : Store.Read<Right>(right.Key);
                        if (!UsersRules.IsTyped(stored))
                            throw new MxException("The right was not found.", "No stored right has the key '" + right.Key + "'.");
                        userRightList[i] = right = stored;
                    }
                    if (right != null)
                        own.Add(right);
                }
            List<IEnumerable<Right>> groups = new List<IEnumerable<Right>>();
            if (groupList != null)
                for (int i = 0; i < groupList.Count; i++)
                {
                    Group group = UsersRules.ReadGroup(Store, groupList[i] == null ? null : groupList[i].Key);
                    groupList[i] = group;
                    groups.Add(Store.ReadChildren<Right>(group.Key));
                }
            return UsersRules.EffectiveList(UsersRules.Effective(own, groups));
        }

        #endregion
    }
}
