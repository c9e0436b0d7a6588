using System.Collections;
using System;

namespace Valraria.Data
{
    /// <summary>
    /// One user's record of one occurrence of an appointment. The records of the users of a group
    /// appointment share RecordId; the occurrences of a recurring appointment form a recurring set.
    /// The members (users, resources, locations) and entries are kept with each record.
    /// </summary>
    public partial class Appointment : MxAbObject
    {
        public MxString OwnerId = new MxString();
        public MxInteger RecordId = new MxInteger();
        public MxDateTime DateTime = new MxDateTime();
        public MxDateTime EndDateTime = new MxDateTime();
        public MxDateTime SnoozeEndDateTime = new MxDateTime();
        public MxInteger DurationMinutes = new MxInteger();
        public MxDateTime LeadDateTime = new MxDateTime();
        public MxInteger LeadMinutes = new MxInteger();
        public MxDateTime LeadEmailDateTime = new MxDateTime();
        public MxInteger LeadEmailMinutes = new MxInteger();
        public MxString Priority = new MxString();
        public MxInteger Completed = new MxInteger();
        public MxInteger Email = new MxInteger();
        public MxInteger Alarm = new MxInteger();
        public MxInteger IconType = new MxInteger();
        public MxString Text = new MxString();
        public MxInteger Rsvp = new MxInteger();
        public MxInteger PegboardState = new MxInteger();
        public MxInteger RecurringFrequency = new MxInteger();
        public MxInteger RecurringOccurrences = new MxInteger();
        public MxInteger RecurringDayOfWeek = new MxInteger();
        public MxInteger RecurringSkipWeekend = new MxInteger();
        public MxInteger RecurringMoveToWeekday = new MxInteger();
        public MxDateTime RecurringStartDate = new MxDateTime();
        public MxDateTime RecurringEndDate = new MxDateTime();
        public MxDateTime CreationDate = new MxDateTime();
        public MxString Creator = new MxString();
        public MxInteger IsRecurring = new MxInteger();
        public MxInteger IsGroup = new MxInteger();
        public MxInteger Private = new MxInteger();
        public MxInteger Type = new MxInteger();
        public MxString ParentKey = new MxString();
        public MxString ScheduledStartTime = new MxString();
        public MxString ScheduledEndTime = new MxString();
        public MxInteger DateOffset = new MxInteger();
        public MxInteger DateOffsetUnit = new MxInteger();
        public MxInteger PersonalActivity = new MxInteger();
        public bool IsModifiable = true;
        public bool IsTemplated;
        public bool IsScheduledActionPlanAppointment;
        public ArrayList AbEntryNames = new ArrayList();
        public ArrayList AbEntryKeys = new ArrayList();
        public AppMemberList Locations = new AppMemberList();
        public AppMemberList Resources = new AppMemberList();
        public AppMemberList Users = new AppMemberList();

        public Appointment()
        {
            // The library numbers records, names their users and creator and tells groups and
            // recurring sets.
            OwnerId.Modifiable = false;
            Text.MaximumCharacters = 255;
            RecordId.Modifiable = false;
            CreationDate.Modifiable = false;
            Creator.Modifiable = false;
            IsGroup.Modifiable = false;
        }
    }
}
