using System;
using System.Collections;
using System.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Web
{
    /// <summary>
    /// The portals' shared helpers that the External portal's copy of MaxData lacks.
    /// </summary>
    public partial class MaxData
    {
        /// <summary>
        /// Adds a note of the given type under an entry (a phone call, a time record, …) for the
        /// user, and returns the new note's key.
        /// </summary>
        public static string CreateNote(string entryKey, NoteAccess noteAccess, Valraria.Data.UserAccess userAccess, Valraria.Data.User user, string noteText, int noteType, Page page)
        {
            Note note = new Note(entryKey);
            note.Type.Value = noteType;
            note.Text.Value = noteText;
            if (user != null)
                note.Owner.Value = user.Key;
            noteAccess.Insert(note);
            return note.Key;
        }

        public static string CreateNote(string entryKey, NoteAccess noteAccess, Valraria.Data.UserAccess userAccess, Valraria.Data.User user, string noteText, Enum noteType, Page page)
        {
            return CreateNote(entryKey, noteAccess, userAccess, user, noteText, Convert.ToInt32(noteType), page);
        }

        /// <summary>Lets Ctrl+A select the whole text of a text box.</summary>
        public static void EnableCtrlA(WebControl textBox)
        {
            textBox.Attributes.Add("onkeydown", "if (event.ctrlKey && (event.keyCode == 65 || event.keyCode == 97)) { this.select(); return false; }");
        }

        /// <summary>
        /// The largest alarm unit (week, day, hour, minute, in minutes) that a lead time in minutes
        /// divides into evenly, as the value of the unit list ("10080", "1440", "60" or "1").
        /// </summary>
        public static string GetUnitType(string leadMinutes)
        {
            int minutes;
            if (!int.TryParse(leadMinutes, out minutes) || minutes == 0)
                return "1";
            foreach (int unit in new int[] { 10080, 1440, 60 })
                if (minutes % unit == 0)
                    return unit.ToString();
            return "1";
        }

        /// <summary>
        /// The name a phone call shows for a record: an entry's name, or for a record under an entry
        /// (a task, an opportunity, a case) the name of that entry.
        /// </summary>
        public static string GetPhoneCallName(AbEntryAccess abEntryAccess, object record)
        {
            AbEntry entry = record as AbEntry;
            if (entry == null && record != null)
            {
                // Records under an entry name it in their ParentKey field.
                System.Reflection.FieldInfo field = record.GetType().GetField("ParentKey");
                object value = field == null ? null : field.GetValue(record);
                string parentKey = value is MxString ? ((MxString)value).Value : value as string;
                if (!IsNullOrIsEmpty(parentKey))
                    entry = getEntryByKey(abEntryAccess, parentKey);
            }
            return entry == null ? "" : getEntryName(entry);
        }

        public static OptionList GetUsersLoggedInUserCanSeeOrModifyCalendarOf(HttpSessionState session, bool bModify, OptionAccess optAccess)
        {
            string name = "__calendarUsers_" + (bModify ? "modify" : "see");
            OptionList list = session[name] as OptionList;
            if (list == null)
            {
                list = optAccess.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify);
                session[name] = list;
            }
            return list;
        }

        public static OptionList GetUsersLoggedInUserCanSeeOrModifyHotlistOf(HttpSessionState session, bool bModify, OptionAccess optAccess)
        {
            string name = "__hotlistUsers_" + (bModify ? "modify" : "see");
            OptionList list = session[name] as OptionList;
            if (list == null)
            {
                list = optAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
                session[name] = list;
            }
            return list;
        }

        /// <summary>The export to Excel with formatting is offered when the appSetting AdvancedExport is "true".</summary>
        public static bool IsAdvancedExportEnabled()
        {
            string setting = ConfigurationManager.AppSettings["AdvancedExport"];
            return setting != null && setting.Trim().ToLower() == "true";
        }

        /// <summary>Escapes backslashes and double quotes so the text can stand in a script string.</summary>
        public static string ProcessString(string text)
        {
            if (text == null)
                return "";
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>Lets a text box take digits only (and a minus sign when negatives are allowed).</summary>
        public static void RestrictInputForInteger(TextBox textBox, bool allowNegative)
        {
            textBox.Attributes.Add("onkeypress", allowNegative
                ? "var c = event.keyCode || event.which; return (c >= 48 && c <= 57) || c == 45 || c < 32;"
                : "var c = event.keyCode || event.which; return (c >= 48 && c <= 57) || c < 32;");
        }

        /// <summary>"Last, First - Company" for a contact, else the entry's name.</summary>
        public static string getEntryNameLastFirstDashCompany(AddressBookMaster master, string loginString, AbEntry entry)
        {
            if (entry == null)
                return null;
            string name = getEntryName(entry);
            if (IsContact(entry))
            {
                string company = findParentNameOfContact(master.CreateAbEntryAccess(loginString), (Contact)entry);
                if (!IsNullOrIsEmpty(company))
                    name += " - " + company;
            }
            return name;
        }

        public static Valraria.Data.User GetUserByKey(Valraria.Data.UserAccess uAccess, string userKey)
        {
            UserList userList = uAccess.ReadList(MxSearchString.MakeKEY(userKey));
            return userList.Count > 0 ? userList[0] : null;
        }

        /// <summary>The options of both lists, each value once.</summary>
        public static OptionList MergeOptionLists(OptionList first, OptionList second)
        {
            OptionList merged = new OptionList();
            Hashtable seen = new Hashtable();
            foreach (OptionList list in new OptionList[] { first, second })
            {
                if (list == null) continue;
                foreach (Option option in list)
                {
                    string value = option.FieldValue ?? "";
                    if (seen.ContainsKey(value)) continue;
                    seen[value] = true;
                    merged.Add(option);
                }
            }
            return merged;
        }

        /// <summary>The options ordered by their values read as numbers; values that are no numbers come last.</summary>
        public static OptionList SortOptionListByIntegerValue(OptionList optList, bool ascending)
        {
            ArrayList list = new ArrayList(optList);
            list.Sort(new IntegerValueComparer(ascending));
            OptionList sorted = new OptionList();
            foreach (Option option in list)
                sorted.Add(option);
            return sorted;
        }

        private class IntegerValueComparer : IComparer
        {
            private readonly bool m_Ascending;
            public IntegerValueComparer(bool ascending) { m_Ascending = ascending; }
            public int Compare(object x, object y)
            {
                long a, b;
                bool ha = long.TryParse(((Option)x).FieldValue, out a), hb = long.TryParse(((Option)y).FieldValue, out b);
                if (ha != hb) return ha ? -1 : 1;
                int c = ha ? a.CompareTo(b) : string.Compare(((Option)x).FieldValue, ((Option)y).FieldValue, StringComparison.OrdinalIgnoreCase);
                return m_Ascending ? c : -c;
            }
        }

        /// <summary>An entry's IDentification (its client id), or null when it has none.</summary>
        public static string GetIDentification(AbEntry entry)
        {
            if (entry == null || IsNullOrIsEmpty(entry.ClientId.Value))
                return null;
            return entry.ClientId.Value;
        }

        /// <summary>
        /// How many appointments or tasks one read returns: the appSetting LimitForAppsAndTasks,
        /// else 0, which sets no limit.
        /// </summary>
        public static int GetLimitForAppsAndTasks()
        {
            int limit;
            string setting = ConfigurationManager.AppSettings["LimitForAppsAndTasks"];
            return setting != null && int.TryParse(setting, out limit) ? limit : 0;
        }

        /// <summary>
        /// Reads every group with its members' keys once per session (group key to list of user
        /// keys), for the pages that show users by group.
        /// </summary>
        public static Hashtable GetAllGroupsWithMembers(HttpSessionState session)
        {
            Hashtable groups = session["__allGroupsWithMembers"] as Hashtable;
            if (groups != null)
                return groups;
            AddressBookMaster master = session[SessionVars.Master] as AddressBookMaster;
            string loginString = session[SessionVars.CurrentLoginString] as string;
            if (master == null || IsNullOrIsEmpty(loginString))
                throw new SessionExpiredException();
            GroupAccess groupAccess = master.CreateGroupAccess(loginString);
            groups = new Hashtable();
            foreach (Group group in groupAccess.ReadList("", 0))
            {
                ArrayList members = new ArrayList();
                foreach (GroupMember member in groupAccess.GetGroupMemberList(group.Key))
                    members.Add(member.User);
                groups[group.Key] = members;
            }
            session["__allGroupsWithMembers"] = groups;
            return groups;
        }

        /// <summary>Multi-currency support is on when the address book has a corporate currency.</summary>
        public static bool IsMultiCurrencySupportEnabled(MxAccess access)
        {
            return !IsNullOrIsEmpty(access.ReadCorporateCurrencyKey());
        }

        public static OptionList ReadStatusOptionListForResolve(Page p, CSCaseAccess eCSCaseAccess)
        {
            return GetCSCaseResolveStatusList(p, eCSCaseAccess);
        }
    }
}
