using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public UserAccess CreateUserAccess(string loginString)
        {
            return new UserAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The users of the address book: their names, e-mail address, time zone, groups and rights.
    /// A user's credentials are in the store's logins (AddressBookMaster); its own rights and
    /// effective rights follow UsersRules. Reading is open to every login; a user may change its
    /// own time zone, other changes take an administrator or the user and group setup right.
    /// </summary>
    public partial class UserAccess : MxAccess
    {
        internal UserAccess(MxSession session) : base(session)
        {
        }

        #region Users

        public User GetUser(string userKey)
        {
            return UsersRules.ReadUser(Store, userKey);
        }

        /// <summary>
        /// The logged-in user; for a portal login, the address book's web user (WEBUSER).
        /// </summary>
        public User ReadLoggedInUser()
        {
            return Session.ReadActingUser() ?? UsersRules.ReadUser(Store, Session.UserKey);
        }

        /// <summary>
        /// Saves a user's details and settings. Its user ID (which its login goes by) and its
        /// effective rights (which UpdateUserRights and its groups decide) stay as stored.
        /// </summary>
        public void Update(User user)
        {
            CheckModifyUser(user.Key);
            User stored = UsersRules.ReadUser(Store, user.Key);
            user.UserId.Value = stored.UserId.Value;
            user.Rights = stored.Rights;
            UpdateObject(user);
        }

        /// <summary>
        /// Removes a user with its rights, memberships and login. Its notes go to notesTransferTo
        /// and the support cases it owns or is assigned go to casesTransferTo; when either is
        /// null they stay as they are. The logged-in user can't remove itself.
        /// </summary>
        public void Delete(string userKey, string notesTransferTo, string casesTransferTo)
        {
            UsersRules.CheckAllowed(Session, r => r.UserDelete.Value, "delete users");
            User user = UsersRules.ReadUser(Store, userKey);
            if (userKey == Session.UserKey)
                throw new MxException("You can't delete the user you are logged in as.", "'" + user.UserId.Value + "' is logged in.");
            foreach (string target in new[] { notesTransferTo, casesTransferTo })
                if (!string.IsNullOrEmpty(target) && (target == userKey || Store.Read<User>(target) == null))
                    throw new MxException("Items can only be transferred to another user.", "'" + target + "' is not the key of another user.");
            if (!string.IsNullOrEmpty(notesTransferTo))
                foreach (Note note in Store.ReadAll<Note>().Where(n => n.Owner.Value == userKey))
                {
                    note.Owner.Value = notesTransferTo;
                    UpdateObject(note);
                }
            if (!string.IsNullOrEmpty(casesTransferTo))
                foreach (CSCase csCase in Store.ReadAll<CSCase>().Where(c => c.AssignedTo.Value == userKey || c.CaseOwner.Value == userKey))
                {
                    if (csCase.AssignedTo.Value == userKey)
                        csCase.AssignedTo.Value = casesTransferTo;
                    if (csCase.CaseOwner.Value == userKey)
                        csCase.CaseOwner.Value = casesTransferTo;
                    UpdateObject(csCase);
                }
            Store.Delete(userKey);
            AddressBookMaster.RemoveLogins(Store, userKey);
        }

        public string GetUserEmailAddress(string userKey)
        {
            return UsersRules.ReadUser(Store, userKey).Details.EmailAddress.Value;
        }

        /// <summary>
        /// The friendly name of the user whose user ID (or key) sId is.
        /// </summary>
        public string GetUsersFriendlyName(string sId)
        {
            User user = AddressBookMaster.FindUser(Store, sId) ?? (string.IsNullOrEmpty(sId) ? null : Store.Read<User>(sId));
            if (user == null)
                throw new MxException("The user was not found.", "No user has the ID '" + sId + "'.");
            return UsersRules.FriendlyName(user);
        }

        /// <summary>
        /// The friendly name of a user, or of each of a comma separated list of users, joined by
        /// ", "; a key that names no user (none, or a group's) adds no name, so it may come back "".
        /// </summary>
        public string GetUsersFriendlyNameByKey(string userKey)
        {
            if (userKey == null)
                throw new MxException("The user was not found.", "No user key was given.");
            return string.Join(", ", userKey.Split(',').Select(k => k.Trim().Length == 0 ? null : Store.Read<User>(k.Trim())).Where(u => u != null).Select(UsersRules.FriendlyName));
        }

        /// <summary>
        /// Whether a MaxSync schedule runs for the user (names it as its Valraria user); never for the
        /// generic current user of action plans.
        /// </summary>
        public bool IsMaxSyncUser(string userKey)
        {
            if (ActionPlan.IsGenericCurrentUser(userKey))
                return false;
            User user = UsersRules.ReadUser(Store, userKey);
            return Store.ReadAll<MECISyncSchedule>().Any(s => s.MaxUserId.Value == userKey
                || string.Equals(s.MaxUserId.Value, user.UserId.Value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Whether the user is disabled (has no login right) and its Hidden flag is set.
        /// </summary>
        public bool IsDisabledUserHidden(string userKey)
        {
            User user = UsersRules.ReadUser(Store, userKey);
            bool disabled = !user.Rights.AllowValrariaLogin.Value && !user.Rights.AllowPortalLogin.Value && !user.Rights.AllowWirelessLogin.Value;
            return disabled && user.Hidden;
        }

        /// <summary>
        /// The groups the user is a member of.
        /// </summary>
        public GroupList ReadGroupList(string sUserKey)
        {
            UsersRules.ReadUser(Store, sUserKey);
            HashSet<string> groupKeys = new HashSet<string>(Store.Linked(GroupMemberLink, null, sUserKey));
            GroupList groups = new GroupList();
            groups.AddRange(Store.ReadAll<Group>().Where(g => groupKeys.Contains(g.Key)));
            return groups;
        }

        /// <summary>
        /// The id of the column setup that the logged-in user's hotlist (task list) uses; 0 when
        /// it uses none.
        /// </summary>
        public MxInteger LoadHotlistColumnSetup()
        {
            User me = UsersRules.ReadUser(Store, Session.UserKey);
            string setupKey = me.DefaultColumnSetups.TaskGrid.Value;
            ColumnSetup setup = string.IsNullOrEmpty(setupKey) ? null : Store.Read<ColumnSetup>(setupKey);
            return setup != null ? setup.ColumnSetupId : new MxInteger { FieldName = "ColumnSetupId" };
        }

        private void CheckModifyUser(string userKey)
        {
            if (userKey != Session.UserKey)
                UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change other users");
        }

        #endregion

        #region Time zone

        /// <summary>
        /// The user's time zone (region name); empty when it has none.
        /// </summary>
        public string ReadUtcTimeZone(string userKey)
        {
            return UsersRules.ReadUser(Store, userKey).TimeZone ?? "";
        }

        /// <summary>
        /// The user's UTC offset in hours; User.UtcOffsetNullValue when it has no time zone.
        /// </summary>
        public double ReadUtcOffset(string userKey)
        {
            User user = UsersRules.ReadUser(Store, userKey);
            return string.IsNullOrEmpty(user.TimeZone) ? User.UtcOffsetNullValue : user.UtcOffset;
        }

        public bool ReadAlwaysUseDST(string userKey)
        {
            return UsersRules.ReadUser(Store, userKey).AlwaysUseDST;
        }

        /// <summary>
        /// Sets a user's time zone, UTC offset and always-use-DST flag; an empty time zone clears
        /// them. Another user's takes an administrator or the right to modify other users' general
        /// information.
        /// </summary>
        public void UpdateUtcOffset(string userKey, string timeZone, double utcOffset, bool alwaysUseSDT)
        {
            User user = UsersRules.ReadUser(Store, userKey);
            if (userKey != Session.UserKey)
                UsersRules.CheckAllowed(Session, r => r.AllowModifyOtherUsersGeneralInfo.Value || r.UserModify.Value, "change other users' time zones");
            SetTimeZone(user, timeZone, utcOffset, alwaysUseSDT);
        }

        /// <summary>
        /// Sets the logged-in user's time zone and UTC offset; its always-use-DST flag stays.
        /// </summary>
        public void UpdateTimezoneOffset(string tzRegion, double offset)
        {
            User me = UsersRules.ReadUser(Store, Session.UserKey);
            SetTimeZone(me, tzRegion, offset, me.AlwaysUseDST);
        }

        private void SetTimeZone(User user, string timeZone, double utcOffset, bool alwaysUseDST)
        {
            if (string.IsNullOrEmpty(timeZone))
            {
                user.TimeZone = null;
                user.UtcOffset = User.UtcOffsetNullValue;
                user.AlwaysUseDST = false;
            }
            else
            {
                if (double.IsNaN(utcOffset) || utcOffset < -14 || utcOffset > 14)
                    throw new MxException("The UTC offset is out of range.", "An offset from UTC is between -14 and +14 hours, not " + utcOffset + ".");
                user.TimeZone = timeZone;
                user.UtcOffset = utcOffset;
                user.AlwaysUseDST = alwaysUseDST;
            }
            UpdateObject(user);
        }

        #endregion

        #region Rights

        /// <summary>
        /// The user's effective rights (its own combined with its groups'): one right of each kind
        /// and code, Grant or Deny.
        /// </summary>
        public RightList GetUserRights(string userKey)
        {
            return UsersRules.EffectiveList(UsersRules.FlagsOf(UsersRules.ReadUser(Store, userKey).Rights));
        }

        /// <summary>
        /// The user's own permissions: one of each code, Default, Grant or Deny; each is stored, so
        /// its key names it when it is passed back to UpdateUserRights (as the service passes rights).
        /// </summary>
        public RightList GetUserPermissionRights(string userKey)
        {
            return UserRights(userKey, typeof(SecurityPermissions));
        }

        public RightList GetUserPrivilegeRights(string userKey)
        {
            return UserRights(userKey, typeof(SecurityPrivilege));
        }

        public RightList GetUserUserRoleRights(string userKey)
        {
            return UserRights(userKey, typeof(SecurityRole));
        }

        public RightList GetUserPrintingRights(string userKey)
        {
            return UserRights(userKey, typeof(SecurityPrinting));
        }

        /// <summary>
        /// Saves each right of the list over the user's own right of its kind and code (a plain
        /// Right names a stored right to take the values from); each entry becomes the user's
        /// stored right, and the user's effective rights are rebuilt.
        /// </summary>
        public void UpdateUserRights(string userKey, RightList rightList)
        {
            UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change user rights");
            UsersRules.ReadUser(Store, userKey);
            UsersRules.SetRights(Store, userKey, rightList, true);
        }

        private RightList UserRights(string userKey, Type kind)
        {
            User user = UsersRules.ReadUser(Store, userKey);
            return UsersRules.Complete(UsersRules.OwnRights(Store, user, true), kind);
        }

        #endregion
    }
}
