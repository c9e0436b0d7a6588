using System;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public MECISyncScheduleAccess CreateMECISyncScheduleAccess(string loginString)
        {
            return new MECISyncScheduleAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The schedules of a user's synchronization with a device or an outside database: one per
    /// user (MaxUserId) and table (SyncTable); a child table's schedule (notes, documents) names
    /// the table it belongs to in MaxExtraInfo.
    /// </summary>
    public partial class MECISyncScheduleAccess : MxAccess
    {
        internal MECISyncScheduleAccess(MxSession session) : base(session) { }

        public MECISyncScheduleList ReadList(string sSearchString, int iMaxRecords = 0)
        {
            MECISyncScheduleList list = new MECISyncScheduleList();
            list.AddRange(ReadObjects<MECISyncSchedule>(sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// Whether the user has an enabled schedule for the table (of the parent table, when one
        /// is given).
        /// </summary>
        public bool RecordExists(string sUserId, string sSyncTable, string sParent)
        {
            // Only enabled schedules count; a null or empty parent matches a schedule with any
            // MaxExtraInfo.
            return Store.ReadAll<MECISyncSchedule>().Any(s => s.Enabled.Value != 0
                && string.Equals(s.MaxUserId.Value, sUserId, StringComparison.OrdinalIgnoreCase)
                && string.Equals(s.SyncTable.Value, sSyncTable, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(sParent) || string.Equals(s.MaxExtraInfo.Value, sParent, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Stores a new schedule; it gets its key and record id. One schedule per user, table and
        /// parent table.
        /// </summary>
        public void Insert(MECISyncSchedule schedule)
        {
            // Validate runs first, so a rejected schedule is never stored.
            Validate(schedule);
            InsertObject(schedule);
            uint machine, sequence;
            MxStore.SplitKey(schedule.Key, out machine, out sequence);
            // The record id is the sequence part of the key that InsertObject assigned, so it is
            // only known after the insert and needs the second save below.
            schedule.RecordId.Value = (int)sequence;
            Store.Update(schedule);
        }

        /// <summary>
        /// Saves a stored schedule; its record id stays.
        /// </summary>
        public void Update(MECISyncSchedule schedule)
        {
            MECISyncSchedule stored = ReadObject<MECISyncSchedule>(schedule.Key);
            // Keeps the stored record id, so a caller's value for it is ignored.
            schedule.RecordId.Value = stored.RecordId.Value;
            Validate(schedule);
            UpdateObject(schedule);
        }

        public void Delete(string sKey)
        {
            DeleteObject<MECISyncSchedule>(sKey);
        }

        private void Validate(MECISyncSchedule schedule)
        {
            if (string.IsNullOrWhiteSpace(schedule.MaxUserId.Value) || string.IsNullOrWhiteSpace(schedule.SyncTable.Value))
                throw new MxException("A sync schedule needs a user and a table.", "MaxUserId or SyncTable is empty.");
            // The user id is matched without regard to case, as in the uniqueness check below.
            if (!Store.ReadAll<User>().Any(u => string.Equals(u.UserId.Value, schedule.MaxUserId.Value, StringComparison.OrdinalIgnoreCase)))
                throw new MxException("The user was not found.", "No user has the id '" + schedule.MaxUserId.Value + "'.");
            if (schedule.Enabled.Value != 0 && schedule.Enabled.Value != 1)
                throw new MxException("Invalid sync schedule.", "Enabled is " + schedule.Enabled.Value.ToString(CultureInfo.InvariantCulture) + "; it must be 0 or 1.");
            // The schedule's own key is skipped so that Update does not clash with its stored
            // copy; a null and an empty MaxExtraInfo count as the same parent.
            bool taken = Store.ReadAll<MECISyncSchedule>().Any(s => s.Key != schedule.Key
                && string.Equals(s.MaxUserId.Value, schedule.MaxUserId.Value, StringComparison.OrdinalIgnoreCase)
                && string.Equals(s.SyncTable.Value, schedule.SyncTable.Value, StringComparison.OrdinalIgnoreCase)
                && string.Equals(s.MaxExtraInfo.Value ?? "", schedule.MaxExtraInfo.Value ?? "", StringComparison.OrdinalIgnoreCase));
            if (taken)
                throw new MxException("The user already has a schedule for this table.", "User '" + schedule.MaxUserId.Value + "', table '" + schedule.SyncTable.Value + "'.");
        }
    }
}
