using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;

// What the web administrator portal's pages call that the rest of the library doesn't have.
namespace Valraria.Data
{
    #region Errors the database manager and the administration pages tell apart

    [Serializable]
    public class MxAdministratorRoleException : MxException
    {
        public MxAdministratorRoleException(string errorMessage) : base(errorMessage) { }
    }

    [Serializable]
    public class MxCheckLoginDbException : MxException
    {
        public MxCheckLoginDbException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxLoginWithoutAdminException : MxException
    {
        public MxLoginWithoutAdminException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxLoginBySAException : MxException
    {
        public MxLoginBySAException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxCreateDbException : MxException
    {
        public MxCreateDbException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxEmployDbException : MxException
    {
        public MxEmployDbException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxRemoveDbException : MxException
    {
        public MxRemoveDbException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxFindObjectException : MxException
    {
        public MxFindObjectException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    [Serializable]
    public class MxDupKeyInsertException : MxException
    {
        public MxDupKeyInsertException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    #endregion

    public partial class AddressBookMaster
    {
        /// <summary>
        /// Logs in to the address book this master is bound to.
        /// </summary>
        public string Login(string sUserId, string sPassword, bool bAdminAuthentication)
        {
            return Login(currentAddressBookName, sUserId, sPassword, bAdminAuthentication);
        }

        public string LoginAuth(bool bAdminAuthentication)
        {
            return LoginAuth(currentAddressBookName, bAdminAuthentication);
        }

        public string LoginAuthSetup(string sUserId, string sPassword, bool bAdminAuthentication)
        {
            return LoginAuthSetup(currentAddressBookName, sUserId, sPassword, bAdminAuthentication);
        }
    }

    #region Objects made for a kind of record or an owner

    public partial class UdfSetupFolder
    {
        public UdfSetupFolder() { }
        public UdfSetupFolder(UdfSetupFor setupFor) { UdfAccess.ForKind(this, setupFor); }
    }

    public partial class UdfSetupAlphanumeric
    {
        /// <summary>
        /// A text field holds 1 to 255 characters, 255 unless set.
        /// </summary>
        public UdfSetupAlphanumeric()
        {
            MaximumCharacters.MinimumValue = 1;
            MaximumCharacters.MaximumValue = 255;
            MaximumCharacters.Value = 255;
        }

        public UdfSetupAlphanumeric(UdfSetupFor setupFor) : this() { UdfAccess.ForKind(this, setupFor); }
    }

    public partial class UdfSetupNumeric
    {
        /// <summary>
        /// A number field has 0 to 9 decimal places, 2 unless set.
        /// </summary>
        public UdfSetupNumeric()
        {
            DecimalPlaces.MinimumValue = 0;
            DecimalPlaces.MaximumValue = 9;
            DecimalPlaces.Value = 2;
        }

        public UdfSetupNumeric(UdfSetupFor setupFor) : this() { UdfAccess.ForKind(this, setupFor); }
    }

    public partial class UdfSetupDate
    {
        public UdfSetupDate() { }
        public UdfSetupDate(UdfSetupFor setupFor) { UdfAccess.ForKind(this, setupFor); }
    }

    public partial class UdfSetupTable
    {
        public UdfSetupTable() { }
        public UdfSetupTable(UdfSetupFor setupFor) { UdfAccess.ForKind(this, setupFor); }
    }

    public partial class TeamMember
    {
        public TeamMember() { }

        public TeamMember(string teamKey, string userKey)
        {
            Team = teamKey;
            User = userKey;
        }
    }

    public partial class OpportunityCompletionReason
    {
        public OpportunityCompletionReason() { }

        /// <summary>
        /// A reason for the completion status statusId (won, lost, …).
        /// </summary>
        public OpportunityCompletionReason(int statusId)
        {
            StatusId.Value = statusId;
        }
    }

    /// <summary>
    /// Options are bound to lists by their field names (DataTextField "DisplayValue", …).
    /// </summary>
    [TypeDescriptionProvider(typeof(FieldsDescriptionProvider))]
    public partial class Option
    {
        public Option(int optionListId, string displayValue, string fieldValue)
            : this(optionListId, displayValue, fieldValue, null)
        {
        }
    }

    public partial class KeyFieldDefinitionList
    {
        /// <summary>
        /// The key field list as it stands for the entry type its parent key names (a lead one for
        /// the lead variants): the list's own values, under a key of its own that names the list,
        /// the parent key and the lead variant (and is new each time, as records like parentKey may
        /// have no key yet).
        /// </summary>
        public KeyFieldDefinitionList(KeyFieldDefinitionList keyFieldList, string parentKey, bool isLead)
            : this()
        {
            CopyFrom(keyFieldList);
            DisplayName = keyFieldList.DisplayName;
            EntryType = keyFieldList.EntryType;
            Key = string.Join("|", keyFieldList.Key, parentKey, isLead ? "lead" : "", Guid.NewGuid().ToString("N"));
        }
    }

    public partial class MxDateTime
    {
        /// <summary>
        /// The date and time as the reader's culture writes them short; empty when there is none.
        /// </summary>
        public string ToFriendlyString()
        {
            DateTime value;
            if (string.IsNullOrEmpty(StoredValue) || !DateTime.TryParse(StoredValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return string.Empty;
            return value.ToString("g", CultureInfo.CurrentCulture);
        }
    }

    public partial class User
    {
        /// <summary>
        /// Takes the other user's preferences (calendar, logging, formats, start page).
        /// </summary>
        public void ClonePreferences(User source)
        {
            foreach (KeyValuePair<string, MxField> field in source.Fields())
                if (!field.Key.StartsWith("Details.", StringComparison.Ordinal) && !field.Key.StartsWith("Rights.", StringComparison.Ordinal) && field.Key != "UserId")
                    SetValue(field.Key, source.GetFieldValue(field.Key));
        }

        /// <summary>
        /// Takes the other user's access settings (its rights).
        /// </summary>
        public void CloneAccessSettings(User source)
        {
            foreach (KeyValuePair<string, MxField> field in source.Fields())
                if (field.Key.StartsWith("Rights.", StringComparison.Ordinal))
                    SetValue(field.Key, source.GetFieldValue(field.Key));
        }

        /// <summary>
        /// Takes the other user's details (company, department, address, phones, …), not its name.
        /// </summary>
        public void CloneDetailInfo(User source)
        {
            string[] own = { "Details.FirstName", "Details.LastName", "Details.Initial", "Details.MrMs", "Details.Salutation", "Details.EmailAddress" };
            foreach (KeyValuePair<string, MxField> field in source.Fields())
                if (field.Key.StartsWith("Details.", StringComparison.Ordinal) && !own.Contains(field.Key))
                    SetValue(field.Key, source.GetFieldValue(field.Key));
        }
    }

    #endregion

    public partial class UserAccess
    {
        internal const string CaseMonitoringInfo = "CaseMonitoringUsers";

        /// <summary>
        /// Every user.
        /// </summary>
        public UserList ReadList()
        {
            return ReadList(null);
        }

        /// <summary>
        /// Stores a new user; its user ID must be new to the address book. Its password is VALRARIA
        /// until ChangePassword sets another.
        /// </summary>
        public void Insert(User user)
        {
            UsersRules.CheckAllowed(Session, r => r.UserInsert.Value, "add users");
            string userId = (user.UserId.Value ?? "").Trim().ToUpperInvariant();
            if (userId.Length == 0)
                throw new MxException("The user ID is required.", "A user needs a user ID.");
            if (AddressBookMaster.FindUser(Store, userId) != null)
                throw new MxDupKeyInsertException("A user with that user ID exists.", "The user ID '" + userId + "' is taken.");
            user.UserId.Value = userId;
            InsertObject(user);
            AddressBookMaster.SetPassword(Store, user, "VALRARIA");
        }

        /// <summary>
        /// Sets a user's password. The old password must be the user's own, unless an administrator
        /// (or one who may change other users) resets another user's password with bAdminReset.
        /// The login string stays valid.
        /// </summary>
        public void ChangePassword(User user, string sOldPassword, string sNewPassword, ref string sLoginString, bool bAdminReset)
        {
            User stored = UsersRules.ReadUser(Store, user.Key);
            bool reset = bAdminReset && stored.Key != Session.UserKey && (Session.IsAdministrator() || Session.ReadUser().Rights.UserModify.Value);
            if (!reset)
            {
                if (stored.Key != Session.UserKey)
                    UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change other users' passwords");
                string hasLogin = AddressBookMaster.CheckLogin(Store, stored.UserId.Value, sOldPassword ?? "");
                if (hasLogin == null && UserHasLogin(stored.UserId.Value))
                    throw new MxChangePasswordOldPasswordCorrectException("The old password is not correct.", "The password given for '" + stored.UserId.Value + "' does not match.");
            }
            AddressBookMaster.SetPassword(Store, stored, sNewPassword ?? "");
        }

        private bool UserHasLogin(string userId)
        {
            using (Mono.Data.Sqlite.SqliteConnection connection = Store.Open())
                return MxStore.Scalar(connection, "SELECT COUNT(*) FROM MxLogins WHERE UserId = @p0", userId) is long n && n > 0;
        }

        /// <summary>
        /// The users who monitor support cases.
        /// </summary>
        public UserList ReadCaseMonitoringUserList()
        {
            UserList list = new UserList();
            foreach (string key in (Store.GetInfo(CaseMonitoringInfo) ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                User user = Store.Read<User>(key);
                if (user != null)
                    list.Add(user);
            }
            return list;
        }

        /// <summary>
        /// Makes the given users the ones who monitor support cases.
        /// </summary>
        public void UpdateCaseMonitoringUserList(UserList users)
        {
            UsersRules.CheckAllowed(Session, r => r.UserModify.Value, "change case monitoring");
            foreach (User user in users)
                UsersRules.ReadUser(Store, user.Key);
            Store.SetInfo(CaseMonitoringInfo, string.Join(",", users.Select(u => u.Key)));
        }
    }

    public partial class ColumnSetupAccess
    {
        /// <summary>
        /// The users as a table (the user list view): Key, DATA0001 user ID, DATA0002 display name,
        /// DATA0003 first name, DATA0004 last name, DATA0005 department, DATA0006 division,
        /// DATA0007 position, DATA0008 e-mail, DATA0009 phone, each DATAnnnn with its SORTnnnn; the
        /// key is the primary key. sSearchString (an evaluator search string) picks users,
        /// iMaxRecords (0: all) limits them, sSortField names a DATAnnnn to sort by.
        /// </summary>
        public DataTable ReadUserView(string sSearchString, string sSortField, int iMaxRecords, string sSortDirection)
        {
            DataTable table = new DataTable("UserView");
            table.Columns.Add("Key", typeof(string));
            for (int i = 1; i <= 9; i++)
            {
                table.Columns.Add("DATA" + i.ToString("0000"), typeof(string));
                table.Columns.Add("SORT" + i.ToString("0000"), typeof(string));
            }
            table.PrimaryKey = new[] { table.Columns["Key"] };
            UserAccess users = new UserAccess(Session);
            foreach (User user in users.ReadList(string.IsNullOrEmpty(sSearchString) ? null : sSearchString))
            {
                string[] values =
                {
                    user.UserId.Value, UsersRules.FriendlyName(user), user.Details.FirstName.Value, user.Details.LastName.Value,
                    user.Details.Department.Value, user.Details.Division.Value, user.Details.Position.Value,
                    user.Details.EmailAddress.Value, user.Details.Phone1.Value,
                };
                DataRow row = table.NewRow();
                row["Key"] = user.Key;
                for (int i = 0; i < values.Length; i++)
                {
                    string name = (i + 1).ToString("0000");
                    row["DATA" + name] = values[i] ?? "";
                    row["SORT" + name] = (values[i] ?? "").ToUpperInvariant();
                }
                table.Rows.Add(row);
            }
            if (!string.IsNullOrEmpty(sSortField) && table.Columns.Contains(sSortField))
            {
                DataView view = new DataView(table) { Sort = sSortField + (string.Equals(sSortDirection, "DESC", StringComparison.OrdinalIgnoreCase) ? " DESC" : " ASC") };
                table = view.ToTable();
                table.PrimaryKey = new[] { table.Columns["Key"] };
            }
            while (iMaxRecords > 0 && table.Rows.Count > iMaxRecords)
                table.Rows.RemoveAt(table.Rows.Count - 1);
            return table;
        }
    }

    public partial class OptionAccess
    {
        private User selectedUser;

        /// <summary>
        /// The user (being edited by an administrator) whose calendar and hotlist access the
        /// option lists of user fields are read for; the lists leave that user out.
        /// </summary>
        public void SetSelectedUserInAdmin(User user)
        {
            selectedUser = user;
        }

        private static readonly string[] CalendarAccessFields = { "UserModify", "UserBusy", "HotlistUserModify", "HotlistUserBusy" };

        /// <summary>
        /// The choices of a user's calendar and hotlist access fields (who may change or see the
        /// user's calendar or hotlist): none ("#"), all users ("*"), then each user but the one the
        /// fields are of (the user selected in the administrator, else the logged-in one); null
        /// for any other field.
        /// </summary>
        internal OptionList CalendarAccessOptions(MxField field)
        {
            string name = field.FieldName ?? "";
            if (!(field is MxString) || !CalendarAccessFields.Any(f => name == f || name == "Calendar." + f))
                return null;
            string owner = selectedUser != null ? selectedUser.Key : Session.UserKey;
            OptionList list = new OptionList();
            list.Add(new Option(0, "None", "#"));
            list.Add(new Option(0, "All users", "*"));
            foreach (OptionListUser user in GetSortedUserList().Cast<OptionListUser>())
                if (user.sUserKey != owner)
                    list.Add(new Option(0, user.sDisplayName, user.sUserKey));
            return list;
        }

        /// <summary>
        /// The options to search a field by: its options, inactive ones too.
        /// </summary>
        public OptionList ReadSearchList(MxField field)
        {
            OptionList list = ReadList(field);
            if (selectedUser != null)
                list.RemoveAll(o => o.FieldValue == selectedUser.Key);
            return list;
        }
    }

    public partial class ResourceAccess
    {
        /// <summary>
        /// The resources (not the locations), by name.
        /// </summary>
        public ResourceList GetRecourseList()
        {
            ResourceList list = new ResourceList();
            list.AddRange(Store.ReadAll<Resource>().Where(r => r.Type == ResourceType.Resources).OrderBy(r => r.Name.Value, StringComparer.OrdinalIgnoreCase));
            return list;
        }
    }

    public partial class AbEntryAccess
    {
        /// <summary>
        /// The key-field lists the logged-in user may choose for entries, as options whose field
        /// value is the list's key.
        /// </summary>
        public OptionList ReadKeyFieldListList(AbEntry entry)
        {
            return SalesRules.KeyFieldListOptions(Session, entry);
        }
    }

    public partial class TeamAccess
    {
        /// <summary>
        /// Makes the user a member of the team, as a member with the standing a new member has.
        /// </summary>
        public void AddTeamMember(string teamKey, User user)
        {
            TeamMember member = new TeamMember(teamKey, user.Key);
            AddTeamMember(teamKey, user.Key, UsersRules.FriendlyName(user), member.MemberRole, member.MemberRight);
        }
    }

    public partial class OpportunityAccess
    {
        public OptionList ReadKeyFieldListList(Opportunity opportunity)
        {
            return SalesRules.KeyFieldListOptions(Session, opportunity);
        }

        /// <summary>
        /// Stores a completion reason, new (no key) or changed; its name must be new among the
        /// reasons of its status.
        /// </summary>
        public void UpdateOpportunityCompletionReason(OpportunityCompletionReason reason)
        {
            Session.RequireRight(r => r.AllowModifySystemTables, "change system tables");
            string name = (reason.Name.Value ?? "").Trim();
            if (name.Length == 0)
                throw new MxException("The reason needs a name.", "The name is empty.");
            if (Store.ReadAll<OpportunityCompletionReason>().Any(r => r.Key != reason.Key && r.StatusId.Value == reason.StatusId.Value
                && string.Equals((r.Name.Value ?? "").Trim(), name, StringComparison.OrdinalIgnoreCase)))
                throw new MxException("A reason of that name exists.", "'" + name + "' is taken.");
            reason.Name.Value = name;
            if (string.IsNullOrEmpty(reason.Key))
                InsertObject(reason);
            else
                UpdateObject(reason);
        }
    }

    public partial class CSCaseAccess
    {
        public OptionList ReadKeyFieldListList(CSCase csCase)
        {
            return SalesRules.KeyFieldListOptions(Session, csCase);
        }
    }

    public partial class UdfAccess : IDisposable
    {
        internal const string SystemSetupInfo = "SystemUdfSetup.";

        public void Dispose()
        {
        }

        /// <summary>
        /// Makes a new, blank setup for the kind of record: its texts empty, not unset.
        /// </summary>
        internal static void ForKind(UdfSetup setup, UdfSetupFor kind)
        {
            SetFor(setup, kind);
            setup.BlankUnsetTexts();
            setup.BlankUnsetDates();
        }

        /// <summary>
        /// The path of the folders a setup sits in ("\Folder\Sub"; "\" at the top); with getParent,
        /// of the folder itself too. isAnyParentInactive tells whether one of them is inactive.
        /// </summary>
        public string ReadUdfSetupParentFolderPath(UdfSetup setup, bool getParent, ref bool isAnyParentInactive)
        {
            List<string> names = new List<string>();
            if (getParent && setup is UdfSetupFolder)
            {
                names.Add(setup.Name.Value);
                isAnyParentInactive |= setup.Inactive.Value;
            }
            string parent = setup.ParentFolder.Value;
            HashSet<string> seen = new HashSet<string>();
            while (!string.IsNullOrEmpty(parent) && seen.Add(parent))
            {
                UdfSetup folder = Store.Read<UdfSetup>(parent);
                if (folder == null)
                    break;
                names.Insert(0, folder.Name.Value);
                isAnyParentInactive |= folder.Inactive.Value;
                parent = folder.ParentFolder.Value;
            }
            return "\\" + string.Join("\\", names);
        }

        public string ReadUdfSetupParentFolderPath(UdfSetup setup, bool getParent)
        {
            bool isAnyParentInactive = false;
            return ReadUdfSetupParentFolderPath(setup, getParent, ref isAnyParentInactive);
        }

        #region System tables: the fixed table fields of the program, whose items are edited in the preferences

        public UdfSetupTable ReadAbEntryCategoryUdfSetup() { return SystemTable("AbEntryCategory"); }
        public UdfSetupTable ReadAbEntryNoteCategoryUdfSetup() { return SystemTable("AbEntryNoteCategory"); }
        public UdfSetupTable ReadAbEntryDocumentCategoryUdfSetup() { return SystemTable("AbEntryDocumentCategory"); }
        public UdfSetupTable ReadAbEntryDoNotSolicitByUdfSetup() { return SystemTable(DoNotSolicitBy); }
        public UdfSetupTable ReadAbEntryMaxExchangeDistributionUdfSetup() { return SystemTable("AbEntryMaxExchangeDistribution"); }
        public UdfSetupTable ReadCampaignNoteCategoryUdfSetup() { return SystemTable("CampaignNoteCategory"); }
        public UdfSetupTable ReadCampaignDocumentCategoryUdfSetup() { return SystemTable("CampaignDocumentCategory"); }
        public UdfSetupTable ReadCompanyLibraryDocumentCategoryUdfSetup() { return SystemTable("CompanyLibraryDocumentCategory"); }
        public UdfSetupTable ReadOpportunityConfidenceRatingUdfSetup() { return SystemTable("OpportunityConfidenceRating"); }
        public UdfSetupTable ReadOpportunityNoteCategoryUdfSetup() { return SystemTable("OpportunityNoteCategory"); }
        public UdfSetupTable ReadOpportunityDocumentCategoryUdfSetup() { return SystemTable("OpportunityDocumentCategory"); }
        public UdfSetupTable ReadCSCaseCategoryUdfSetup() { return SystemTable("CSCaseCategory"); }
        public UdfSetupTable ReadCSCaseProductUdfSetup() { return SystemTable("CSCaseProduct"); }
        public UdfSetupTable ReadCSCaseNoteCategoryUdfSetup() { return SystemTable("CSCaseNoteCategory"); }
        public UdfSetupTable ReadCSCaseDocumentCategoryUdfSetup() { return SystemTable("CSCaseDocumentCategory"); }
        public UdfSetupTable ReadCSCaseBillingTypeUdfSetup() { return SystemTable("CSCaseBillingType"); }
        public UdfSetupTable ReadCSCaseSubjectUdfSetup() { return SystemTable("CSCaseSubject"); }
        public UdfSetupTable ReadCSCaseOriginUdfSetup() { return SystemTable("CSCaseOrigin"); }
        public UdfSetupTable ReadCSCaseQueueUdfSetup() { return SystemTable("CSCaseQueue"); }
        public UdfSetupTable ReadCSCaseReasonUdfSetup() { return SystemTable("CSCaseReason"); }
        public UdfSetupTable ReadCSCaseStatusUdfSetup() { return SystemTable("CSCaseStatus"); }
        public UdfSetupTable ReadCSCaseTypeUdfSetup() { return SystemTable("CSCaseType"); }

        /// <summary>
        /// The system table of that name with its items. It is for no kind of record, so no list
        /// of user-defined fields shows it; the first read stores it, empty.
        /// </summary>
        private UdfSetupTable SystemTable(string name)
        {
            string key = Store.GetInfo(SystemSetupInfo + name);
            UdfSetupTable table = string.IsNullOrEmpty(key) ? null : Store.Read<UdfSetup>(key) as UdfSetupTable;
            if (table == null)
            {
                table = new UdfSetupTable();
                table.Name.Value = name;
                table.ForAbEntry = EntrySystemFields.Contains(name);
                table.Owner.Value = Session.UserKey;
                Store.Insert(table);
                Store.SetInfo(SystemSetupInfo + name, table.Key);
            }
            table.Items.Clear();
            table.Items.AddRange(ItemsOf(table.Key));
            return table;
        }

        #endregion
    }

    /// <summary>
    /// Describes an object's public fields as properties as well, so that data binding (a list's
    /// DataTextField, Eval) reads them.
    /// </summary>
    public sealed class FieldsDescriptionProvider : TypeDescriptionProvider
    {
        public FieldsDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new FieldsDescriptor(base.GetTypeDescriptor(objectType, instance), objectType);
        }

        private sealed class FieldsDescriptor : CustomTypeDescriptor
        {
            private readonly Type type;

            public FieldsDescriptor(ICustomTypeDescriptor parent, Type type) : base(parent)
            {
                this.type = type;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                List<PropertyDescriptor> all = base.GetProperties(attributes).Cast<PropertyDescriptor>().ToList();
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                    if (all.All(p => p.Name != field.Name))
                        all.Add(new FieldDescriptor(field));
                return new PropertyDescriptorCollection(all.ToArray(), true);
            }
        }

        private sealed class FieldDescriptor : PropertyDescriptor
        {
            private readonly System.Reflection.FieldInfo info;

            public FieldDescriptor(System.Reflection.FieldInfo field) : base(field.Name, null)
            {
                this.info = field;
            }

            public override Type ComponentType { get { return info.DeclaringType; } }
            public override bool IsReadOnly { get { return false; } }
            public override Type PropertyType { get { return info.FieldType; } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return info.GetValue(component); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { info.SetValue(component, value); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
