namespace Valraria.Employee
{
	/// <summary>
	/// The note types the phone dialer records (a note's Type: 0 a note written by hand, 2 a phone
	/// call, 3 a timed activity, as the notes tab and the timer use them).
	/// </summary>
	public enum activityType
	{
		PhoneCall = 2
	}
}
