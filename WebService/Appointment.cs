/*
 * Carries one appointment, with its timing, alarm, recurrence and ownership values held in Mx
 * fields that are created up front. The three AppMember arrays and the two ArrayLists are the only
 * reference fields left null, so readers must check them before use. XmlInclude lets an
 * ActionPlanAppointment travel wherever an Appointment is declared, as in ActionPlan.Appointments.
 */
using System;
using System.Collections;
using Valraria.Data;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(ActionPlanAppointment))]
public class Appointment : MxAbObject
{
    public MxString OwnerId = new MxString();
    public MxInteger RecordId = new MxInteger();
    public MxDateTime DateTime = new MxDateTime();
    /// <summary>
    /// EndDateTime and DurationMinutes are stored independently, and nothing in this class derives
    /// one from the other.
    /// </summary>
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
    public bool IsModifiable;
    public bool IsTemplated;
    public bool IsScheduledActionPlanAppointment;
    /// <summary>
    /// ArrayList is untyped, so XmlSerializer records each element with its runtime type. Names and
    /// keys sit in separate lists, and nothing enforces a pairing between them.
    /// </summary>
    public ArrayList AbEntryNames;
    public ArrayList AbEntryKeys;
    /// <summary>
    /// Typed as AppMember, so each slot may hold a User, which AppMember declares for
    /// serialization.
    /// </summary>
    public AppMember[] Locations;
    public AppMember[] Resources;
    public AppMember[] Users;

	public Appointment()
	{

	}
}
