using System;
using System.Collections;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The record kinds by the names the hotlist form compares ObjectType.GetObjectType with. The
	/// library keeps an action plan's task as a Task (only an action plan's appointment has a type
	/// of its own) and has no group entry record, so no key gives those two.
	/// </summary>
	public enum MxObjType
	{
		Unknown = ObjectType.Unknown,
		AbEntry = ObjectType.AbEntry,
		CSCase = ObjectType.CsCase,
		Opportunity = ObjectType.Opportunity,
		Task = ObjectType.Task,
		Company = ObjectType.Company,
		Contact = ObjectType.Contact,
		Individual = ObjectType.Individual,
		StrategyStep = ObjectType.OpportunityStep,
		Activity = ObjectType.OpportunityActivity,
		ActionPlan = ObjectType.ActionPlan,
		ActionPlanTask = 20,
		GroupEntry = 21
	}

	/// <summary>
	/// Whether a hotlist task falls on the time of another task or an appointment of the users it
	/// is checked for. PrepareCheckForTasks reads those users' tasks and appointments of the task's
	/// day; IsThereAConflict then lists the ones at that time: a task at the same date and time
	/// (a task at midnight has no time and meets none), an appointment that starts at or before it
	/// and ends after it.
	/// </summary>
	public class ConflictCheck
	{
		private readonly ArrayList m_Tasks = new ArrayList();
		private readonly ArrayList m_Appointments = new ArrayList();
		private readonly Hashtable m_Names = new Hashtable();

		public void PrepareCheckForTasks(Page page, UserAccess userAccess, AppointmentAccess appAccess, TaskAccess taskAccess, Task currentTask, ListItemCollection users)
		{
			m_Tasks.Clear();
			m_Appointments.Clear();
			string day = currentTask.DateTime.DateValue;
			foreach (ListItem user in users)
			{
				m_Names[user.Value] = user.Text;
				foreach (Task task in taskAccess.ReadList(Search.EQ("Owner", user.Value)))
					if (task.Key != currentTask.Key && task.Completed.Value == 0)
						m_Tasks.Add(task);
				if (!string.IsNullOrEmpty(day))
					foreach (Appointment appointment in appAccess.ReadListSpecial("", user.Value, "", day, day, false, 0))
						m_Appointments.Add(appointment);
			}
		}

		public bool IsThereAConflict(DateTime time, out ArrayList conflictList)
		{
			conflictList = new ArrayList();
			if (time.TimeOfDay != TimeSpan.Zero)
			{
				foreach (Task task in m_Tasks)
				{
					DateTime? at = DateOf(task.DateTime);
					if (at.HasValue && at.Value == time)
						conflictList.Add(Record(task.Key, "Task", at.Value, task.Text.Value, task.Owner.Value));
				}
			}
			foreach (Appointment appointment in m_Appointments)
			{
				DateTime? start = DateOf(appointment.DateTime);
				DateTime? end = DateOf(appointment.EndDateTime);
				if (start.HasValue && !end.HasValue)
					end = start.Value.AddMinutes(appointment.DurationMinutes.Value);
				if (start.HasValue && start.Value <= time && time < end.Value)
					conflictList.Add(Record(appointment.Key, "Appointment", start.Value, appointment.Text.Value, appointment.OwnerId.Value));
			}
			return conflictList.Count > 0;
		}

		private ConflictRecord Record(string key, string objectType, DateTime at, string text, string owner)
		{
			ConflictRecord record = new ConflictRecord(key);
			record.ObjectType = objectType;
			record.DateString = at.ToShortDateString() + " " + at.ToShortTimeString();
			record.ActivityText = text ?? "";
			record.AttendeeName = (owner != null ? m_Names[owner] as string : null) ?? "";
			return record;
		}

		private static DateTime? DateOf(MxDateTime field)
		{
			DateTime parsed;
			string text = ((field.DateValue ?? "") + " " + (field.TimeValue ?? "")).Trim();
			if (text.Length == 0)
				text = field.Value ?? "";
			if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
				return parsed;
			return null;
		}
	}

	public partial class MaxData
	{
		/// <summary>
		/// The date and time as the library stores them; the date alone when dateOnly.
		/// </summary>
		public static string ParseDateTimeToMxDateTime(DateTime datetime, bool dateOnly)
		{
			return dateOnly ? datetime.ToString(MXDATE_FORMAT) : ParseDateTimeToMxDateTime(datetime);
		}
	}
}
