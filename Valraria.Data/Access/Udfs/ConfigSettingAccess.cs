using System;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public ConfigSettingAccess CreateConfigSettingAccess(string loginString)
        {
            return new ConfigSettingAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Configuration settings: records named by ApplicationCode, TaskCode, KeyCode, SubKeyCode and
    /// KeyName that hold an IntegerValue and a StringValue. A user's own settings have the user's
    /// key as KeyCode (application "Valraria", task "User"); My Work Day's are among them.
    /// </summary>
    public partial class ConfigSettingAccess : MxAccess
    {
        internal const string UserApplication = "Valraria";
        internal const string UserTask = "User";
        internal const string PartnerNotificationInfo = "PartnerNotificationOn";
        internal const string MyWorkDayCaptionInfo = "MyWorkDayCaption";
        internal const string DefaultMyWorkDayCaption = "My Work Day";
        private const string ShowDashboards = "MyWorkDay.ShowDashboards";
        private const string ShowAnnouncements = "MyWorkDay.ShowAnnouncements";
        private const string ShowTasksAndAppointments = "MyWorkDay.ShowTasksAndAppointments";
        private const string ForceStartup = "MyWorkDay.ForceStartup";

        internal ConfigSettingAccess(MxSession session) : base(session) { }

        /// <summary>
        /// The settings that the search string matches (over ApplicationCode, KeyCode, KeyName, …),
        /// at most iMaxRecords of them when that is above 0.
        /// </summary>
        public ConfigSettingList ReadList(string sSearchString, int iMaxRecords)
        {
            ConfigSettingList list = new ConfigSettingList();
            list.AddRange(ReadObjects<ConfigSetting>(sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// Stores a new setting; no other setting may have the same names. It gets its RecordId.
        /// </summary>
        public void Insert(ConfigSetting setting)
        {
            CheckSetting(setting, null);
            InsertObject(setting);
            setting.RecordId.Value = UdfAccess.CodeOf(setting.Key);
            Store.Update(setting);
        }

        /// <summary>
        /// Saves a stored setting; it keeps its RecordId and creation date.
        /// </summary>
        public void Update(ConfigSetting setting)
        {
            ConfigSetting stored = ReadObject<ConfigSetting>(setting.Key);
            CheckSetting(setting, setting.Key);
            setting.RecordId.Value = stored.RecordId.Value;
            setting.CreationDate.Value = stored.CreationDate.Value;
            UpdateObject(setting);
        }

        public void Delete(string sKey)
        {
            DeleteObject<ConfigSetting>(sKey);
        }

        /// <summary>
        /// Whether partners are notified (an address-book setting; off unless set).
        /// </summary>
        public bool GetPartnerNotificationOnBool()
        {
            return Store.GetInfo(PartnerNotificationInfo) == "1";
        }

        /// <summary>
        /// The caption of My Work Day: the address book's own, or the default.
        /// </summary>
        public string GetMyWorkDayCaption()
        {
            string caption = Store.GetInfo(MyWorkDayCaptionInfo);
            return string.IsNullOrEmpty(caption) ? DefaultMyWorkDayCaption : caption;
        }

        public bool GetMyWorkDayShowDashboards(string sUserKey)
        {
            return GetFlag(sUserKey, ShowDashboards, true);
        }

        public void SetMyWorkDayShowDashboards(string sUserKey, bool bOption)
        {
            SetFlag(sUserKey, ShowDashboards, bOption);
        }

        public bool GetMyWorkDayShowAnnouncements(string sUserKey)
        {
            return GetFlag(sUserKey, ShowAnnouncements, true);
        }

        public void SetMyWorkDayShowAnnouncements(string sUserKey, bool bOption)
        {
            SetFlag(sUserKey, ShowAnnouncements, bOption);
        }

        public bool GetMyWorkDayShowTasksAndAppointments(string sUserKey)
        {
            return GetFlag(sUserKey, ShowTasksAndAppointments, true);
        }

        public void SetMyWorkDayShowTasksAndAppointments(string sUserKey, bool bOption)
        {
            SetFlag(sUserKey, ShowTasksAndAppointments, bOption);
        }

        public bool GetMyWorkDayForceStartup(string sUserKey)
        {
            return GetFlag(sUserKey, ForceStartup, false);
        }

        public void SetMyWorkDayForceStartup(string sUserKey, bool bOption)
        {
            SetFlag(sUserKey, ForceStartup, bOption);
        }

        private bool GetFlag(string userKey, string name, bool otherwise)
        {
            ConfigSetting setting = FindUserSetting(Store, UserKeyOf(userKey), name);
            return setting == null ? otherwise : setting.IntegerValue.Value != 0;
        }

        /// <summary>
        /// A user's own setting may be set by the user, another user's only by an administrator.
        /// </summary>
        private void SetFlag(string userKey, string name, bool value)
        {
            string user = UserKeyOf(userKey);
            if (user != Session.UserKey && !UdfAccess.HasRight(this, r => r.Administrator))
                throw new MxException("You are not allowed to change the settings of another user.", "User '" + Session.UserId + "' is no administrator.");
            SaveUserSetting(this, user, name, value ? 1 : 0, null);
        }

        /// <summary>
        /// The key of a user (empty: the logged-in one); MxException when no user has it.
        /// </summary>
        private string UserKeyOf(string userKey)
        {
            string key = string.IsNullOrEmpty(userKey) ? Session.UserKey : userKey;
            if (Store.Read<User>(key) == null)
                throw new MxException("The user was not found.", "No user has the key '" + key + "'.");
            return key;
        }

        internal static ConfigSetting FindUserSetting(MxStore store, string userKey, string name)
        {
            return store.ReadAll<ConfigSetting>().FirstOrDefault(s => s.ApplicationCode.Value == UserApplication
                && s.TaskCode.Value == UserTask && s.KeyCode.Value == userKey && s.KeyName.Value == name);
        }

        internal static void SaveUserSetting(MxAccess access, string userKey, string name, int integerValue, string stringValue)
        {
            ConfigSetting setting = FindUserSetting(access.Store, userKey, name);
            bool isNew = setting == null;
            if (isNew)
            {
                setting = new ConfigSetting();
                setting.ApplicationCode.Value = UserApplication;
                setting.TaskCode.Value = UserTask;
                setting.KeyCode.Value = userKey;
                setting.KeyName.Value = name;
            }
            setting.IntegerValue.Value = integerValue;
            setting.StringValue.Value = stringValue;
            if (isNew)
            {
                access.InsertObject(setting);
                setting.RecordId.Value = UdfAccess.CodeOf(setting.Key);
                access.Store.Update(setting);
            }
            else
                access.UpdateObject(setting);
        }

        private void CheckSetting(ConfigSetting setting, string ignoreKey)
        {
            // A text left unset is stored empty, as its readers compare it.
            setting.BlankUnsetTexts();
            if (string.IsNullOrWhiteSpace(setting.KeyName.Value) && string.IsNullOrWhiteSpace(setting.KeyCode.Value))
                throw new MxException("A setting needs a key code or key name.", "KeyCode or KeyName must not be empty.");
            bool taken = Store.ReadAll<ConfigSetting>().Any(s => s.Key != ignoreKey
                && Same(s.ApplicationCode.Value, setting.ApplicationCode.Value) && Same(s.TaskCode.Value, setting.TaskCode.Value)
                && Same(s.KeyCode.Value, setting.KeyCode.Value) && Same(s.SubKeyCode.Value, setting.SubKeyCode.Value)
                && Same(s.KeyName.Value, setting.KeyName.Value));
            if (taken)
                throw new MxException("A setting of those names exists.", setting.ApplicationCode.Value + "/" + setting.TaskCode.Value + "/" + setting.KeyCode.Value + "/" + setting.SubKeyCode.Value + "/" + setting.KeyName.Value);
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }
    }
}
