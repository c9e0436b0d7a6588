using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

// What the Employee portal's pages call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class MxKey
    {
        private readonly string key;

        /// <summary>
        /// The key of a stored record.
        /// </summary>
        public MxKey(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Whether the key is of a stored record of that kind (the name of a library type:
        /// "Company", "Opportunity", "CSCase", …; "AbEntry" for an entry that is no company, contact
        /// or individual, as the callers ask for those after it).
        /// </summary>
        public bool IsForObject(string typeName)
        {
            Type wanted = typeof(MxAbObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName && typeof(MxAbObject).IsAssignableFrom(t));
            if (wanted == null || string.IsNullOrEmpty(key))
                return false;
            Func<Type, bool> fits = type => wanted == typeof(AbEntry) ? type == wanted : wanted.IsAssignableFrom(type);
            Type newKind = NewKindOf(key);
            if (newKind != null)
                return fits(newKind);
            foreach (MxStore store in MxStore.All().Where(s => s.HasSchema()))
            {
                string stored;
                using (SqliteConnection connection = store.Open())
                    stored = MxStore.Scalar(connection, "SELECT ObjType FROM MxObjects WHERE ObjKey = @p0", key) as string;
                if (stored != null)
                {
                    Type type = wanted.Assembly.GetTypes().FirstOrDefault(t => t.Name == stored);
                    return type != null && fits(type);
                }
            }
            return false;
        }
    }

    public partial class MxKey
    {
        private const string NewKeyPrefix = "NEW-";

        /// <summary>
        /// The key a new record of that type has until it is stored: it tells the record's kind
        /// and names no stored record.
        /// </summary>
        internal static string NewKeyOf(Type type)
        {
            return NewKeyPrefix + type.Name;
        }

        /// <summary>
        /// The type of record a new record's key tells; null for any other key.
        /// </summary>
        internal static Type NewKindOf(string key)
        {
            if (key == null || !key.StartsWith(NewKeyPrefix, StringComparison.Ordinal))
                return null;
            string name = key.Substring(NewKeyPrefix.Length);
            return typeof(MxAbObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(MxAbObject).IsAssignableFrom(t));
        }
    }

    public partial class Option
    {
        public Option(int optionListId, string displayValue, string fieldValue, string alternateSortValue)
        {
            OptionListId = optionListId;
            DisplayValue = displayValue;
            FieldValue = fieldValue;
            AlternateSortValue = alternateSortValue;
        }
    }

    public partial class User
    {
        /// <summary>
        /// Makes the user stand for the stored record of that kind and ID (the first address book
        /// that has one); when there is none, the key is a new record's of that kind.
        /// </summary>
        public void ComposeKey(string typeName, string id)
        {
            Type kind = typeof(MxAbObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName && typeof(User).IsAssignableFrom(t));
            Key = kind == null ? null : MxKey.NewKeyOf(kind);
            foreach (MxStore store in MxStore.All().Where(s => s.HasSchema()))
            {
                User stored = store.ReadAll<User>().FirstOrDefault(u => string.Equals(u.UserId.Value, id, StringComparison.OrdinalIgnoreCase));
                if (stored != null && stored.GetType().Name == typeName)
                {
                    Key = stored.Key;
                    return;
                }
            }
        }
    }

    public partial class Column
    {
        /// <summary>
        /// The column's text with its merge fields "{name}" replaced by the entry's values: a
        /// field by stored name, "U.&lt;type id&gt;" by the entry's user-defined field of that
        /// type and "UDF:&lt;key&gt;" by the field of that key (read from the entry's address book); a user's, group's or territory's key by its name, a currency's by its short
        /// name (the currency mask gets its prefix). The result is empty when the entry has none
        /// of the fields.
        /// </summary>
        public void MergeData(MxAbObject entry, object parent, object contact, object extra, Hashtable users, Hashtable currencyInfoHash,
            Hashtable territoryHash, ref string result, ref string currencyMask, string culture)
        {
            result = "";
            if (entry == null || string.IsNullOrEmpty(Text.Value))
                return;
            MxStore store = MxStore.Holding(entry.Key);
            string text = Text.Value;
            bool found = false;
            foreach (string field in MergeFieldsIn(text).Distinct().ToList())
            {
                string value = null;
                bool byKey = field.StartsWith(ColumnSetupAccess.UdfMergeFieldPrefix, StringComparison.Ordinal);
                if (byKey || field.StartsWith("U.", StringComparison.Ordinal))
                {
                    int typeId = 0;
                    if (store != null && (byKey || int.TryParse(field.Substring(2), out typeId)))
                    {
                        UdfAccess udfs = new UdfAccess(MxSession.ForStore(store));
                        UdfDefinition definition = udfs.ReadUdfDefinitionAndUdfList(entry.Key, byKey).Cast<UdfDefinition>()
                            .FirstOrDefault(d => byKey ? d.Key == field.Substring(ColumnSetupAccess.UdfMergeFieldPrefix.Length) : d.TypeId == typeId);
                        MxTable table = definition == null ? null : definition.Field as MxTable;
                        if (definition != null)
                            value = table != null ? string.Join(", ", table.Items.Select(o => o.DisplayValue)) : definition.Field.StoredValue ?? "";
                    }
                }
                else if (entry.Fields().Any(f => string.Equals(f.Key, field, StringComparison.OrdinalIgnoreCase)))
                {
                    value = entry.GetFieldValue(field) ?? "";
                }
                if (value == null)
                    continue;
                found = true;
                if (users != null && value.Length > 0 && users.ContainsKey(value))
                    value = users[value].ToString();
                else if (territoryHash != null && value.Length > 0 && territoryHash.ContainsKey(value))
                    value = territoryHash[value].ToString();
                else if (currencyInfoHash != null && value.Length > 0 && currencyInfoHash.ContainsKey(value))
                {
                    Currency currency = (Currency)currencyInfoHash[value];
                    currencyMask = currency.Prefix.Value;
                    value = currency.ShortName.Value;
                }
                text = text.Replace("{" + field + "}", value);
            }
            if (found)
                result = text;
        }
    }

    public partial class ColumnSetupAccess
    {
        /// <summary>
        /// The name of every user and group, by key.
        /// </summary>
        public Hashtable GetUsersAndGroupsHash()
        {
            Hashtable hash = new Hashtable();
            foreach (User user in Store.ReadAll<User>())
                hash[user.Key] = string.IsNullOrEmpty(user.DisplayName) ? user.UserId.Value : user.DisplayName;
            foreach (Group group in Store.ReadAll<Group>())
                hash[group.Key] = group.Name.Value ?? group.Id.Value;
            return hash;
        }

        /// <summary>
        /// Every currency, by key.
        /// </summary>
        public Hashtable GetCurrencyInfoHash()
        {
            Hashtable hash = new Hashtable();
            foreach (Currency currency in Store.ReadAll<Currency>())
                hash[currency.Key] = currency;
            return hash;
        }

        /// <summary>
        /// The name of every territory, by key.
        /// </summary>
        public Hashtable GetTerritoryHash()
        {
            Hashtable hash = new Hashtable();
            foreach (Territory territory in Store.ReadAll<Territory>())
                hash[territory.Key] = territory.Name.Value;
            return hash;
        }
    }

    public partial class AbEntryAccess
    {
        /// <summary>
        /// The entries of the search; their user-defined fields (those of typeIdList) are read by
        /// the caller through UdfAccess, as the list gives the entries' keys.
        /// </summary>
        public AbEntryList ReadListFull(string sSearchString, ArrayList typeIdList, int iMaxRecords)
        {
            return ReadList(sSearchString, iMaxRecords);
        }
    }

    public partial class OpportunityAccess
    {
        public OpportunityList ReadListFull(string sSearchString, ArrayList typeIdList, int iMaxRecords)
        {
            return ReadList(sSearchString, iMaxRecords);
        }
    }

    public partial class CSCaseAccess
    {
        public CSCaseList ReadListFull(string sSearchString, ArrayList typeIdList, int iMaxRecords)
        {
            return ReadList(sSearchString, iMaxRecords);
        }
    }

    /// <summary>The address book takes Windows identities and none was given.</summary>
    [Serializable]
    public class MxNtAuthenticationException : MxException
    {
        public MxNtAuthenticationException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class AddressBookMaster
    {
        /// <summary>
        /// Logs a user in to the address book this master was made for.
        /// </summary>
        public string Login(string sUserId, string sPassword)
        {
            return Login(currentAddressBookName, sUserId, sPassword, false);
        }

        /// <summary>
        /// Logs the caller's Windows identity in to the address book this master was made for.
        /// </summary>
        public string LoginAuth()
        {
            return LoginAuth(currentAddressBookName, false);
        }
    }

    public partial class ConfigSettingAccess
    {
        public ConfigSettingList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }
    }

    public partial class UserAccess
    {
        /// <summary>
        /// The user's UTC offset (as ReadUtcOffset(userKey) gives it), kept in userOffsetsFromUtc
        /// by user key when that is given, and read from it on later calls.
        /// </summary>
        public double ReadUtcOffset(string userKey, NameValueCollection userOffsetsFromUtc)
        {
            string cached = userOffsetsFromUtc == null ? null : userOffsetsFromUtc[userKey];
            if (cached != null)
                return double.Parse(cached, CultureInfo.InvariantCulture);
            double offset = ReadUtcOffset(userKey);
            if (userOffsetsFromUtc != null)
                userOffsetsFromUtc[userKey] = offset.ToString(CultureInfo.InvariantCulture);
            return offset;
        }

        /// <summary>
        /// The user's alarms that are due: open tasks (Type 0) and appointments (Type 1) of the
        /// user with their alarm set whose alarm time (the lead time, or the end of a snooze) has
        /// come. Columns: Key, Type, Text, ConcerningKeys, IconType, ScheduledTime, FinishTime.
        /// </summary>
        public DataTable ReadAlarms(string userKey, NameValueCollection userOffsetsFromUtc)
        {
            User user = UsersRules.ReadUser(Store, userKey);
            DataTable table = new DataTable("Alarms");
            table.Columns.Add("Key");
            table.Columns.Add("Type", typeof(int));
            table.Columns.Add("Text");
            table.Columns.Add("ConcerningKeys");
            table.Columns.Add("IconType", typeof(int));
            table.Columns.Add("ScheduledTime");
            table.Columns.Add("FinishTime");
            DateTime now = DateTime.Now;
            foreach (Task task in Store.ReadAll<Task>())
            {
                if (task.Owner.Value != user.Key && task.Owner.Value != user.UserId.Value)
                    continue;
                if (task.Alarm.Value != 0 && task.Completed.Value == 0 && Due(task.LeadDateTime, task.SnoozeEndDateTime, now))
                    table.Rows.Add(task.Key, 0, task.Text.Value, task.ParentKey.Value, task.IconType.Value, task.DateTime.Value, task.DateTime.Value);
            }
            foreach (Appointment appointment in Store.ReadAll<Appointment>())
            {
                if (appointment.OwnerId.Value != user.Key && appointment.OwnerId.Value != user.UserId.Value)
                    continue;
                if (appointment.Alarm.Value != 0 && appointment.Completed.Value == 0 && Due(appointment.LeadDateTime, appointment.SnoozeEndDateTime, now))
                    table.Rows.Add(appointment.Key, 1, appointment.Text.Value, appointment.ParentKey.Value, appointment.IconType.Value, appointment.DateTime.Value, appointment.EndDateTime.Value);
            }
            return table;
        }

        private static bool Due(MxDateTime lead, MxDateTime snoozeEnd, DateTime now)
        {
            DateTime at;
            if (!string.IsNullOrEmpty(snoozeEnd.Value) && DateTime.TryParse(snoozeEnd.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out at))
                return at <= now;
            return !string.IsNullOrEmpty(lead.Value) && DateTime.TryParse(lead.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out at) && at <= now;
        }
    }

    public partial class MxField
    {
        /// <summary>
        /// The value as text, as it is stored ("" for none).
        /// </summary>
        public override string ToString()
        {
            return StoredValue ?? "";
        }

        /// <summary>
        /// The value as a reader of the current culture writes it.
        /// </summary>
        public virtual string ToFriendlyString()
        {
            return ToFriendlyString(null);
        }

        /// <summary>
        /// The value as a reader of that culture writes it: a date-time as its short date and,
        /// when it has a time of day, short time; a number in the culture's form; else the text.
        /// </summary>
        public virtual string ToFriendlyString(string sCulture)
        {
            CultureInfo culture = string.IsNullOrEmpty(sCulture) ? CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo(sCulture);
            MxDateTime dateTime = this as MxDateTime;
            if (dateTime != null)
            {
                DateTime value;
                if (!DateTime.TryParse(dateTime.StoredValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                    return "";
                return value.TimeOfDay == TimeSpan.Zero ? value.ToString("d", culture) : value.ToString("d", culture) + " " + value.ToString("t", culture);
            }
            if (this is MxDouble)
                return ((MxDouble)this).Value.ToString(culture);
            if (this is MxInteger)
                return ((MxInteger)this).Value.ToString(culture);
            return ToString();
        }
    }

    public partial class UserAccess
    {
        /// <summary>
        /// The login string of a portal page's session; UnauthorizedAccessException (with the
        /// session's string manager's message) when the session is new or holds none.
        /// </summary>
        public static string CheckLogin(System.Web.UI.Page p)
        {
            object strResMgr = p.Session["StringResourceManager"];
            Func<string, string> text = key =>
            {
                System.Reflection.MethodInfo getString = strResMgr == null ? null : strResMgr.GetType().GetMethod("GetString", new[] { typeof(int), typeof(string) });
                return getString == null ? key : (string)getString.Invoke(strResMgr, new object[] { -1, key });
            };
            if (p.Session.IsNewSession)
                throw new UnauthorizedAccessException(text("MSG_EXP_NEW_SESSION_LOGIN_AGAIN"));
            if (p.Session["loginString"] == null)
                throw new UnauthorizedAccessException(text("MSG_EXP_STRING_NULL_LOGIN_AGAIN"));
            if (p.Session["loginString"].ToString().Length == 0)
                throw new UnauthorizedAccessException(text("MSG_EXP_STRING_EMPTY_LOGIN_AGAIN"));
            return p.Session["loginString"].ToString();
        }
    }

    /// <summary>A column setup's text names a merge field that its records don't have.</summary>
    [Serializable]
    public class MxValidMergeFieldException : MxException
    {
        public MxValidMergeFieldException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class UdfDefinition
    {
        /// <summary>The data types of user-defined fields, as DataType holds them.</summary>
        public enum UdfDataType
        {
            UB_DATA_STRING = dtSTRING,
            UB_DATA_NUMERIC = dtDOUBLE,
            UB_DATA_DATE = dtDATE,
            UB_DATA_TABLE = dtTABLE,
            UDT_NUMERIC = dtDOUBLE,
            UDT_DATE = dtDATE,
            UDT_TABLE = dtTABLE
        }
    }

    public partial class AbEntryAccess
    {
        /// <summary>
        /// Puts the name of the entry each e-mail address (upper case) of the hash belongs to in
        /// its value; addresses of no entry keep theirs.
        /// </summary>
        public void PopulateAbEntryNamesInEmailHash(ref Hashtable hashEmailToEntries)
        {
            if (hashEmailToEntries == null || hashEmailToEntries.Count == 0)
                return;
            foreach (AbEntry entry in ReadList(null, 0))
            {
                foreach (KeyValuePair<string, MxField> field in entry.Fields())
                {
                    if (field.Key.IndexOf("Email", StringComparison.OrdinalIgnoreCase) < 0)
                        continue;
                    string address = (field.Value.StoredValue ?? "").Trim().ToUpperInvariant();
                    if (address.Length > 0 && hashEmailToEntries.ContainsKey(address))
                        hashEmailToEntries[address] = entry.FullName.Value;
                }
            }
        }
    }

    public partial class ColumnSetupAccess
    {
        /// <summary>
        /// The address book entries of the search as the column setup shows them (see View).
        /// </summary>
        public DataTable ReadAbEntryView(string sColumnSetupKey, string sSearchString, int iMaxRecords, string sCulture, Hashtable usersAndGroups)
        {
            return View(sColumnSetupKey, new AbEntryAccess(Session).ReadList(sSearchString, iMaxRecords).Cast<MxAbObject>(), usersAndGroups);
        }

        public DataTable ReadCSCaseView(string sColumnSetupKey, string sSearchString, int iMaxRecords, string sCulture, Hashtable usersAndGroups)
        {
            return View(sColumnSetupKey, new CSCaseAccess(Session).ReadList(sSearchString, iMaxRecords).Cast<MxAbObject>(), usersAndGroups);
        }

        public DataTable ReadOpportunityView(string sColumnSetupKey, string sSearchString, int iMaxRecords, string sCulture, Hashtable usersAndGroups)
        {
            return View(sColumnSetupKey, new OpportunityAccess(Session).ReadList(sSearchString, iMaxRecords).Cast<MxAbObject>(), usersAndGroups);
        }

        /// <summary>
        /// The tasks of the search (and, with showAppointments, the appointments of the user and
        /// dates of userDateRangeKey, "userKey|start|end"), as the column setup shows them; with
        /// carryForward also the user's open tasks from before the start. The records read are
        /// added to tasks and appointments.
        /// </summary>
        public DataTable ReadTaskView(string sColumnSetupKey, string sSearchString, int iMaxRecords, string sCulture, Hashtable usersAndGroups,
            bool carryForward, ref TaskList tasks, ref AppointmentList appointments, bool showAppointments, string userDateRangeKey)
        {
            string[] range = (userDateRangeKey ?? "").Split('|');
            string userKey = range.Length > 0 ? range[0] : "";
            string start = range.Length > 1 ? range[1] : "";
            string end = range.Length > 2 ? range[2] : "";
            TaskAccess taskAccess = new TaskAccess(Session);
            List<MxAbObject> records = new List<MxAbObject>();
            HashSet<string> seen = new HashSet<string>();
            foreach (Task task in taskAccess.ReadList(sSearchString, iMaxRecords))
                if (seen.Add(task.Key))
                {
                    tasks.Add(task);
                    records.Add(task);
                }
            if (carryForward && start.Length > 0)
            {
                string open = MxSearchString.MakeAND(MxSearchString.MakeEQ("Completed", "0"), MxSearchString.MakeRANGE("DateTime", "1900-01-01", start),
                    userKey.Length > 0 ? MxSearchString.MakeEQ("Owner", userKey) : "");
                foreach (Task task in taskAccess.ReadList(open, iMaxRecords))
                    if (seen.Add(task.Key))
                    {
                        tasks.Add(task);
                        records.Add(task);
                    }
            }
            if (showAppointments)
            {
                foreach (Appointment appointment in new AppointmentAccess(Session).ReadListSpecial("", userKey, "", start, end, false, iMaxRecords))
                    if (seen.Add(appointment.Key))
                    {
                        appointments.Add(appointment);
                        records.Add(appointment);
                    }
            }
            return View(sColumnSetupKey, records, usersAndGroups);
        }

        /// <summary>
        /// The records as a column setup shows them: column 0 "Key" (the record's key), column 1
        /// "Type" (the record's kind), then for each column of the setup, in order, "DATA{i}" (its
        /// text with the record's merge fields, the column's header as caption) and "SORT{i}" (the
        /// same for sorting: dates as stored, numbers zero-padded). MxValidMergeFieldException
        /// when a column names a merge field that the records don't have.
        /// </summary>
        private DataTable View(string sColumnSetupKey, IEnumerable<MxAbObject> records, Hashtable usersAndGroups)
        {
            ColumnList columns;
            try
            {
                columns = ReadColumnList(sColumnSetupKey, false);
            }
            catch (MxException)
            {
                columns = new ColumnList();
            }
            DataTable table = new DataTable("View");
            table.Columns.Add("Key");
            table.Columns.Add("Type");
            for (int i = 0; i < columns.Count; i++)
            {
                table.Columns.Add("DATA" + i).Caption = columns[i].Header.Value ?? "";
                table.Columns.Add("SORT" + i);
            }
            Hashtable territories = GetTerritoryHash();
            Hashtable currencies = GetCurrencyInfoHash();
            foreach (MxAbObject record in records)
            {
                DataRow row = table.NewRow();
                row[0] = record.Key;
                row[1] = record.GetType().Name;
                for (int i = 0; i < columns.Count; i++)
                {
                    string text = "", mask = "";
                    columns[i].MergeData(record, null, null, null, usersAndGroups, currencies, territories, ref text, ref mask, null);
                    if (text.Length == 0 && Column.MergeFieldsIn(columns[i].Text.Value).Any())
                    {
                        string unknown = Column.MergeFieldsIn(columns[i].Text.Value).FirstOrDefault(f => !f.StartsWith("U.", StringComparison.Ordinal) && !f.StartsWith(UdfMergeFieldPrefix, StringComparison.Ordinal)
                            && !record.Fields().Any(r => string.Equals(r.Key, f, StringComparison.OrdinalIgnoreCase)));
                        if (unknown != null && !Column.GetMergeFieldList((int)KindOf(record)).Cast<Option>().Any(o => string.Equals(o.FieldValue, unknown, StringComparison.OrdinalIgnoreCase)))
                            throw new MxValidMergeFieldException("The column setup names an unknown field.", "{" + unknown + "}");
                    }
                    row[2 + 2 * i] = text;
                    double number;
                    row[3 + 2 * i] = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                        ? number.ToString("000000000000000.0000", CultureInfo.InvariantCulture) : text.ToUpperInvariant();
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private static ColumnSetup.ObjectTypeType KindOf(MxAbObject record)
        {
            if (record is AbEntry) return ColumnSetup.ObjectTypeType.ADDRESSBOOK;
            if (record is Opportunity) return ColumnSetup.ObjectTypeType.OPPORTUNITY;
            if (record is CSCase) return ColumnSetup.ObjectTypeType.CSCASE;
            if (record is Campaign) return ColumnSetup.ObjectTypeType.CAMPAIGN;
            return ColumnSetup.ObjectTypeType.TASK;
        }
    }

    public partial class ColumnList
    {
        /// <summary>The columns in order.</summary>
        public IList Values
        {
            get { return this; }
        }

        /// <summary>The column at that place.</summary>
        public Column GetByIndex(int index)
        {
            return this[index];
        }
    }
}
