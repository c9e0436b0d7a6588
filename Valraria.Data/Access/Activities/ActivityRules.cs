using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    // The factories, lists and shared rules of notes, tasks, appointments and resources.

    public partial class AddressBookMaster
    {
        public NoteAccess CreateNoteAccess(string loginString)
        {
            return new NoteAccess(Session(loginString));
        }

        public TaskAccess CreateTaskAccess(string loginString)
        {
            return new TaskAccess(Session(loginString));
        }

        public AppointmentAccess CreateAppointmentAccess(string loginString)
        {
            return new AppointmentAccess(Session(loginString));
        }

        public ResourceAccess CreateResourceAccess(string loginString)
        {
            return new ResourceAccess(Session(loginString));
        }
    }

    [Serializable] public class NoteList : MxList<Note> { }
    [Serializable] public class ResourceList : MxList<Resource> { }

    /// <summary>
    /// What notes, tasks and appointments share: record numbers, saving only what a caller may
    /// change, searches in which an activity answers to the keys of what it belongs to, and who may
    /// change it.
    /// </summary>
    internal static class ActivityRules
    {

        /// <summary>
        /// Whether the search matches the object when it is taken under any of the keys it answers
        /// to (its own first): KEY("entry") then finds the activities of that entry.
        /// </summary>
        internal static bool Matches(SearchEvaluator search, ISearchContext context, MxAbObject obj, IEnumerable<string> keys)
        {
            string own = obj.Key;
            try
            {
                foreach (string key in keys.Where(k => !string.IsNullOrEmpty(k)).Distinct())
                {
                    obj.Key = key;
                    if (search.Matches(obj, context))
                        return true;
                }
                return false;
            }
            finally
            {
                obj.Key = own;
            }
        }

        /// <summary>
        /// The object of a key whatever its type; null when there is none.
        /// </summary>
        internal static MxAbObject Find(MxStore store, string key)
        {
            return string.IsNullOrEmpty(key) ? null : store.Read<MxAbObject>(key);
        }

        /// <summary>
        /// The action plan an activity is stored under; null for one that belongs to none.
        /// </summary>
        internal static ActionPlan PlanOf(MxStore store, string parentKey)
        {
            return string.IsNullOrEmpty(parentKey) ? null : store.Read<ActionPlan>(parentKey);
        }

        /// <summary>
        /// Whether an activity is a template of an action plan rather than a real one.
        /// </summary>
        internal static bool IsTemplate(MxStore store, bool isTemplated, string parentKey)
        {
            ActionPlan plan;
            return isTemplated || ((plan = PlanOf(store, parentKey)) != null && plan.IsTemplate);
        }

        /// <summary>
        /// The keys of the groups the logged-in user belongs to.
        /// </summary>
        internal static HashSet<string> GroupsOfLoggedInUser(MxAccess access)
        {
            return new HashSet<string>(access.Store.Linked(MxAccess.GroupMemberLink, null, access.Session.UserKey), StringComparer.Ordinal);
        }

        /// <summary>
        /// The user of a key; MxException when the key is not a user's.
        /// </summary>
        internal static User RequireUser(MxStore store, string userKey)
        {
            User user = string.IsNullOrEmpty(userKey) ? null : store.Read<User>(userKey);
            if (user == null)
                throw new MxException("The user was not found.", "No user has the key '" + userKey + "'.");
            return user;
        }

        /// <summary>
        /// The distinct non-empty keys of a list the caller sent.
        /// </summary>
        internal static List<string> Keys(IEnumerable list)
        {
            List<string> keys = new List<string>();
            if (list != null)
                foreach (object item in list)
                {
                    MxObject obj = item as MxObject;
                    System.Xml.XmlNode[] nodes = item as System.Xml.XmlNode[];
                    string key = obj != null ? obj.Key
                        : nodes != null ? string.Concat(nodes.Select(n => n.InnerText))     // a SOAP item sent without its type
                        : Convert.ToString(item, CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(key) && key.Trim().Length > 0 && !keys.Contains(key.Trim()))
                        keys.Add(key.Trim());
                }
            return keys;
        }

        /// <summary>
        /// The action plans to read the activities of; null (no filter) when none is given.
        /// </summary>
        internal static HashSet<string> PlanFilter(IEnumerable planKeys)
        {
            List<string> keys = Keys(planKeys);
            return keys.Count == 0 ? null : new HashSet<string>(keys);
        }

        /// <summary>
        /// A date as the library writes it; MxException when text is not a date.
        /// </summary>
        internal static DateTime ParseDate(string text, string what)
        {
            DateTime date;
            bool dateOnly;
            if (!SearchEvaluator.TryDate(text, out date, out dateOnly))
                throw new MxException("Invalid date.", what + " '" + text + "' is not a date.");
            return date;
        }

        /// <summary>
        /// The date of an MxDateTime; null when it has none.
        /// </summary>
        internal static DateTime? DateOf(MxDateTime field)
        {
            DateTime date;
            bool dateOnly;
            string text = field.StoredValue;
            return SearchEvaluator.TryDate(text, out date, out dateOnly) ? date : (DateTime?)null;
        }

        internal static void SetDate(MxDateTime field, DateTime? value)
        {
            if (value.HasValue)
                field.SetValue(value.Value);
            else
                field.StoredValue = null;
        }

    }
}
