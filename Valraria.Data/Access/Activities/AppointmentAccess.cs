using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// The description of an appointment record, stored as its child.
    /// </summary>
    internal sealed class AppointmentDescription : MxAbObject
    {
        public MxString Text = new MxString();

        public AppointmentDescription()
        {
        }
    }

    /// <summary>
    /// Appointments. Booking one makes a record per user (OwnerId is the user's ID), all with the
    /// same RecordId: the group. A recurring appointment makes such a group per occurrence, and
    /// all their records form its recurring set. Members, entries, products and categories are
    /// links of each record. Records are changed by their user, their creator or an
    /// administrator; the alarm of a record is its user's own.
    /// </summary>
    public partial class AppointmentAccess : MxAccess
    {
        internal const string UserLink = "AppointmentUser";
        internal const string ResourceLink = "AppointmentResource";
        internal const string LocationLink = "AppointmentLocation";
        internal const string LocationTextLink = "AppointmentLocationText";
        internal const string EntryLink = "AppointmentEntry";
        internal const string ProductLink = "AppointmentProduct";
        internal const string CategoryLink = "AppointmentCategory";
        internal const string RecurringSetLink = "AppointmentRecurringSet";

        /// <summary>
        /// The option list of the address book's holidays: an Option's FieldValue is the day,
        /// its DisplayValue the holiday's name.
        /// </summary>
        internal const int HolidayOptionListId = -100;

        private static readonly string[] MemberLinks = { UserLink, ResourceLink, LocationLink, LocationTextLink, EntryLink, ProductLink, CategoryLink };

        /// <summary>
        /// Fields that each user keeps for their own record of a group: its identity, alarm and
        /// reply.
        /// </summary>
        private static readonly HashSet<string> OwnFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "OwnerId", "RecordId", "Creator", "CreationDate", "Alarm", "LeadMinutes", "LeadDateTime", "SnoozeEndDateTime",
            "Email", "LeadEmailMinutes", "LeadEmailDateTime", "Rsvp", "PegboardState", "IsGroup",
            "IsModifiable", "IsTemplated", "IsScheduledActionPlanAppointment"
        };

        private IEnumerable sortedUsers;

        internal AppointmentAccess(MxSession session) : base(session) { }

        #region Booking

        /// <summary>
        /// Books an appointment at dateTime for durationMinutes with the users (the logged-in user
        /// when none), entries, location (a location's key or any other place as text), resources,
        /// products and categories given. An alarm or e-mail notification is set when its lead
        /// minutes are above 0. Returns the key of the logged-in user's record, or of the first
        /// user's when the logged-in user is not one of them.
        /// </summary>
        public string QuickInsert(string dateTime, int durationMinutes, string subject, ArrayList userKeyList, ArrayList abEntryKeyList,
            string locationKeyOrString, ArrayList resourceKeyList, ArrayList productKeyList, ArrayList categoryKeyList, string description,
            bool isPrivate, bool isCompleted, string priority, int icon, int alarmLeadMinutes, int notificationLeadMinutes)
        {
            if (durationMinutes < 0)
                throw new MxException("The duration can't be negative.", "durationMinutes is " + durationMinutes.ToString(CultureInfo.InvariantCulture) + ".");
            Appointment appt = new Appointment();
            appt.DateTime.SetValue(ActivityRules.ParseDate(dateTime, "The appointment's date"));
            appt.DurationMinutes.Value = durationMinutes;
            appt.Text.Value = subject;
            appt.Private.Value = isPrivate ? 1 : 0;
            appt.Completed.Value = isCompleted ? 1 : 0;
            appt.Priority.Value = priority;
            appt.IconType.Value = icon;
            appt.Alarm.Value = alarmLeadMinutes > 0 ? 1 : 0;
            appt.LeadMinutes.Value = Math.Max(0, alarmLeadMinutes);
            appt.Email.Value = notificationLeadMinutes > 0 ? 1 : 0;
            appt.LeadEmailMinutes.Value = Math.Max(0, notificationLeadMinutes);
            Members members = new Members();
            members.Users = ActivityRules.Keys(userKeyList);
            members.Entries = ActivityRules.Keys(abEntryKeyList);
            members.Resources = ActivityRules.Keys(resourceKeyList);
            members.Products = ActivityRules.Keys(productKeyList);
            members.Categories = ActivityRules.Keys(categoryKeyList);
            if (!string.IsNullOrEmpty(locationKeyOrString) && locationKeyOrString.Trim().Length > 0)
            {
                Resource location = Store.Read<Resource>(locationKeyOrString);
                if (location != null && location.Type == ResourceType.Locations)
                    members.Locations.Add(location.Key);
                else
                    members.LocationTexts.Add(locationKeyOrString.Trim());
            }
            List<Appointment> records = Book(appt, members, description);
            return records[0].Key;
        }

        /// <summary>
        /// Books an appointment with its Users (the logged-in user when none), Resources,
        /// Locations (a member without a key is a place by name) and AbEntryKeys; with IsRecurring
        /// set, every occurrence that RecurringFrequency (1 daily, 2 weekly, 3 monthly, 4 yearly),
        /// RecurringOccurrences or RecurringEndDate, RecurringSkipWeekend and
        /// RecurringMoveToWeekday give. The appointment then holds the record that QuickInsert's
        /// key names.
        /// </summary>
        public void Insert(Appointment appointment)
        {
            if (appointment == null)
                throw new MxException("No appointment was given.", "Insert needs an appointment.");
            Members members = Members.Of(appointment);
            List<Appointment> records = Book(appointment, members, null);
            appointment.CopyFrom(records[0]);
            Describe(appointment);
        }

        /// <summary>
        /// Saves the changes of a stored record; forAllGroup takes them to the other users'
        /// records, forAllRecurring to the set's other occurrences (at their own dates). Users added
        /// to the appointment get records, users left out lose theirs; resources and locations are
        /// replaced. The appointment then holds what is stored.
        /// </summary>
        public void Update(Appointment appointment, bool forAllGroup, bool forAllRecurring)
        {
            if (appointment == null || string.IsNullOrEmpty(appointment.Key))
                throw new MxException("The appointment to save has no key.", "Update needs the key of a stored appointment.");
            Appointment stored = ReadObject<Appointment>(appointment.Key);
            RequireChangeable(stored);
            List<Appointment> affected = Affected(stored, forAllGroup, forAllRecurring);
            Dictionary<string, string> recurrence = RecurrenceOf(stored);
            stored.MergeFrom(appointment);
            stored.SetValues(recurrence);
            Normalize(stored);
            UpdateObject(stored);
            foreach (Appointment other in affected.Where(a => a.Key != stored.Key))
            {
                TakeShared(other, stored, other.RecordId.Value == stored.RecordId.Value);
                Normalize(other);
                UpdateObject(other);
            }
            Members members = Members.Of(appointment);
            List<Appointment> records = affected.Where(a => a.Key != stored.Key).Concat(new[] { stored }).ToList();
            foreach (Appointment record in records)
            {
                SetLinks(record.Key, ResourceLink, RequireResources(members.Resources, ResourceType.Resources));
                SetLinks(record.Key, LocationLink, RequireResources(members.Locations, ResourceType.Locations));
                SetLinks(record.Key, LocationTextLink, members.LocationTexts);
            }
            if (members.Users.Count > 0)
            {
                List<User> users = members.Users.Select(k => ActivityRules.RequireUser(Store, k)).ToList();
                foreach (int recordId in records.Select(r => r.RecordId.Value).Distinct())
                    SyncUsers(recordId, users, stored.Key);
            }
            appointment.CopyFrom(ReadObject<Appointment>(stored.Key));
            Describe(appointment);
        }

        /// <summary>
        /// Removes a record, with the other users' records (forAllGroup) and the set's other
        /// occurrences (forAllRecurring); the users of what is left lose the removed users.
        /// </summary>
        public void Delete(string sKey, bool bForAllGroup, bool bForAllRecurring)
        {
            Appointment stored = ReadObject<Appointment>(sKey);
            RequireChangeable(stored);
            List<Appointment> affected = Affected(stored, bForAllGroup, bForAllRecurring);
            Dictionary<string, User> usersById = UsersById();
            foreach (Appointment record in affected)
                Store.Delete(record.Key);
            foreach (int recordId in affected.Select(a => a.RecordId.Value).Distinct())
            {
                List<Appointment> left = GroupOf(recordId);
                HashSet<string> leftUsers = new HashSet<string>(left.Select(a => UserKeyOf(a, usersById)).Where(k => k != null));
                foreach (Appointment record in left)
                {
                    foreach (string userKey in Store.Linked(UserLink, record.Key, null))
                        if (!leftUsers.Contains(userKey))
                            Store.Unlink(UserLink, record.Key, userKey);
                    record.IsGroup.Value = left.Count > 1 ? 1 : 0;
                    Store.Update(record);
                }
            }
        }

        /// <summary>
        /// The keys of the records a change of this one reaches: itself, the other users' records
        /// (forAllGroup) and the set's other occurrences (forAllRecurring).
        /// </summary>
        public ArrayList GetAppointmentKeysAffected(string appointmentKey, bool bForAllGroup, bool bForAllRecurring)
        {
            return new ArrayList(Affected(ReadObject<Appointment>(appointmentKey), bForAllGroup, bForAllRecurring).Select(a => a.Key).ToList());
        }

        /// <summary>
        /// The key of the record that the user with ID userId has of the same occurrence; the key
        /// itself when that user has none.
        /// </summary>
        public string TranslateKeyForUser(string sKey, string sUserId)
        {
            Appointment appt = ReadObject<Appointment>(sKey);
            if (string.Equals(appt.OwnerId.Value, sUserId, StringComparison.OrdinalIgnoreCase))
                return appt.Key;
            Appointment theirs = GroupOf(appt.RecordId.Value).FirstOrDefault(a => string.Equals(a.OwnerId.Value, sUserId, StringComparison.OrdinalIgnoreCase));
            return theirs == null ? appt.Key : theirs.Key;
        }

        /// <summary>
        /// The keys of the occurrences of the appointment's recurring set (the appointment alone
        /// when it recurs not), each as the user with ID userIdToUseInKey has it, by date.
        /// </summary>
        public ArrayList ReadLinkKeyListForRecurringSet(string appointmentKey, string userIdToUseInKey)
        {
            Appointment appt = ReadObject<Appointment>(appointmentKey);
            List<Appointment> occurrences = Affected(appt, false, true);
            ArrayList keys = new ArrayList();
            foreach (Appointment occurrence in occurrences.OrderBy(a => ActivityRules.DateOf(a.DateTime)))
            {
                string key = TranslateKeyForUser(occurrence.Key, userIdToUseInKey);
                if (!keys.Contains(key))
                    keys.Add(key);
            }
            return keys;
        }

        /// <summary>
        /// Whether two keys are records of the same occurrence of an appointment (the same
        /// RecordId in the address book the keys come from).
        /// </summary>
        public static bool IsTheSameAppointment(string Key1, string Key2)
        {
            uint machine1, seq1, machine2, seq2;
            MxStore.SplitKey(Key1, out machine1, out seq1);
            MxStore.SplitKey(Key2, out machine2, out seq2);
            if (Key1 == Key2)
                return true;
            if (machine1 != machine2)
                return false;
            string machine = machine1.ToString(CultureInfo.InvariantCulture);
            foreach (MxStore store in MxStore.All())
            {
                if (!store.HasSchema() || store.GetInfo("DataMachineId") != machine)
                    continue;
                Appointment first = store.Read<Appointment>(Key1);
                Appointment second = store.Read<Appointment>(Key2);
                return first != null && second != null && first.RecordId.Value == second.RecordId.Value;
            }
            return false;
        }

        #endregion

        #region Completion, alarms, descriptions

        /// <summary>
        /// Marks the records done; their alarms go off.
        /// </summary>
        public void MarkComplete(ArrayList appointmentKeyList)
        {
            foreach (Appointment appt in ReadForChange(appointmentKeyList))
            {
                appt.Completed.Value = 1;
                appt.Alarm.Value = 0;
                appt.SnoozeEndDateTime.StoredValue = null;
                UpdateObject(appt);
            }
        }

        public void TurnOffAlarm(ArrayList appointmentKeyList)
        {
            foreach (Appointment appt in ReadForChange(appointmentKeyList))
            {
                appt.Alarm.Value = 0;
                appt.SnoozeEndDateTime.StoredValue = null;
                UpdateObject(appt);
            }
        }

        /// <summary>
        /// Puts off the alarms of the records until snoozeUntil.
        /// </summary>
        public void SnoozeAlarms(ArrayList appointmentKeyList, DateTime snoozeUntil)
        {
            foreach (Appointment appt in ReadForChange(appointmentKeyList))
            {
                if (appt.Alarm.Value == 0)
                    throw new MxException("The appointment has no alarm to snooze.", "The alarm of '" + appt.Key + "' is off.");
                appt.SnoozeEndDateTime.SetValue(snoozeUntil);
                UpdateObject(appt);
            }
        }

        public string GetDescription(string appointmentKey)
        {
            ReadObject<Appointment>(appointmentKey);
            AppointmentDescription description = Store.ReadChildren<AppointmentDescription>(appointmentKey).FirstOrDefault();
            return description == null ? "" : description.Text.Value ?? "";
        }

        /// <summary>
        /// Sets the description of the appointment for all its users, and of the set's other
        /// occurrences with forAllRecurring.
        /// </summary>
        public void SetDescription(string appointmentKey, string activity, bool forAllRecurring)
        {
            Appointment appt = ReadObject<Appointment>(appointmentKey);
            RequireChangeable(appt);
            foreach (Appointment record in Affected(appt, true, forAllRecurring))
                WriteDescription(record.Key, activity);
        }

        #endregion

        #region Reading

        /// <summary>
        /// The appointments of an entry (or action plan): how many occurrences, not records.
        /// </summary>
        public int ReadAppointmentCount(string parentKey)
        {
            if (string.IsNullOrEmpty(parentKey))
                throw new MxException("No record was given.", "ReadAppointmentCount needs the key of the appointments' record.");
            HashSet<string> linked = new HashSet<string>(Store.Linked(EntryLink, null, parentKey));
            return Store.ReadAll<Appointment>()
                .Where(a => (linked.Contains(a.Key) || Store.ParentOf(a.Key) == parentKey) && !ActivityRules.IsTemplate(Store, a.IsTemplated, Store.ParentOf(a.Key)))
                .Select(a => a.RecordId.Value).Distinct().Count();
        }

        /// <summary>
        /// The records (not action plan templates) that meet every filter given: the record
        /// appointmentKey; the user userKey's (a group's key: its members'); those of the entry
        /// abEntryKey; those between startDate and endDate (a day without a time takes in the
        /// whole day; either may be empty); the unfinished ones. By date and time, at most
        /// maxRecords when that is above 0.
        /// </summary>
        public AppointmentList ReadListSpecial(string appointmentKey, string userKey, string abEntryKey, string startDate, string endDate, bool incompleteOnly, int maxRecords)
        {
            return ReadSpecial(appointmentKey, userKey, abEntryKey, null, startDate, endDate, incompleteOnly, maxRecords);
        }

        /// <summary>
        /// As ReadListSpecial, for the appointments of the given action plans only (of any, when
        /// none is given).
        /// </summary>
        public AppointmentList ReadListSpecial(string appointmentKey, string userKey, string abEntryKey, ArrayList planKeys, string startDate, string endDate, bool incompleteOnly, int maxRecords)
        {
            return ReadSpecial(appointmentKey, userKey, abEntryKey, ActivityRules.PlanFilter(planKeys), startDate, endDate, incompleteOnly, maxRecords);
        }

        public AppointmentList ReadListSpecial(string appointmentKey, string userKey, string abEntryKey, string planKey, string startDate, string endDate, bool incompleteOnly, int maxRecords)
        {
            return ReadSpecial(appointmentKey, userKey, abEntryKey, ActivityRules.PlanFilter(new string[] { planKey }), startDate, endDate, incompleteOnly, maxRecords);
        }

        /// <summary>
        /// A user's records between two dates, for the My Work Day page.
        /// </summary>
        public AppointmentList ReadListForMyWorkDay(string userKey, string startDate, string endDate, bool incompleteOnly, int maxRecords)
        {
            return ReadSpecial(null, userKey, null, null, startDate, endDate, incompleteOnly, maxRecords);
        }

        /// <summary>
        /// The holidays from sStartDate to sEndDate (either may be empty), by date.
        /// </summary>
        public OptionList GetHolidays(string sStartDate, string sEndDate)
        {
            DateTime? from = Bound(sStartDate, false, "The start date");
            DateTime? to = Bound(sEndDate, true, "The end date");
            OptionList holidays = new OptionList();
            foreach (Option option in Store.ReadAll<Option>().Where(o => o.OptionListId == HolidayOptionListId && !o.Inactive)
                .Select(o => new { Option = o, Day = DayOf(o.FieldValue) })
                .Where(h => h.Day.HasValue && (!from.HasValue || h.Day.Value >= from.Value.Date) && (!to.HasValue || h.Day.Value <= to.Value))
                .OrderBy(h => h.Day.Value).Select(h => h.Option))
                holidays.Add(option);
            return holidays;
        }

        /// <summary>
        /// The order in which appointments list their users: a list of users, options (FieldValue
        /// the user's key) or keys; null for the order they were booked in.
        /// </summary>
        public void SetSortedUserList(object pSortedUserList)
        {
            sortedUsers = pSortedUserList as IEnumerable;
        }

        public AppMemberList GetAllResources()
        {
            return MembersOf(ResourceType.Resources);
        }

        public AppMemberList GetAllLocations()
        {
            return MembersOf(ResourceType.Locations);
        }

        #endregion

        #region Rules

        /// <summary>
        /// What an appointment is booked with, by key (LocationTexts: places by name).
        /// </summary>
        private sealed class Members
        {
            internal List<string> Users = new List<string>();
            internal List<string> Resources = new List<string>();
            internal List<string> Locations = new List<string>();
            internal List<string> LocationTexts = new List<string>();
            internal List<string> Entries = new List<string>();
            internal List<string> Products = new List<string>();
            internal List<string> Categories = new List<string>();

            internal static Members Of(Appointment appt)
            {
                Members members = new Members();
                members.Users = ActivityRules.Keys(appt.Users);
                members.Resources = ActivityRules.Keys(appt.Resources);
                members.Locations = ActivityRules.Keys(appt.Locations);
                if (appt.Locations != null)
                    foreach (AppMember place in appt.Locations.Where(l => l != null && string.IsNullOrEmpty(l.Key)))
                    {
                        string name = !string.IsNullOrEmpty(place.DisplayName) ? place.DisplayName : place.Id;
                        if (!string.IsNullOrEmpty(name) && !members.LocationTexts.Contains(name))
                            members.LocationTexts.Add(name);
                    }
                members.Entries = ActivityRules.Keys(appt.AbEntryKeys);
                if (members.Entries.Count == 0 && !string.IsNullOrEmpty(appt.ParentKey.Value))
                    members.Entries.Add(appt.ParentKey.Value);
                return members;
            }
        }

        /// <summary>
        /// Stores the records of a new appointment: one per user and occurrence. The first is the
        /// logged-in user's record of the first occurrence, or the first user's.
        /// </summary>
        private List<Appointment> Book(Appointment appt, Members members, string description)
        {
            List<User> users = members.Users.Select(k => ActivityRules.RequireUser(Store, k)).ToList();
            if (users.Count == 0)
                users.Add(ActivityRules.RequireUser(Store, Session.UserKey));
            List<string> resources = RequireResources(members.Resources, ResourceType.Resources);
            List<string> locations = RequireResources(members.Locations, ResourceType.Locations);
            foreach (string key in members.Entries)
                if (ActivityRules.Find(Store, key) == null)
                    throw new MxException("A record of the appointment was not found.", "No record has the key '" + key + "'.");
            if (string.IsNullOrEmpty(appt.Text.Value) || appt.Text.Value.Trim().Length == 0)
                throw new MxException("An appointment needs a subject.", "The appointment's Text is empty.");
            if (string.IsNullOrEmpty(appt.ParentKey.Value) && members.Entries.Count > 0)
                appt.ParentKey.Value = members.Entries[0];
            Normalize(appt);
            List<DateTime> starts = Occurrences(appt);
            DateTime first = ActivityRules.DateOf(appt.DateTime).Value;
            TimeSpan length = ActivityRules.DateOf(appt.EndDateTime).Value - first;
            string recurringSet = starts.Count > 1 ? "R" + Store.NextNumber("AppointmentRecurringSet").ToString(CultureInfo.InvariantCulture) : null;
            if (recurringSet != null)
            {
                appt.IsRecurring.Value = 1;
                appt.RecurringStartDate.SetValue(starts[0].Date);
                appt.RecurringEndDate.SetValue(starts[starts.Count - 1].Date);
            }
            else
                appt.IsRecurring.Value = 0;
            List<Appointment> records = new List<Appointment>();
            foreach (DateTime start in starts)
            {
                int recordId = Store.NextNumber("Appointment");
                foreach (User user in users)
                {
                    Appointment record = Clone(appt);
                    record.OwnerId.Value = user.UserId.Value;
                    record.RecordId.Value = recordId;
                    record.IsGroup.Value = users.Count > 1 ? 1 : 0;
                    record.DateTime.SetValue(start);
                    record.EndDateTime.SetValue(start + length);
                    Normalize(record);
                    InsertObject(record);
                    foreach (User member in users)
                        Store.Link(UserLink, record.Key, member.Key);
                    SetLinks(record.Key, ResourceLink, resources);
                    SetLinks(record.Key, LocationLink, locations);
                    SetLinks(record.Key, LocationTextLink, members.LocationTexts);
                    SetLinks(record.Key, EntryLink, members.Entries);
                    SetLinks(record.Key, ProductLink, members.Products);
                    SetLinks(record.Key, CategoryLink, members.Categories);
                    if (recurringSet != null)
                        Store.Link(RecurringSetLink, recurringSet, record.Key);
                    if (!string.IsNullOrEmpty(description))
                        WriteDescription(record.Key, description);
                    records.Add(record);
                }
            }
            Appointment mine = records.FirstOrDefault(r => string.Equals(r.OwnerId.Value, Session.UserId, StringComparison.OrdinalIgnoreCase));
            if (mine != null)
            {
                records.Remove(mine);
                records.Insert(0, mine);
            }
            return records;
        }

        /// <summary>
        /// The start of every occurrence: the appointment's own, or those of its recurrence.
        /// </summary>
        private static List<DateTime> Occurrences(Appointment appt)
        {
            DateTime start = ActivityRules.DateOf(appt.DateTime).Value;
            List<DateTime> starts = new List<DateTime>();
            if (appt.IsRecurring.Value == 0)
            {
                starts.Add(start);
                return starts;
            }
            int frequency = appt.RecurringFrequency.Value;
            if (frequency < 1 || frequency > 4)
                throw new MxException("Say how often the appointment recurs.", "RecurringFrequency " + frequency.ToString(CultureInfo.InvariantCulture) + " is not 1 (daily), 2 (weekly), 3 (monthly) or 4 (yearly).");
            int count = appt.RecurringOccurrences.Value;
            DateTime? until = ActivityRules.DateOf(appt.RecurringEndDate);
            if (count <= 0 && !until.HasValue)
                throw new MxException("Say how many times or until when the appointment recurs.", "RecurringOccurrences is 0 and RecurringEndDate is empty.");
            DateTime? from = ActivityRules.DateOf(appt.RecurringStartDate);
            DateTime day = (from.HasValue ? from.Value.Date : start.Date) + start.TimeOfDay;
            const int Limit = 500;
            for (int step = 0; starts.Count < Limit && (count <= 0 || starts.Count < count); step++)
            {
                DateTime next = frequency == 1 ? day.AddDays(step) : frequency == 2 ? day.AddDays(7 * step)
                    : frequency == 3 ? day.AddMonths(step) : day.AddYears(step);
                if (until.HasValue && next.Date > until.Value.Date)
                    break;
                bool weekend = next.DayOfWeek == DayOfWeek.Saturday || next.DayOfWeek == DayOfWeek.Sunday;
                if (weekend && frequency == 1 && appt.RecurringSkipWeekend.Value != 0)
                    continue;
                if (weekend && appt.RecurringMoveToWeekday.Value != 0)
                    next = next.AddDays(next.DayOfWeek == DayOfWeek.Saturday ? 2 : 1);
                if (!starts.Contains(next))
                    starts.Add(next);
            }
            if (starts.Count == 0)
                throw new MxException("The appointment has no occurrence.", "No day of the recurrence falls before its end date.");
            return starts;
        }

        /// <summary>
        /// A record's start is required; its end follows the duration (or the duration the end),
        /// and the alarm and notification times the lead minutes.
        /// </summary>
        private static void Normalize(Appointment appt)
        {
            DateTime? start = ActivityRules.DateOf(appt.DateTime);
            if (!start.HasValue)
                throw new MxException("An appointment needs a date and time.", "The appointment's DateTime '" + appt.DateTime.StoredValue + "' is not a date.");
            if (appt.DurationMinutes.Value < 0 || appt.LeadMinutes.Value < 0 || appt.LeadEmailMinutes.Value < 0)
                throw new MxException("Durations and lead times can't be negative.", "DurationMinutes, LeadMinutes and LeadEmailMinutes must be 0 or more.");
            DateTime? end = ActivityRules.DateOf(appt.EndDateTime);
            if (appt.DurationMinutes.Value == 0 && end.HasValue && end.Value > start.Value)
                appt.DurationMinutes.Value = (int)(end.Value - start.Value).TotalMinutes;
            appt.EndDateTime.SetValue(start.Value.AddMinutes(appt.DurationMinutes.Value));
            ActivityRules.SetDate(appt.LeadDateTime, appt.Alarm.Value != 0 ? start.Value.AddMinutes(-appt.LeadMinutes.Value) : (DateTime?)null);
            ActivityRules.SetDate(appt.LeadEmailDateTime, appt.Email.Value != 0 ? start.Value.AddMinutes(-appt.LeadEmailMinutes.Value) : (DateTime?)null);
        }

        private static Appointment Clone(Appointment appt)
        {
            Appointment copy = (Appointment)Activator.CreateInstance(appt.GetType());
            copy.SetValues(appt.GetValues());
            copy.Key = null;
            return copy;
        }

        private static Dictionary<string, string> RecurrenceOf(Appointment appt)
        {
            Dictionary<string, string> values = appt.GetValues();
            return values.Where(v => v.Key.StartsWith("Recurring", StringComparison.OrdinalIgnoreCase) || string.Equals(v.Key, "IsRecurring", StringComparison.OrdinalIgnoreCase))
                .ToDictionary(v => v.Key, v => v.Value);
        }

        /// <summary>
        /// Gives another record of the appointment the changed record's shared values; another
        /// occurrence keeps its day and takes the new time of day.
        /// </summary>
        private static void TakeShared(Appointment other, Appointment changed, bool sameOccurrence)
        {
            DateTime otherStart = ActivityRules.DateOf(other.DateTime).Value;
            DateTime changedStart = ActivityRules.DateOf(changed.DateTime).Value;
            foreach (KeyValuePair<string, string> value in changed.GetValues())
                if (!OwnFields.Contains(value.Key))
                    other.SetValue(value.Key, value.Value);
            other.DateTime.SetValue(sameOccurrence ? changedStart : otherStart.Date + changedStart.TimeOfDay);
            other.EndDateTime.StoredValue = null;
        }

        /// <summary>
        /// The records a change reaches: the record, the other users' records of the same
        /// occurrence (forAllGroup) and the records of the set's other occurrences
        /// (forAllRecurring: the same user's, or everyone's with forAllGroup).
        /// </summary>
        private List<Appointment> Affected(Appointment appt, bool forAllGroup, bool forAllRecurring)
        {
            List<Appointment> candidates;
            string set = forAllRecurring ? Store.Linked(RecurringSetLink, null, appt.Key).FirstOrDefault() : null;
            if (set != null)
                candidates = Store.Linked(RecurringSetLink, set, null).Select(k => Store.Read<Appointment>(k)).Where(a => a != null).ToList();
            else
                candidates = GroupOf(appt.RecordId.Value);
            List<Appointment> affected = new List<Appointment> { appt };
            affected.AddRange(candidates.Where(a => a.Key != appt.Key
                && (forAllGroup || string.Equals(a.OwnerId.Value, appt.OwnerId.Value, StringComparison.OrdinalIgnoreCase))));
            return affected;
        }

        /// <summary>
        /// Every user's record of one occurrence.
        /// </summary>
        private List<Appointment> GroupOf(int recordId)
        {
            return Store.ReadAll<Appointment>().Where(a => a.RecordId.Value == recordId && !ActivityRules.IsTemplate(Store, a.IsTemplated, Store.ParentOf(a.Key))).ToList();
        }

        /// <summary>
        /// Makes the users of one occurrence those given: new users get a record like the others,
        /// users left out lose theirs (the record being changed stays).
        /// </summary>
        private void SyncUsers(int recordId, List<User> users, string changedKey)
        {
            Dictionary<string, User> usersById = UsersById();
            List<Appointment> group = GroupOf(recordId);
            if (group.Count == 0)
                return;
            Appointment model = group.FirstOrDefault(a => a.Key == changedKey) ?? group[0];
            List<string> wanted = users.Select(u => u.Key).ToList();
            foreach (Appointment record in group.ToList())
            {
                string owner = UserKeyOf(record, usersById);
                if (record.Key != changedKey && (owner == null || !wanted.Contains(owner)))
                {
                    Store.Delete(record.Key);
                    group.Remove(record);
                }
                else if (owner != null && !wanted.Contains(owner))
                    wanted.Add(owner);
            }
            foreach (User user in users.Where(u => !group.Any(a => string.Equals(a.OwnerId.Value, u.UserId.Value, StringComparison.OrdinalIgnoreCase))))
            {
                Appointment record = Clone(model);
                record.OwnerId.Value = user.UserId.Value;
                record.Alarm.Value = 0;
                record.SnoozeEndDateTime.StoredValue = null;
                Normalize(record);
                InsertObject(record);
                foreach (string link in MemberLinks.Where(l => l != UserLink))
                    SetLinks(record.Key, link, Store.Linked(link, model.Key, null));
                foreach (string set in Store.Linked(RecurringSetLink, null, model.Key))
                    Store.Link(RecurringSetLink, set, record.Key);
                AppointmentDescription description = Store.ReadChildren<AppointmentDescription>(model.Key).FirstOrDefault();
                if (description != null)
                    WriteDescription(record.Key, description.Text.Value);
                group.Add(record);
            }
            foreach (Appointment record in group)
            {
                SetLinks(record.Key, UserLink, wanted);
                record.IsGroup.Value = group.Count > 1 ? 1 : 0;
                Store.Update(record);
            }
        }

        private AppointmentList ReadSpecial(string appointmentKey, string userKey, string abEntryKey, HashSet<string> planKeys, string startDate, string endDate, bool incompleteOnly, int maxRecords)
        {
            DateTime? from = Bound(startDate, false, "The start date");
            DateTime? to = Bound(endDate, true, "The end date");
            HashSet<string> owners = null;
            if (!string.IsNullOrEmpty(userKey))
            {
                owners = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                User user = Store.Read<User>(userKey);
                if (user != null)
                    owners.Add(user.UserId.Value);
                else if (Store.Read<Group>(userKey) != null)
                    foreach (string member in Store.Linked(GroupMemberLink, userKey, null))
                    {
                        User inGroup = Store.Read<User>(member);
                        if (inGroup != null)
                            owners.Add(inGroup.UserId.Value);
                    }
                else
                    throw new MxException("The user was not found.", "No user or group has the key '" + userKey + "'.");
            }
            HashSet<string> ofEntry = string.IsNullOrEmpty(abEntryKey) ? null : new HashSet<string>(Store.Linked(EntryLink, null, abEntryKey));
            IEnumerable<Appointment> candidates = string.IsNullOrEmpty(appointmentKey)
                ? Store.ReadAll<Appointment>()
                : new[] { Store.Read<Appointment>(appointmentKey) }.Where(a => a != null);
            List<Appointment> found = candidates.Where(a => (owners == null || owners.Contains(a.OwnerId.Value ?? ""))
                && (ofEntry == null || ofEntry.Contains(a.Key) || a.ParentKey.Value == abEntryKey)
                && (!incompleteOnly || a.Completed.Value == 0)
                && InRange(a, from, to))
                .Where(a =>
                {
                    string parent = Store.ParentOf(a.Key);
                    return !ActivityRules.IsTemplate(Store, a.IsTemplated, parent) && (planKeys == null || planKeys.Contains(parent ?? ""));
                })
                .OrderBy(a => ActivityRules.DateOf(a.DateTime)).ToList();
            AppointmentList list = new AppointmentList();
            foreach (Appointment appt in maxRecords > 0 ? found.Take(maxRecords) : found)
            {
                Describe(appt);
                list.Add(appt);
            }
            return list;
        }

        private static bool InRange(Appointment appt, DateTime? from, DateTime? to)
        {
            DateTime? start = ActivityRules.DateOf(appt.DateTime);
            if (!start.HasValue)
                return false;
            DateTime end = ActivityRules.DateOf(appt.EndDateTime) ?? start.Value;
            if (end < start.Value)
                end = start.Value;
            return (!to.HasValue || start.Value <= to.Value) && (!from.HasValue || end >= from.Value);
        }

        /// <summary>
        /// A bound of a date range; an upper bound that names a day takes in the whole day.
        /// </summary>
        private static DateTime? Bound(string text, bool upper, string what)
        {
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
                return null;
            DateTime date;
            bool dateOnly;
            if (!SearchEvaluator.TryDate(text, out date, out dateOnly))
                throw new MxException("Invalid date.", what + " '" + text + "' is not a date.");
            return upper && dateOnly ? date.AddDays(1).AddTicks(-1) : date;
        }

        private static DateTime? DayOf(string text)
        {
            DateTime date;
            bool dateOnly;
            return SearchEvaluator.TryDate(text, out date, out dateOnly) ? date.Date : (DateTime?)null;
        }

        /// <summary>
        /// What a record is read with: its members, entries and the flags for the logged-in user.
        /// </summary>
        private void Describe(Appointment appt)
        {
            List<AppMember> users = new List<AppMember>();
            foreach (string key in Store.Linked(UserLink, appt.Key, null))
            {
                User user = Store.Read<User>(key);
                if (user != null)
                    users.Add(new AppMember(key) { Id = user.UserId.Value, DisplayName = string.IsNullOrEmpty(user.DisplayName) ? user.UserId.Value : user.DisplayName });
            }
            appt.Users = new AppMemberList();
            appt.Users.AddRange(Sorted(users));
            appt.Resources = new AppMemberList();
            appt.Resources.AddRange(ResourceMembers(Store.Linked(ResourceLink, appt.Key, null)));
            appt.Locations = new AppMemberList();
            appt.Locations.AddRange(ResourceMembers(Store.Linked(LocationLink, appt.Key, null)));
            foreach (string place in Store.Linked(LocationTextLink, appt.Key, null))
                appt.Locations.Add(new AppMember { Id = place, DisplayName = place });
            appt.AbEntryKeys = new ArrayList();
            appt.AbEntryNames = new ArrayList();
            foreach (string key in Store.Linked(EntryLink, appt.Key, null))
            {
                MxAbObject entry = ActivityRules.Find(Store, key);
                string name = entry == null ? null : entry.GetFieldValue("FullName");
                if (string.IsNullOrEmpty(name) && entry != null)
                    name = entry.GetFieldValue("CompanyName");
                appt.AbEntryKeys.Add(key);
                appt.AbEntryNames.Add(name ?? "");
            }
            appt.IsModifiable = IsChangeable(appt);
            string parent = Store.ParentOf(appt.Key);
            ActionPlan plan = ActivityRules.PlanOf(Store, parent);
            appt.IsScheduledActionPlanAppointment = plan != null && !plan.IsTemplate;
        }

        private IEnumerable<AppMember> Sorted(List<AppMember> users)
        {
            if (sortedUsers == null)
                return users;
            List<string> order = new List<string>();
            foreach (object item in sortedUsers)
            {
                Option option = item as Option;
                MxObject obj = item as MxObject;
                order.Add(option != null ? option.FieldValue : obj != null ? obj.Key : Convert.ToString(item, CultureInfo.InvariantCulture));
            }
            return users.OrderBy(u =>
            {
                int at = order.IndexOf(u.Key);
                if (at < 0)
                    at = order.FindIndex(o => string.Equals(o, u.Id, StringComparison.OrdinalIgnoreCase));
                return at < 0 ? int.MaxValue : at;
            }).ToList();
        }

        private IEnumerable<AppMember> ResourceMembers(IEnumerable<string> keys)
        {
            foreach (string key in keys)
            {
                Resource resource = Store.Read<Resource>(key);
                if (resource != null)
                    yield return new AppMember(key) { Id = resource.Name.Value, DisplayName = resource.Name.Value };
            }
        }

        private AppMemberList MembersOf(ResourceType type)
        {
            AppMemberList members = new AppMemberList();
            members.AddRange(new ResourceAccess(Session).ListOf(type).Select(r => new AppMember(r.Key) { Id = r.Name.Value, DisplayName = r.Name.Value }));
            return members;
        }

        private List<string> RequireResources(List<string> keys, ResourceType type)
        {
            foreach (string key in keys)
            {
                Resource resource = Store.Read<Resource>(key);
                if (resource == null || resource.Type != type)
                    throw new MxException(type == ResourceType.Locations ? "The location was not found." : "The resource was not found.",
                        "'" + key + "' is not a " + (type == ResourceType.Locations ? "location." : "resource."));
            }
            return keys;
        }

        /// <summary>
        /// Makes the members of one kind of a record exactly those given.
        /// </summary>
        private void SetLinks(string recordKey, string kind, IEnumerable<string> keys)
        {
            List<string> wanted = keys.ToList();
            foreach (string key in Store.Linked(kind, recordKey, null))
                if (!wanted.Contains(key))
                    Store.Unlink(kind, recordKey, key);
            foreach (string key in wanted)
                Store.Link(kind, recordKey, key);
        }

        private void WriteDescription(string recordKey, string text)
        {
            AppointmentDescription description = Store.ReadChildren<AppointmentDescription>(recordKey).FirstOrDefault();
            if (description == null)
            {
                description = new AppointmentDescription();
                description.Text.Value = text;
                Store.Insert(description, recordKey);
            }
            else
            {
                description.Text.Value = text;
                Store.Update(description);
            }
        }

        private Dictionary<string, User> UsersById()
        {
            Dictionary<string, User> users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
            foreach (User user in Store.ReadAll<User>())
                if (!string.IsNullOrEmpty(user.UserId.Value))
                    users[user.UserId.Value] = user;
            return users;
        }

        private static string UserKeyOf(Appointment appt, Dictionary<string, User> usersById)
        {
            User user;
            return appt.OwnerId.Value != null && usersById.TryGetValue(appt.OwnerId.Value, out user) ? user.Key : null;
        }

        private List<Appointment> ReadForChange(ArrayList keys)
        {
            List<Appointment> records = ActivityRules.Keys(keys).Select(k => ReadObject<Appointment>(k)).ToList();
            foreach (Appointment record in records)
                RequireChangeable(record);
            return records;
        }

        private bool IsChangeable(Appointment appt)
        {
            return string.Equals(appt.OwnerId.Value, Session.UserId, StringComparison.OrdinalIgnoreCase)
                || appt.Creator.Value == Session.UserKey || Session.IsAdministrator();
        }

        private void RequireChangeable(Appointment appt)
        {
            if (!IsChangeable(appt))
                throw new MxException("You are not allowed to change this appointment.", "Only its user, its creator or an administrator changes appointment '" + appt.Key + "'.");
        }

        #endregion
    }
}
