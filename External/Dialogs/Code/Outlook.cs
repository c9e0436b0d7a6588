namespace Valraria.External
{
	/// <summary>
	/// The kinds of item the activity lists tell apart, by the numbers ObjectType.GetObjectType
	/// gives for their keys.
	/// </summary>
	public class Outlook
	{
		public const int olTask = ObjectType.Task;
		public const int olAppointment = ObjectType.Appointment;
		public const int olContact = ObjectType.Contact;
		public const int olNote = ObjectType.Note;
		public const int olCustom = ObjectType.CUSTOM;
		public const int olWGOpp = ObjectType.Opportunity;
	}
}
