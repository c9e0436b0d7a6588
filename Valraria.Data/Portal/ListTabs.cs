using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class ColumnList
    {
        /// <summary>
        /// The setup's columns keyed by ColumnId (eight digits), so in the list's own order.
        /// </summary>
        public static implicit operator SortedList(ColumnList columns)
        {
            if (columns == null)
                return null;
            SortedList sorted = new SortedList(StringComparer.Ordinal);
            foreach (Column column in columns)
                sorted[KeyOf(column.ColumnId.Value)] = column;
            return sorted;
        }
    }

    public partial class ActionPlanAccess
    {
        /// <summary>
        /// The plans scheduled for the entry, case or opportunity sKey that meet the filter: started from
        /// sFromDate to sUntilDate (a plan with no date passes), scheduled for an address book entry (ab),
        /// a case (cs) or an opportunity (opp), and owned by one of the users (any user when none is given).
        /// </summary>
        public ActionPlanList ReadList(string sKey, string sFromDate, string sUntilDate, bool ab, bool cs, bool opp, ArrayList users)
        {
            DateTime from = FilterDate(sFromDate, "The start date");
            DateTime until = FilterDate(sUntilDate, "The end date");
            List<string> owners = ActivityRules.Keys(users);
            ActionPlanList list = new ActionPlanList();
            foreach (ActionPlan plan in ReadList(sKey))
            {
                if (plan.IsTemplate)
                    continue;
                DateTime? start = ActivityRules.DateOf(plan.StartDate) ?? ActivityRules.DateOf(plan.CreationDate);
                if (start.HasValue && (start.Value.Date < from.Date || start.Value.Date > until.Date))
                    continue;
                string target = !string.IsNullOrEmpty(plan.ClientKey.Value) ? plan.ClientKey.Value : plan.ParentKey.Value;
                bool isCase = target != null && Store.Read<CSCase>(target) != null;
                bool isOpportunity = !isCase && target != null && Store.Read<Opportunity>(target) != null;
                if (!(isCase ? cs : isOpportunity ? opp : ab))
                    continue;
                if (owners.Count > 0 && !owners.Contains(plan.Owner.Value ?? ""))
                    continue;
                list.Add(plan);
            }
            return list;
        }

        /// <summary>
        /// A bound of the filter: a date as the library writes it, in the user's culture, or day first.
        /// </summary>
        private static DateTime FilterDate(string text, string what)
        {
            DateTime date;
            bool dateOnly;
            if (SearchEvaluator.TryDate(text, out date, out dateOnly)
                || DateTime.TryParse(text, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out date)
                || DateTime.TryParseExact(text, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                return date;
            return ActivityRules.ParseDate(text, what);
        }
    }

    public partial class AppointmentAccess
    {
        /// <summary>
        /// As ReadListSpecial for the given action plans; with withEntryAppointments the entry abEntryKey's
        /// own appointments come too (those of the entry or of the plans), else only those of both.
        /// </summary>
        public AppointmentList ReadListSpecial(string appointmentKey, string userKey, string abEntryKey, ArrayList planKeys, string startDate, string endDate, bool incompleteOnly, bool withEntryAppointments, int maxRecords)
        {
            if (!withEntryAppointments)
                return ReadListSpecial(appointmentKey, userKey, abEntryKey, planKeys, startDate, endDate, incompleteOnly, maxRecords);
            List<Appointment> found = new List<Appointment>(ReadListSpecial(appointmentKey, userKey, abEntryKey, startDate, endDate, incompleteOnly, 0));
            if (ActivityRules.PlanFilter(planKeys) != null)
                foreach (Appointment appt in ReadListSpecial(appointmentKey, userKey, "", planKeys, startDate, endDate, incompleteOnly, 0))
                    if (!found.Any(a => a.Key == appt.Key))
                        found.Add(appt);
            AppointmentList list = new AppointmentList();
            IEnumerable<Appointment> ordered = found.OrderBy(a => ActivityRules.DateOf(a.DateTime));
            list.AddRange(maxRecords > 0 ? ordered.Take(maxRecords) : ordered);
            return list;
        }
    }

    public partial class OpportunityAccess
    {
        /// <summary>
        /// The search string with KEY(k) of an address book entry k standing for that entry's opportunities (those
        /// stored under it or naming it as their contact), so that an opportunity answers to the keys of the records
        /// it belongs to as a task does.
        /// </summary>
        private string EntrySearch(string sSearchString)
        {
            return EntrySearch(sSearchString, key => Store.ReadAll<Opportunity>().Where(o => Store.ParentOf(o.Key) == key || o.ContactKey.Value == key).Select(o => o.Key));
        }
    }

    public partial class CSCaseAccess
    {
        /// <summary>
        /// The search string with KEY(k) of an address book entry k standing for that entry's cases, those whose
        /// contact or parent it is (as AbEntryAccess.ReadCSCaseList gives them).
        /// </summary>
        private string EntrySearch(string sSearchString)
        {
            return EntrySearch(sSearchString, key => new AbEntryAccess(Session).ReadCSCaseList(key).Cast<CSCase>().Select(c => c.Key));
        }
    }

    public partial class MxAccess
    {
        /// <summary>
        /// The search string with KEY(k) of an address book entry k standing for k and for the records that recordsOf
        /// gives for it.
        /// </summary>
        internal string EntrySearch(string sSearchString, Func<string, IEnumerable<string>> recordsOf)
        {
            if (string.IsNullOrEmpty(sSearchString) || sSearchString.IndexOf("KEY", StringComparison.OrdinalIgnoreCase) < 0)
                return sSearchString;
            return System.Text.RegularExpressions.Regex.Replace(sSearchString, @"(?<![A-Za-z])KEY\(\s*""?([^"",)]*)""?\s*\)", m =>
            {
                string key = m.Groups[1].Value.Trim();
                if (Store.Read<AbEntry>(key) == null)
                    return m.Value;
                string[] keys = recordsOf(key).Select(MxSearchString.MakeKEY).Concat(new[] { m.Value }).ToArray();
                return "OR(" + string.Join(",", keys) + ")";
            }, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
