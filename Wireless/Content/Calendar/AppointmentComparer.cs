using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// Summary description for AppointmentComparer.
	/// </summary>
	public class AppointmentComparer : IComparer	
	{
		#region IComparer Members

		/// <summary>
		/// Sort appointments so that the earliest appointment comes first.
		/// </summary>
		/// <param name="x">Appointment</param>
		/// <param name="y">Appointment</param>
		public int Compare(object x, object y)
		{
			// Sorts earliest first. Each appointment's DateTime string is parsed with the current
			// culture, so an unparseable value throws, as does an argument that is not an
			// Appointment.
			Appointment obj1 = (Appointment) x;
			Appointment obj2 = (Appointment) y;

			DateTime dateTime1 = DateTime.Parse(obj1.DateTime.Value);
			DateTime dateTime2 = DateTime.Parse(obj2.DateTime.Value);

			return Comparer.DefaultInvariant.Compare(   dateTime1.Ticks, dateTime2.Ticks );
		}

		#endregion
	}
}
