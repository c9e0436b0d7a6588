// The desktop data-access library (MaAccess) that the dashboard generator was written against:
// only the members the generator calls, reading the address book through Valraria.Data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valraria.Data;

namespace MaAccessLib
{
    public interface MaHost
    {
        bool CheckForLoginAccess(ushort wFlags, string sServer, string sUserId, string sPassword, string sDB,
                                 out uint wDBStatus, out object oDbVersion, out object oError, ref object oDSN);
        void Init(string sAppName, string sDSN, int nMode, string sUserId, string sPassword);
        bool DBLoginCheck(string sDSN, string sUserId, string sPassword, out object oLogin);
        object CreateObject(string sClassName, string sLoginString);
    }

    /// <summary>
    /// The host: checks a user of a database, logs it in and makes the data objects for a login.
    /// A database is named in a data source name as DSN=MAS_&lt;database&gt;.
    /// </summary>
    public class MaHostClass : MaHost
    {
        private const string DsnPrefix = "MAS_";
        private const uint DbExists = 0x2, ValidUserOrAdmin = 0x4, AdminPriv = 0x1;

        /// <summary>
        /// Whether sUserId with sPassword is a user of the database sDB; oDSN gets the data
        /// source of the database, oError the reason when not.
        /// </summary>
        public bool CheckForLoginAccess(ushort wFlags, string sServer, string sUserId, string sPassword, string sDB,
                                        out uint wDBStatus, out object oDbVersion, out object oError, ref object oDSN)
        {
            wDBStatus = 0;
            oDbVersion = new GlobalAccess().GetModuleVersionString("Valraria.Data");
            oError = "";
            try
            {
                bool isAdmin = false;
                wDBStatus = DbExists;
                if (!AddressBookMaster.ValidateCredential(sDB, sServer, sUserId, sPassword, ref isAdmin))
                {
                    oError = "The user ID or password is not correct.";
                    return false;
                }
                wDBStatus |= ValidUserOrAdmin | (isAdmin ? AdminPriv : 0);
                oDSN = "DSN=" + DsnPrefix + sDB + ";";
                return true;
            }
            catch (MxException e)
            {
                oError = e.ErrorMessage;
                return false;
            }
        }

        /// <summary>
        /// Nothing to set up: each later call names its database or login itself.
        /// </summary>
        public void Init(string sAppName, string sDSN, int nMode, string sUserId, string sPassword)
        {
        }

        /// <summary>
        /// Logs the user in to the database that the data source names; oLogin gets the login
        /// string, or the reason when it fails.
        /// </summary>
        public bool DBLoginCheck(string sDSN, string sUserId, string sPassword, out object oLogin)
        {
            try
            {
                oLogin = new AddressBookMaster().LoginValrariaDSN(DatabaseOf(sDSN), sUserId, sPassword);
                return true;
            }
            catch (MxException e)
            {
                oLogin = e.ErrorMessage;
                return false;
            }
        }

        /// <summary>
        /// A data object (Library, GroupMembers, Config) working under the login; null for others.
        /// </summary>
        public object CreateObject(string sClassName, string sLoginString)
        {
            AddressBookMaster master = new AddressBookMaster();
            switch (sClassName)
            {
                case "Library": return new Library(master.CreateDocumentAccess(sLoginString));
                case "GroupMembers": return new GroupMembers(master.CreateGroupAccess(sLoginString), master.CreateUserAccess(sLoginString));
                case "Config": return new Config(master.CreateConfigSettingAccess(sLoginString));
                default: return null;
            }
        }

        private static string DatabaseOf(string sDSN)
        {
            foreach (string part in (sDSN ?? "").Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("DSN", StringComparison.OrdinalIgnoreCase))
                {
                    string name = pair[1].Trim();
                    return name.StartsWith(DsnPrefix, StringComparison.OrdinalIgnoreCase) ? name.Substring(DsnPrefix.Length) : name;
                }
            }
            throw new MxException("The data source is not valid.", "'" + sDSN + "' names no DSN.");
        }
    }

    /// <summary>
    /// A record set: setting a field before Select adds a condition (between SubFilterStart and
    /// SubFilterEnd the conditions make one group, joined by OR unless bAnd, negated when bNot);
    /// after Select the fields read the current record and GetNext moves on.
    /// </summary>
    public abstract class MaRecordSet<T>
    {
        private readonly List<Func<T, bool>> m_conditions = new List<Func<T, bool>>();
        private List<Func<T, bool>> m_group;
        private bool m_bGroupNot, m_bGroupAnd;
        private List<T> m_records = new List<T>();
        private int m_nCurrent = -1;

        protected T Current
        {
            get { return m_nCurrent >= 0 && m_nCurrent < m_records.Count ? m_records[m_nCurrent] : default(T); }
        }

        protected bool HasCurrent
        {
            get { return m_nCurrent >= 0 && m_nCurrent < m_records.Count; }
        }

        protected void AddCondition(Func<T, bool> condition)
        {
            (m_group ?? m_conditions).Add(condition);
        }

        public void Clear()
        {
            m_conditions.Clear();
            m_group = null;
            m_records = new List<T>();
            m_nCurrent = -1;
        }

        public void SubFilterStart(bool bNot, bool bAnd)
        {
            m_group = new List<Func<T, bool>>();
            m_bGroupNot = bNot;
            m_bGroupAnd = bAnd;
        }

        public void SubFilterEnd()
        {
            List<Func<T, bool>> group = m_group;
            bool bNot = m_bGroupNot, bAnd = m_bGroupAnd;
            m_group = null;
            if (group != null && group.Count > 0)
                m_conditions.Add(r => (bAnd ? group.All(c => c(r)) : group.Any(c => c(r))) != bNot);
        }

        /// <summary>
        /// Reads the records that meet the conditions; true when there is a first one.
        /// </summary>
        public bool Select(int nOptions)
        {
            m_records = ReadAll().Where(r => m_conditions.All(c => c(r))).ToList();
            m_nCurrent = 0;
            return HasCurrent;
        }

        public bool GetNext()
        {
            if (m_nCurrent < m_records.Count)
                m_nCurrent++;
            return HasCurrent;
        }

        protected abstract IEnumerable<T> ReadAll();
    }

    /// <summary>
    /// The library's items of one type (Item_Type): the address book's templates of that type.
    /// Data is the template's text as UTF-8 bytes.
    /// </summary>
    public class Library : MaRecordSet<TemplateDocument>
    {
        private readonly DocumentAccess m_access;
        private int m_nItemType;

        internal Library(DocumentAccess access)
        {
            m_access = access;
        }

        public int Item_Type
        {
            get { return HasCurrent ? int.Parse(Current.TemplateType.Value) : m_nItemType; }
            set { m_nItemType = value; }
        }

        public string Item_Id
        {
            get { return HasCurrent ? Current.Key : ""; }
        }

        public string Name
        {
            get { return HasCurrent ? Current.Description.Value : ""; }
        }

        public string Owner_Id
        {
            get { return HasCurrent ? Current.Owner.Value ?? "" : ""; }
            set { string owner = value; AddCondition(t => string.Equals(t.Owner.Value, owner, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Private
        {
            get { return HasCurrent ? Current.Private.Value : 0; }
            set { int flag = value; AddCondition(t => t.Private.Value == flag); }
        }

        public object Data
        {
            get { return HasCurrent ? Encoding.UTF8.GetBytes(Current.TemplateText.Value ?? Current.Text ?? "") : null; }
        }

        public void GetDescription(int nField, out object oDescription)
        {
            oDescription = HasCurrent ? Current.LongDescription.Value ?? "" : "";
        }

        protected override IEnumerable<TemplateDocument> ReadAll()
        {
            return m_access.ReadTemplateDocumentList(m_nItemType.ToString(System.Globalization.CultureInfo.InvariantCulture), 0);
        }
    }

    /// <summary>
    /// Memberships of users in groups: Group_Id is the group's Id, User_Id the user's.
    /// </summary>
    public class GroupMembers : MaRecordSet<KeyValuePair<string, string>>
    {
        private readonly GroupAccess m_groups;
        private readonly UserAccess m_users;

        internal GroupMembers(GroupAccess groups, UserAccess users)
        {
            m_groups = groups;
            m_users = users;
        }

        public string Group_Id
        {
            get { return HasCurrent ? Current.Key : ""; }
            set { string id = value; AddCondition(m => string.Equals(m.Key, id, StringComparison.OrdinalIgnoreCase)); }
        }

        public string User_Id
        {
            get { return HasCurrent ? Current.Value : ""; }
            set { string id = value; AddCondition(m => string.Equals(m.Value, id, StringComparison.OrdinalIgnoreCase)); }
        }

        protected override IEnumerable<KeyValuePair<string, string>> ReadAll()
        {
            foreach (Group group in m_groups.GetSystemGroupList())
                foreach (GroupMember member in m_groups.GetGroupMemberList(group.Key))
                    yield return new KeyValuePair<string, string>(group.Id.Value, m_users.GetUser(member.User).UserId.Value);
        }
    }

    /// <summary>
    /// A user's settings: group, user, section and key name a setting of the address book
    /// (ApplicationCode, KeyCode, TaskCode, KeyName) that holds the value as its StringValue.
    /// </summary>
    public class Config
    {
        private readonly ConfigSettingAccess m_access;

        internal Config(ConfigSettingAccess access)
        {
            m_access = access;
        }

        public void GetConfigValueStr(string sGroup, string sUserId, string sSection, string sKey, out string sValue)
        {
            ConfigSetting setting = Find(sGroup, sUserId, sSection, sKey);
            sValue = setting == null ? null : setting.StringValue.Value;
        }

        public void SetConfigValueStr(string sGroup, string sUserId, string sSection, string sKey, string sValue)
        {
            ConfigSetting setting = Find(sGroup, sUserId, sSection, sKey);
            if (setting == null)
            {
                setting = new ConfigSetting();
                setting.ApplicationCode.Value = sGroup;
                setting.KeyCode.Value = sUserId;
                setting.TaskCode.Value = sSection;
                setting.KeyName.Value = sKey;
                setting.StringValue.Value = sValue;
                m_access.Insert(setting);
            }
            else
            {
                setting.StringValue.Value = sValue;
                m_access.Update(setting);
            }
        }

        private ConfigSetting Find(string sGroup, string sUserId, string sSection, string sKey)
        {
            string search = MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", sGroup), MxSearchString.MakeEQ("KeyCode", sUserId),
                MxSearchString.MakeEQ("TaskCode", sSection), MxSearchString.MakeEQ("KeyName", sKey));
            ConfigSettingList list = m_access.ReadList(search, 1);
            return list.Count > 0 ? list[0] : null;
        }
    }
}
