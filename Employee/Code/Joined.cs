namespace Valraria.Employee
{
	// Classes the Employee pages name that the first commit holds in the External portal's code
	// (External/), compiled here as well and named as the Employee pages
	// name them.

	/// <summary>The date-range search filters of the grids (Valraria.External.DateRange).</summary>
	public class DateRange : Valraria.External.DateRange
	{
	}

	/// <summary>A count of records of one kind for the status line (Valraria.External.StatusItem).</summary>
	public class StatusItem : Valraria.External.StatusItem
	{
		public StatusItem(string type, string singular, string plural) : base(type, singular, plural)
		{
		}
	}
}
