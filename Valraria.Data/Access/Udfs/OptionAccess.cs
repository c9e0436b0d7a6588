using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public OptionAccess CreateOptionAccess(string loginString)
        {
            return new OptionAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The choices that fields offer (option lists), the users and groups a user may pick, and
    /// the conversions of keys to numbers and IDs. An option's Key and FieldValue are the key of
    /// what it stands for, its DisplayValue the name shown.
    /// </summary>
    public partial class OptionAccess : MxAccess
    {
        internal const string UniverseRestrictedInfo = "UserAndGroupUniverseRestricted";
        internal const string PublicValue = "";
        // The owner choices of a list setup (column setup, favorite list): everyone, and each user.
        private const int OwnerSpecialList = 22061;

        private static readonly string[] UserFields = { "Owner", "Creator", "ModifiedBy", "RequestedBy", "Requestor", "AccountManager", "Leader", "AssignedTo", "LastModifiedBy" };
        private static readonly string[] UserOrGroupFields = { "ReadAccess", "WriteAccess" };

        private ArrayList sortedUsers;

        internal OptionAccess(MxSession session) : base(session) { }

        #region Option lists

        public OptionList ReadList(MxField field)
        {
            return ReadList(field, false);
        }

        public OptionList ReadList(MxField field, bool bNewRecord)
        {
            if (field == null)
                throw new MxException("No field was given.", "ReadList needs the field whose choices are wanted.");
            OptionList access = CalendarAccessOptions(field);
            if (access != null)
                return access;
            MxString text = field as MxString;
            if (text != null && text.MustBeUserKey)
                return UserOptions(text.Value, false, field.FieldName == "Owner");
            if (text != null && text.MustBeUserOrGroupKey)
                return UserOptions(text.Value, true, true);
            // A field of a record with no table of choices and no users to choose from has its fixed
            // choices (see FixedChoices), or none yet.
            if (field.OptionListId <= 0 && !UserFields.Concat(UserOrGroupFields).Contains(field.FieldName ?? "", StringComparer.OrdinalIgnoreCase))
                return FixedChoices(field);
            return ReadList(field.OptionListId, field.FieldName, field.StoredValue, 0, bNewRecord);
        }

        /// <summary>
        /// The choices of a field: a table field's items (iOptionListId is the table's number,
        /// its CodeId or TypeId), or by the field's name the users (Owner, Creator, …) or the users and
        /// groups (ReadAccess). For a new record inactive choices are left out; for a stored one
        /// the current value sFieldValue stays among them.
        /// </summary>
        public OptionList ReadList(int iOptionListId, string sFieldName, string sFieldValue, int iVariable, bool bNewRecord)
        {
            OptionList caseChoices = CaseFieldOptions(iOptionListId, sFieldValue, bNewRecord) ?? NoteCategoryOptions(iOptionListId, sFieldValue, iVariable, bNewRecord)
                ?? DocumentCategoryOptions(iOptionListId, sFieldValue, iVariable, bNewRecord) ?? NoteTypeOptions(iOptionListId);
            if (caseChoices != null)
                return caseChoices;
            UdfSetupTable table = iOptionListId > 0
                ? Store.ReadAll<UdfSetupTable>().FirstOrDefault(t => UdfAccess.CodeOf(t.Key) == iOptionListId || UdfAccess.NumberOf(t) == iOptionListId) : null;
            if (table != null)
            {
                OptionList items = new OptionList();
                foreach (UdfSetupTableItem item in new UdfAccess(Session).ItemsOf(table.Key))
                    if (!item.IsInactive.Value || (!bNewRecord && (item.Key == sFieldValue || item.Name.Value == sFieldValue)))
                    {
                        Option option = UdfAccess.ItemOption(item);
                        option.OptionListId = iOptionListId;
                        items.Add(option);
                    }
                return items;
            }
            string name = sFieldName ?? "";
            if (iOptionListId == OwnerSpecialList)
                return UserOptions(sFieldValue, false, true);
            if (UserOrGroupFields.Contains(name, StringComparer.OrdinalIgnoreCase))
                return UserOptions(sFieldValue, true, true);
            if (UserFields.Contains(name, StringComparer.OrdinalIgnoreCase))
                return UserOptions(sFieldValue, false, string.Equals(name, "Owner", StringComparison.OrdinalIgnoreCase));
            throw new MxException("The field has no list of choices.", "Option list " + iOptionListId.ToString(CultureInfo.InvariantCulture) + ", field '" + sFieldName + "'.");
        }

        /// <summary>
        /// The users and groups (and "public") that a field naming a user or group may hold.
        /// </summary>
        public OptionList ReadAllUsersAndGroups(MxField field, bool bNewRecord)
        {
            return UserOptions(field == null ? null : field.StoredValue, true, true);
        }

        /// <summary>
        /// The names of the user-defined fields that records like sObjectKey have.
        /// </summary>
        public OptionList ReadUdfNames(string sObjectKey)
        {
            OptionList list = new OptionList();
            foreach (UdfDefinition definition in new UdfAccess(Session).ReadUdfDefinitionList(sObjectKey))
                list.Add(NewOption(definition.Key, definition.FieldName));
            return list;
        }

        /// <summary>
        /// Every key-field list (not those made from one for its other entry types).
        /// </summary>
        public OptionList ReadAllKeyFieldListLists()
        {
            OptionList list = new OptionList();
            foreach (KeyFieldDefinitionList keyList in new UdfAccess(Session).KeyFieldLists(null).Where(l => string.IsNullOrEmpty(Store.ParentOf(l.Key))))
                list.Add(NewOption(keyList.Key, keyList.Name.Value));
            return list;
        }

        /// <summary>
        /// The key-field list and those made from it for its other entry types (none for no key, a
        /// list being made).
        /// </summary>
        public OptionList ReadRelatedKeyFieldListList(string sKeyFieldListKey)
        {
            OptionList list = new OptionList();
            if (string.IsNullOrEmpty(sKeyFieldListKey))
                return list;
            KeyFieldDefinitionList related = ReadObject<KeyFieldDefinitionList>(sKeyFieldListKey);
            foreach (KeyFieldDefinitionList keyList in new[] { related }.Concat(Store.ReadChildren<KeyFieldDefinitionList>(related.Key)))
                list.Add(NewOption(keyList.Key, keyList.Name.Value));
            return list;
        }

        /// <summary>
        /// The departments and the divisions of the users, each list sorted and without repeats.
        /// </summary>
        public void ReadDepartmentsAndDivisions(ref ArrayList Departments, ref ArrayList Divisions)
        {
            List<User> users = Store.ReadAll<User>();
            Departments = new ArrayList(Distinct(users.Select(u => u.Details.Department.Value)).ToList());
            Divisions = new ArrayList(Distinct(users.Select(u => u.Details.Division.Value)).ToList());
        }

        #endregion

        #region Users

        /// <summary>
        /// The users (OptionListUser) sorted by name: the list SetSortedUserList gave, else read.
        /// </summary>
        public ArrayList GetSortedUserList()
        {
            if (sortedUsers == null)
                sortedUsers = new ArrayList(Store.ReadAll<User>().Select(ToListUser).OrderBy(u => u.sDisplayName, StringComparer.CurrentCultureIgnoreCase).ToList());
            return sortedUsers;
        }

        /// <summary>
        /// Gives the access a sorted user list (from GetSortedUserList, kept by the caller) to use
        /// instead of reading the users again; null forgets it.
        /// </summary>
        public void SetSortedUserList(object pSortedUserList)
        {
            if (pSortedUserList != null && !(pSortedUserList is ArrayList && ((ArrayList)pSortedUserList).Cast<object>().All(o => o is OptionListUser)))
                throw new MxException("The sorted user list is not a list of users.", "Pass the list that GetSortedUserList returned.");
            sortedUsers = (ArrayList)pSortedUserList;
        }

        /// <summary>
        /// The sorted users that the logged-in user may see: all of them, or when the user and
        /// group universe is restricted, the user and those who share a group with the user.
        /// </summary>
        public ArrayList GetSortedUsersFiltered()
        {
            HashSet<string> visible = VisibleUsers();
            return new ArrayList(GetSortedUserList().Cast<OptionListUser>().Where(u => visible == null || visible.Contains(u.sUserKey)).ToList());
        }

        public bool IsUserAndGroupUniverseRestricted()
        {
            return Store.GetInfo(UniverseRestrictedInfo) == "1";
        }

        public void SetUserAndGroupUniverseRestricted(bool doRestrict)
        {
            UdfAccess.RequireRight(this, r => r.Administrator, "restrict the user and group universe");
            Store.SetInfo(UniverseRestrictedInfo, doRestrict ? "1" : "0");
        }

        public OptionList GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bool bModify)
        {
            return UsersAsOptions(UsersWhoseRightsInclude(bModify ? (Func<User, string>)(u => u.Calendar.UserModify.Value) : u => u.Calendar.UserBusy.Value, bModify));
        }

        public OptionList GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bool bModify)
        {
            return UsersAsOptions(UsersWhoseRightsInclude(bModify ? (Func<User, string>)(u => u.Calendar.HotlistUserModify.Value) : u => u.Calendar.HotlistUserBusy.Value, bModify));
        }

        public ArrayList GetArrayListOfUsersLoggedInUserCanSeeOrModifyCalendarOf(bool bModify)
        {
            return new ArrayList(GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify).Select(o => o.Key).ToList());
        }

        public ArrayList GetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(bool bModify)
        {
            return new ArrayList(GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify).Select(o => o.Key).ToList());
        }

        public OptionList GetUsersWhoCanSeeOrModifyCalendarOfLoggedInUser(bool bModify)
        {
            User me = Me();
            return UsersAsOptions(Granted(bModify ? me.Calendar.UserModify.Value : me.Calendar.UserBusy.Value, me.Key));
        }

        public OptionList GetUsersWhoCanSeeOrModifyHotlistOfLoggedInUser(bool bModify)
        {
            User me = Me();
            return UsersAsOptions(Granted(bModify ? me.Calendar.HotlistUserModify.Value : me.Calendar.HotlistUserBusy.Value, me.Key));
        }

        #endregion

        #region Keys

        public int UdfSetupTableItemKeyToInt(string sUdfSetupTableItemKey)
        {
            return UdfAccess.CodeOf(ReadObject<UdfSetupTableItem>(sUdfSetupTableItemKey).Key);
        }

        public int KeyFieldListKeyToInt(string sKeyFieldListKey)
        {
            return UdfAccess.CodeOf(ReadObject<KeyFieldDefinitionList>(sKeyFieldListKey).Key);
        }

        public int SalesTeamKeyToInt(string sSalesTeamKey)
        {
            // No team (a single user) is 0.
            if (string.IsNullOrEmpty(sSalesTeamKey))
                return 0;
            return UdfAccess.CodeOf(ReadObject<Team>(sSalesTeamKey).Key);
        }

        public int OpportunityStrategyKeyToInt(string sOpportunityStrategyKey)
        {
            return UdfAccess.CodeOf(ReadObject<MxAbObject>(sOpportunityStrategyKey).Key);
        }

        /// <summary>
        /// The user ID of a sales team leader (a user, or a team member naming one) by key.
        /// </summary>
        public string SalesTeamLeaderKeyToString(string sSalesTeamLeaderKey)
        {
            // No leader chosen is "".
            if (string.IsNullOrEmpty(sSalesTeamLeaderKey))
                return "";
            MxAbObject found = ReadObject<MxAbObject>(sSalesTeamLeaderKey);
            TeamMember member = found as TeamMember;
            User user = member != null ? Store.Read<User>(member.User) : found as User;
            if (user == null)
                throw new MxException("The sales team leader is not a user.", "'" + sSalesTeamLeaderKey + "' is a " + found.GetType().Name + ".");
            return user.UserId.Value;
        }

        /// <summary>
        /// The ID of a user or group by key, in the address book that holds it.
        /// </summary>
        public static string UserOrGroupKeyToId(string sKey)
        {
            MxStore store = MxStore.Holding(sKey);
            MxAbObject found = store == null ? null : store.Read<MxAbObject>(sKey);
            if (found is User)
                return ((User)found).UserId.Value;
            if (found is Group)
                return ((Group)found).Id.Value;
            throw new MxException("The user or group was not found.", "No user or group has the key '" + sKey + "'.");
        }

        #endregion

        #region Helpers

        private static Option NewOption(string key, string display)
        {
            Option option = new Option();
            option.Key = key;
            option.FieldValue = key;
            option.DisplayValue = display;
            return option;
        }

        internal static string DisplayNameOf(User user)
        {
            if (!string.IsNullOrWhiteSpace(user.AlternateDisplayName.Value))
                return user.AlternateDisplayName.Value;
            string name = ((user.Details.FirstName.Value ?? "") + " " + (user.Details.LastName.Value ?? "")).Trim();
            if (name.Length > 0)
                return name;
            return !string.IsNullOrWhiteSpace(user.DisplayName) ? user.DisplayName : user.UserId.Value;
        }

        private static OptionListUser ToListUser(User user)
        {
            OptionListUser listUser = new OptionListUser();
            listUser.sDisplayName = DisplayNameOf(user);
            listUser.sUserId = user.UserId.Value;
            listUser.sUserKey = user.Key;
            listUser.isSalesManager = user.Rights.SalesManager.Value;
            listUser.isSalesRepresentative = user.Rights.SalesRepresentative.Value;
            listUser.isCustomerServiceManager = user.Rights.CustomerServiceManager.Value;
            listUser.isCustomerServiceRepresentative = user.Rights.CustomerServiceRepresentative.Value;
            listUser.bAllowValrariaOrPortalLogin = user.Rights.AllowValrariaLogin.Value || user.Rights.AllowPortalLogin.Value;
            listUser.sHotlistRead = user.Calendar.HotlistUserBusy.Value;
            listUser.sHotlistModify = user.Calendar.HotlistUserModify.Value;
            listUser.sCalendarRead = user.Calendar.UserBusy.Value;
            listUser.sCalendarModify = user.Calendar.UserModify.Value;
            listUser.sDepartment = user.Details.Department.Value;
            listUser.sDivision = user.Details.Division.Value;
            listUser.sPhone1 = user.Details.Phone1.Value;
            return listUser;
        }

        /// <summary>
        /// The users (and with groups, the groups) to choose from, sorted by name; "public" first
        /// when withPublic. The current value stays among them.
        /// </summary>
        private OptionList UserOptions(string currentValue, bool withGroups, bool withPublic)
        {
            HashSet<string> visible = VisibleUsers();
            OptionList list = new OptionList();
            if (withPublic)
                list.Add(NewOption(PublicValue, "Public"));
            foreach (OptionListUser user in GetSortedUserList().Cast<OptionListUser>())
                if (visible == null || visible.Contains(user.sUserKey) || user.sUserKey == currentValue)
                    list.Add(NewOption(user.sUserKey, user.sDisplayName));
            if (withGroups)
            {
                HashSet<string> myGroups = visible == null ? null : new HashSet<string>(Store.Linked(GroupMemberLink, null, Session.UserKey));
                foreach (Group group in Store.ReadAll<Group>().OrderBy(g => g.Name.Value, StringComparer.CurrentCultureIgnoreCase))
                    if (myGroups == null || myGroups.Contains(group.Key) || group.Key == currentValue)
                        list.Add(NewOption(group.Key, group.Name.Value));
            }
            return list;
        }

        /// <summary>
        /// With the universe restricted and the logged-in user no administrator: the keys of the
        /// user and those who share a group with the user; otherwise null (everyone).
        /// </summary>
        private HashSet<string> VisibleUsers()
        {
            if (!IsUserAndGroupUniverseRestricted() || UdfAccess.HasRight(this, r => r.Administrator))
                return null;
            HashSet<string> visible = new HashSet<string> { Session.UserKey };
            foreach (string group in Store.Linked(GroupMemberLink, null, Session.UserKey))
                visible.UnionWith(Store.Linked(GroupMemberLink, group, null));
            return visible;
        }

        private User Me()
        {
            User me = Store.Read<User>(Session.UserKey);
            if (me == null)
                throw new MxException("The login is not a user's.", "'" + Session.UserId + "' is no user.");
            return me;
        }

        /// <summary>
        /// The users that a list of user and group keys (separated by ',' or ';') grants, groups
        /// standing for their members; the owner always.
        /// </summary>
        private List<User> Granted(string keys, string ownerKey)
        {
            HashSet<string> users = new HashSet<string> { ownerKey };
            foreach (string key in (keys ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(k => k.Trim()))
            {
                users.Add(key);
                users.UnionWith(Store.Linked(GroupMemberLink, key, null));
            }
            return Store.ReadAll<User>().Where(u => users.Contains(u.Key)).ToList();
        }

        /// <summary>
        /// The users whose list (read by rights) grants the logged-in user: the user, every user
        /// for an administrator.
        /// </summary>
        private List<User> UsersWhoseRightsInclude(Func<User, string> rights, bool modify)
        {
            List<User> all = Store.ReadAll<User>();
            if (UdfAccess.HasRight(this, r => r.Administrator))
                return all;
            return all.Where(u => Granted(rights(u), u.Key).Any(g => g.Key == Session.UserKey)).ToList();
        }

        private static OptionList UsersAsOptions(IEnumerable<User> users)
        {
            OptionList list = new OptionList();
            foreach (User user in users.OrderBy(DisplayNameOf, StringComparer.CurrentCultureIgnoreCase))
                list.Add(NewOption(user.Key, DisplayNameOf(user)));
            return list;
        }

        private static IEnumerable<string> Distinct(IEnumerable<string> values)
        {
            return values.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => v.Trim())
                .Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(v => v, StringComparer.CurrentCultureIgnoreCase);
        }

        #endregion
    }
}
