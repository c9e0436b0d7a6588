/*
 * Builds appointment conflict messages. Each ConflictRecord describes one attendee's clash.
 * ConflictRecordGroup collects the records for one appointment key, including those that
 * AppointmentAccess.IsTheSameAppointment treats as the same appointment. The group then joins all
 * attendee names into one message, with commas for plain text or with line breaks for the tabbed
 * dialog.
 */
using System;
using System.Collections;

namespace Valraria.Employee
{
	public class ConflictRecord
	{
        public string ConflictAppointmentKey;
		public string	DateString;
		public string	AttendeeName;
        public string ActivityText;
        public string ObjectType;

        public ConflictRecord(string Key)
		{
            ConflictAppointmentKey = Key;
		}

        /// <summary>
        /// Reads the format string from the resource manager under "MSG_APPT_CONFLICT". Placeholder
        /// {0} gets AttendeeName, {1} ObjectType and {2} DateString. GetDetails passes the same
        /// arguments to the compiled resource string.
        /// </summary>
        public string GetCCMessage(RenvaZa.StrResourceMgr strResMgr)
        {
            return string.Format(strResMgr.GetString(-1, "MSG_APPT_CONFLICT"),
                                AttendeeName, ObjectType, DateString);
        }

        public string GetDetails()
        {
            return string.Format(Resources.Employee.MSG_APPT_CONFLICT_DETAIL, 
                                    AttendeeName, ObjectType, DateString);
        }
	}

    public class ConflictRecordGroup
    {
        // Used as a way of grouping conflict records by appointment Key... for repeating appointments.
        private string Key;
        private ArrayList Records;

        public ConflictRecordGroup(string key)
        {
            Key = key;
            Records = new ArrayList();
        }

        /// <summary>
        /// A record whose key neither equals the group key nor counts as the same appointment is
        /// dropped without notice.
        /// </summary>
        public void AddConflict(ConflictRecord cr)
        {
            if (cr.ConflictAppointmentKey.CompareTo(Key) == 0 || Valraria.Data.AppointmentAccess.IsTheSameAppointment(cr.ConflictAppointmentKey, Key))
            {
                Records.Add(cr);
            }
        }

        /// <summary>
        /// The date comes from the last record and the activity text from the first, so the group
        /// must hold at least one record. Names "Ann" and "Bob" build "Ann, Bob, ", and trimming
        /// the last two characters gives "Ann, Bob".
        /// </summary>
        public string GetCCMessage()
        {
            string AttendeeNames = string.Empty;
            string DateString = string.Empty;

            foreach (ConflictRecord x in Records)
            {
                DateString = x.DateString;
                AttendeeNames += x.AttendeeName + ", ";
            }

            if (AttendeeNames.Length > 0)
            {
                AttendeeNames = AttendeeNames.Substring(0, AttendeeNames.Length - 2);
            }
            return String.Format("This appointment conflicts with another ({2}) appointment on {0} for:\n{1}", DateString, AttendeeNames, ((ConflictRecord)Records[0]).ActivityText);
        }

        public string GetCCMessageForTabbedDialog()
        {
            string AttendeeNames = string.Empty;
            string DateString = string.Empty;

            foreach (ConflictRecord x in Records)
            {
                DateString = x.DateString;
                AttendeeNames += x.AttendeeName + @"<br />";
            }

            if (AttendeeNames.Length > 0)
            {
                // Trims the trailing break by its own length, six characters, so "Ann<br />Bob<br
                // />" becomes "Ann<br />Bob".
                AttendeeNames = AttendeeNames.Substring(0, AttendeeNames.Length - @"<br />".Length);
            }
            return String.Format("This appointment conflicts with another ({2}) appointment on {0} for:<br />{1}", DateString, AttendeeNames, ((ConflictRecord)Records[0]).ActivityText);
        }
    }
}
