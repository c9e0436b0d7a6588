using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    [Serializable] public class GroupMemberList : MxList<GroupMember> { }

    /// <summary>
    /// Rights as the Get…Rights methods return them and the Create…/Update… methods take them.
    /// </summary>
    [Serializable]
    public class RightList : MxList<Right>
    {
    }

    /// <summary>
    /// The rules that users, groups and rights share.
    ///
    /// A right is stored as a child of its owner, a user or a group. An owner holds one right of
    /// each kind (permissions, privilege, role, printing) and code; its value is Default, Grant or
    /// Deny (permissions have one for read, insert, modify and delete). A group's members are the
    /// store's links of kind GroupMemberLink from the group to the user.
    ///
    /// A user's effective rights are the flags of User.Rights, which every change of rights or
    /// membership rebuilds: the user's own Grant or Deny decides; where the user's own is Default,
    /// a Deny of any of the user's groups denies, else a Grant of any grants, else the right is
    /// denied.
    ///
    /// A user whose rights were never set (the administrator that InitializeAddressBook makes, for
    /// one) has as its own rights the flags it has: Grant where set, else Default. The first change
    /// stores them so.
    /// </summary>
    internal static class UsersRules
    {
        internal static readonly Type[] Kinds = { typeof(SecurityPermissions), typeof(SecurityPrivilege), typeof(SecurityRole), typeof(SecurityPrinting) };

        // The flags of User.RightsClass by code: a permission's four are prefix + Read, Insert,
        // Modify, Delete; a printing right's is AllowPrintingTo + code; a role's is the code.
        private static readonly string[] PermissionPrefixes = { "AbEntry", "Udf", "SetupUdf", "Note", "Document", "MailingAddress",
            "CompanyLibrary", "OrderDesk", "Opportunity", "StrategyLibrary", "Campaign", "CustomerService", "KnowledgeBase",
            "User", "Accounting", "ActionPlanLib" };
        private static readonly string[] PrivilegeFlags = { "AllowGlobalEdit", "AllowPublicEntries", "AllowPrivateEntries",
            "AllowTransfer", "AllowImport", "AllowExport", "AllowSyncContactsWithOutlook", "AllowModifySystemTables",
            "AllowModifyDistributionField", "AllowModifyDeleteOtherUsersNotes", "AllowModifyOtherUsersPrivateEntries",
            "AllowModifyOtherUsersGeneralInfo", "AllowManageCurrencies" };
        private static readonly string[] PermissionActions = { "Read", "Insert", "Modify", "Delete" };

        #region Rights as values

        internal static bool IsTyped(Right right)
        {
            return right != null && right.GetType() != typeof(Right);
        }

        internal static int CodeOf(Right right)
        {
            if (right is SecurityPermissions) return (int)((SecurityPermissions)right).RightCode;
            if (right is SecurityPrivilege) return (int)((SecurityPrivilege)right).RightCode;
            if (right is SecurityRole) return (int)((SecurityRole)right).RightCode;
            if (right is SecurityPrinting) return (int)((SecurityPrinting)right).RightCode;
            return -1;
        }

        /// <summary>
        /// What a right is a setting of: its kind and code. An owner holds one right per slot.
        /// </summary>
        internal static string SlotOf(Right right)
        {
            return right.GetType().Name + ":" + CodeOf(right);
        }

        /// <summary>
        /// A new right of each code of a kind, at Default.
        /// </summary>
        internal static IEnumerable<Right> AllSlots(Type kind)
        {
            if (kind == typeof(SecurityPermissions))
                foreach (RightCodePermissions code in Enum.GetValues(typeof(RightCodePermissions)))
                    yield return new SecurityPermissions { RightCode = code };
            else if (kind == typeof(SecurityPrivilege))
                foreach (RightCodePrivileges code in Enum.GetValues(typeof(RightCodePrivileges)))
                    yield return new SecurityPrivilege { RightCode = code };
            else if (kind == typeof(SecurityRole))
                foreach (RightCodeUserRoles code in Enum.GetValues(typeof(RightCodeUserRoles)))
                    yield return new SecurityRole { RightCode = code };
            else if (kind == typeof(SecurityPrinting))
                foreach (RightCodePrintings code in Enum.GetValues(typeof(RightCodePrintings)))
                    yield return new SecurityPrinting { RightCode = code };
        }

        /// <summary>
        /// The flags of User.RightsClass that a right sets, with its value for each.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, RightValues>> FlagValues(Right right)
        {
            SecurityPermissions permissions = right as SecurityPermissions;
            if (permissions != null)
            {
                string prefix = PermissionPrefixes[(int)permissions.RightCode];
                yield return new KeyValuePair<string, RightValues>(prefix + "Read", permissions.Read);
                yield return new KeyValuePair<string, RightValues>(prefix + "Insert", permissions.Insert);
                yield return new KeyValuePair<string, RightValues>(prefix + "Modify", permissions.Modify);
                yield return new KeyValuePair<string, RightValues>(prefix + "Delete", permissions.Delete);
            }
            else if (right is SecurityPrivilege)
                yield return new KeyValuePair<string, RightValues>(PrivilegeFlags[(int)((SecurityPrivilege)right).RightCode], ((SecurityPrivilege)right).Access);
            else if (right is SecurityRole)
                yield return new KeyValuePair<string, RightValues>(((SecurityRole)right).RightCode.ToString(), ((SecurityRole)right).Access);
            else if (right is SecurityPrinting)
                yield return new KeyValuePair<string, RightValues>("AllowPrintingTo" + ((SecurityPrinting)right).RightCode, ((SecurityPrinting)right).Access);
        }

        /// <summary>
        /// Sets a right's value for one of its flags (for a permission, one of its four).
        /// </summary>
        internal static void SetFlagValue(Right right, string flag, RightValues value)
        {
            SecurityPermissions permissions = right as SecurityPermissions;
            if (permissions != null)
            {
                string action = flag.Substring(PermissionPrefixes[(int)permissions.RightCode].Length);
                if (action == "Read") permissions.Read = value;
                else if (action == "Insert") permissions.Insert = value;
                else if (action == "Modify") permissions.Modify = value;
                else permissions.Delete = value;
            }
            else if (right is SecurityPrivilege) ((SecurityPrivilege)right).Access = value;
            else if (right is SecurityRole) ((SecurityRole)right).Access = value;
            else if (right is SecurityPrinting) ((SecurityPrinting)right).Access = value;
        }

        /// <summary>
        /// Gives a right of the same kind the code and values of another.
        /// </summary>
        internal static void CopyValues(Right from, Right to)
        {
            if (from is SecurityPermissions)
                ((SecurityPermissions)to).RightCode = ((SecurityPermissions)from).RightCode;
            else if (from is SecurityPrivilege)
                ((SecurityPrivilege)to).RightCode = ((SecurityPrivilege)from).RightCode;
            else if (from is SecurityRole)
                ((SecurityRole)to).RightCode = ((SecurityRole)from).RightCode;
            else if (from is SecurityPrinting)
                ((SecurityPrinting)to).RightCode = ((SecurityPrinting)from).RightCode;
            foreach (KeyValuePair<string, RightValues> value in FlagValues(from))
                SetFlagValue(to, value.Key, value.Value);
        }

        /// <summary>
        /// A new, unstored right with the kind, code and values of another.
        /// </summary>
        internal static Right Copy(Right right)
        {
            Right copy = (Right)Activator.CreateInstance(right.GetType());
            CopyValues(right, copy);
            return copy;
        }

        /// <summary>
        /// Every slot of the kinds given, in code order: the right held for it, else a new one at
        /// Default.
        /// </summary>
        internal static RightList Complete(IEnumerable<Right> held, params Type[] kinds)
        {
            Dictionary<string, Right> bySlot = new Dictionary<string, Right>();
            foreach (Right right in held)
                if (!bySlot.ContainsKey(SlotOf(right)))
                    bySlot.Add(SlotOf(right), right);
            RightList list = new RightList();
            foreach (Type kind in kinds)
                foreach (Right slot in AllSlots(kind))
                {
                    Right right;
                    list.Add(bySlot.TryGetValue(SlotOf(slot), out right) ? right : slot);
                }
            return list;
        }

        #endregion

        #region Effective rights

        /// <summary>
        /// One flag's effective value: the own Grant or Deny decides; else a group's Deny denies,
        /// else a group's Grant grants, else it is denied.
        /// </summary>
        internal static bool Combine(RightValues own, IEnumerable<RightValues> groups)
        {
            if (own == RightValues.Grant)
                return true;
            if (own == RightValues.Deny)
                return false;
            bool granted = false;
            foreach (RightValues value in groups)
            {
                if (value == RightValues.Deny)
                    return false;
                if (value == RightValues.Grant)
                    granted = true;
            }
            return granted;
        }

        /// <summary>
        /// Every flag's effective value, from the own rights (a later one of a slot counts) and
        /// the rights of each group.
        /// </summary>
        internal static Dictionary<string, bool> Effective(IEnumerable<Right> own, IEnumerable<IEnumerable<Right>> groups)
        {
            Dictionary<string, RightValues> ownValues = new Dictionary<string, RightValues>();
            foreach (Right right in own)
                foreach (KeyValuePair<string, RightValues> value in FlagValues(right))
                    ownValues[value.Key] = value.Value;
            Dictionary<string, List<RightValues>> groupValues = new Dictionary<string, List<RightValues>>();
            foreach (IEnumerable<Right> group in groups)
                foreach (Right right in group)
                    foreach (KeyValuePair<string, RightValues> value in FlagValues(right))
                    {
                        List<RightValues> values;
                        if (!groupValues.TryGetValue(value.Key, out values))
                            groupValues.Add(value.Key, values = new List<RightValues>());
                        values.Add(value.Value);
                    }
            Dictionary<string, bool> flags = new Dictionary<string, bool>();
            foreach (string flag in AllFlags())
            {
                RightValues mine;
                List<RightValues> theirs;
                if (!ownValues.TryGetValue(flag, out mine))
                    mine = RightValues.Default;
                if (!groupValues.TryGetValue(flag, out theirs))
                    theirs = new List<RightValues>();
                flags[flag] = Combine(mine, theirs);
            }
            return flags;
        }

        private static IEnumerable<string> AllFlags()
        {
            return Kinds.SelectMany(AllSlots).SelectMany(r => FlagValues(r).Select(v => v.Key));
        }

        /// <summary>
        /// The flags' values as rights: one of each kind and code, Grant where the flag is set,
        /// else Deny.
        /// </summary>
        internal static RightList EffectiveList(Dictionary<string, bool> flags)
        {
            RightList list = new RightList();
            foreach (Type kind in Kinds)
                foreach (Right right in AllSlots(kind))
                {
                    foreach (KeyValuePair<string, RightValues> value in FlagValues(right).ToList())
                        SetFlagValue(right, value.Key, flags[value.Key] ? RightValues.Grant : RightValues.Deny);
                    list.Add(right);
                }
            return list;
        }

        internal static Dictionary<string, bool> FlagsOf(User.RightsClass rights)
        {
            return AllFlags().ToDictionary(f => f, f => Flag(rights, f).Value);
        }

        private static MxBoolean Flag(User.RightsClass rights, string name)
        {
            return (MxBoolean)typeof(User.RightsClass).GetField(name).GetValue(rights);
        }

        /// <summary>
        /// The own rights of a user: those stored, else (a user whose rights were never set) one of
        /// each slot, Grant where the user's flag is set, else Default; stored when keep is set.
        /// </summary>
        internal static List<Right> OwnRights(MxStore store, User user, bool keep)
        {
            List<Right> stored = store.ReadChildren<Right>(user.Key);
            if (stored.Count > 0)
                return stored;
            Dictionary<string, bool> flags = FlagsOf(user.Rights);
            List<Right> own = new List<Right>();
            foreach (Type kind in Kinds)
                foreach (Right right in AllSlots(kind))
                {
                    foreach (KeyValuePair<string, RightValues> value in FlagValues(right).ToList())
                        SetFlagValue(right, value.Key, flags[value.Key] ? RightValues.Grant : RightValues.Default);
                    if (keep)
                        store.Insert(right, user.Key);
                    own.Add(right);
                }
            return own;
        }

        /// <summary>
        /// Sets the user's flags to the effective rights of its own rights and its groups'.
        /// </summary>
        internal static void Rebuild(MxStore store, string userKey)
        {
            User user = string.IsNullOrEmpty(userKey) ? null : store.Read<User>(userKey);
            if (user == null)
                throw new MxException("The user was not found.", "No user has the key '" + userKey + "'.");
            List<Right> own = OwnRights(store, user, true);
            List<IEnumerable<Right>> groups = store.Linked(MxAccess.GroupMemberLink, null, userKey)
                .Select(g => (IEnumerable<Right>)store.ReadChildren<Right>(g)).ToList();
            foreach (KeyValuePair<string, bool> flag in Effective(own, groups))
                Flag(user.Rights, flag.Key).Value = flag.Value;
            // The one flag no right names: any of transfer, import and export.
            user.Rights.AllowTransferImportExport.Value = user.Rights.AllowTransfer.Value || user.Rights.AllowImport.Value || user.Rights.AllowExport.Value;
            store.Update(user);
        }

        #endregion

        #region Owners and their rights

        /// <summary>
        /// The rights an owner holds; MxException when the key is neither a user's nor a group's.
        /// A user's are its own rights (stored first when keep is set).
        /// </summary>
        internal static List<Right> HeldRights(MxStore store, string ownerKey, bool keep, out bool isUser)
        {
            User user = string.IsNullOrEmpty(ownerKey) ? null : store.Read<User>(ownerKey);
            if (user != null)
            {
                isUser = true;
                return OwnRights(store, user, keep);
            }
            if (!string.IsNullOrEmpty(ownerKey) && store.Read<Group>(ownerKey) != null)
            {
                isUser = false;
                return store.ReadChildren<Right>(ownerKey);
            }
            throw new MxException("Rights belong to a user or a group.", "'" + ownerKey + "' is the key of neither a user nor a group.");
        }

        internal static RightList OwnerRights(MxStore store, string ownerKey, params Type[] kinds)
        {
            bool isUser;
            return Complete(HeldRights(store, ownerKey, false, out isUser), kinds);
        }

        /// <summary>
        /// Gives the owner the values of each entry of the list and puts in its place the right
        /// the owner holds for that slot. An entry is a right of a kind, whose key (when useKeys
        /// is set and it has one) must name the owner's right of that slot; or a plain Right
        /// naming a stored right (anyone's), whose values are taken. Every entry is checked before
        /// any is saved. The users whose effective rights change are rebuilt.
        /// </summary>
        internal static void SetRights(MxStore store, string ownerKey, IList<Right> list, bool useKeys)
        {
            if (list == null)
                throw new MxException("No rights were given.", "The list of rights is null.");
            bool isUser;
            List<Right> held = HeldRights(store, ownerKey, true, out isUser);
            List<Right> values = new List<Right>();
            foreach (Right entry in list)
                values.Add(ValuesOf(store, ownerKey, held, entry, useKeys));
            for (int i = 0; i < list.Count; i++)
            {
                Right target = held.FirstOrDefault(r => SlotOf(r) == SlotOf(values[i]));
                if (target == null)
                {
                    target = Copy(values[i]);
                    store.Insert(target, ownerKey);
                    held.Add(target);
                }
                else
                {
                    CopyValues(values[i], target);
                    store.Update(target);
                }
                list[i] = target;
            }
            AfterChange(store, ownerKey, isUser);
        }

        private static Right ValuesOf(MxStore store, string ownerKey, List<Right> held, Right entry, bool useKeys)
        {
            if (entry == null)
                throw new MxException("A right is missing.", "The list of rights holds an empty entry.");
            if (!IsTyped(entry))
            {
                if (string.IsNullOrEmpty(entry.Key))
                    throw new MxException("The right has no kind.", "A right that is not a permission, privilege, role or printing right must give the key of a stored right.");
                Right stored = store.Read<Right>(entry.Key);
                if (!IsTyped(stored))
                    throw MxStore.NotFound(entry.Key);
                return stored;
            }
            if (useKeys && !string.IsNullOrEmpty(entry.Key))
            {
                Right keyed = held.FirstOrDefault(r => r.Key == entry.Key);
                if (keyed == null)
                    throw new MxException("The right does not belong to this owner.", "No right of '" + ownerKey + "' has the key '" + entry.Key + "'.");
                if (SlotOf(keyed) != SlotOf(entry))
                    throw new MxException("A right's kind and code can't be changed.", "The right '" + entry.Key + "' is " + SlotOf(keyed) + ", not " + SlotOf(entry) + ".");
            }
            return entry;
        }

        /// <summary>
        /// Removes a group's rights; a user's own rights go back to Default.
        /// </summary>
        internal static void RemoveRights(MxStore store, string ownerKey)
        {
            bool isUser;
            List<Right> held = HeldRights(store, ownerKey, true, out isUser);
            foreach (Right right in held)
            {
                if (isUser)
                {
                    foreach (KeyValuePair<string, RightValues> value in FlagValues(right).ToList())
                        SetFlagValue(right, value.Key, RightValues.Default);
                    store.Update(right);
                }
                else
                    store.Delete(right.Key);
            }
            AfterChange(store, ownerKey, isUser);
        }

        /// <summary>
        /// Rebuilds the effective rights of a user whose rights changed, or of a group's members.
        /// </summary>
        internal static void AfterChange(MxStore store, string ownerKey, bool isUser)
        {
            if (isUser)
                Rebuild(store, ownerKey);
            else
                foreach (string member in store.Linked(MxAccess.GroupMemberLink, ownerKey, null))
                    if (store.Read<User>(member) != null)
                        Rebuild(store, member);
        }

        #endregion

        #region Users

        internal static User ReadUser(MxStore store, string userKey)
        {
            User user = string.IsNullOrEmpty(userKey) ? null : store.Read<User>(userKey);
            if (user == null)
                throw new MxException("The user was not found.", "No user has the key '" + userKey + "'.");
            return user;
        }

        internal static Group ReadGroup(MxStore store, string groupKey)
        {
            Group group = string.IsNullOrEmpty(groupKey) ? null : store.Read<Group>(groupKey);
            if (group == null)
                throw new MxException("The group was not found.", "No group has the key '" + groupKey + "'.");
            return group;
        }

        /// <summary>
        /// The name a user is shown by: the display name, else the alternate one, else first and
        /// last name, else the user ID.
        /// </summary>
        internal static string FriendlyName(User user)
        {
            if (!string.IsNullOrEmpty(user.DisplayName))
                return user.DisplayName;
            if (!string.IsNullOrEmpty(user.AlternateDisplayName.Value))
                return user.AlternateDisplayName.Value;
            string name = ((user.Details.FirstName.Value ?? "") + " " + (user.Details.LastName.Value ?? "")).Trim();
            return name.Length > 0 ? name : user.UserId.Value;
        }

        /// <summary>
        /// MxException unless the logged-in user is an administrator or holds the user and group
        /// setup right that the action takes.
        /// </summary>
        internal static void CheckAllowed(MxSession session, Func<User.RightsClass, bool> right, string action)
        {
            User me = session.Store.Read<User>(session.UserKey);
            if (me == null || !(me.Rights.Administrator.Value || right(me.Rights)))
                throw new MxException("You are not allowed to " + action + ".", "'" + session.UserId + "' is not an administrator and lacks the user and group setup right for this.");
        }

        #endregion
    }
}
