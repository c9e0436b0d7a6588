/*
 * String constants naming date filter choices; each value is spelled the same as its constant's
 * name.
 */
namespace Valraria.External.StaticClasses
{
	public class FilterValue   
	{
		public const string All = "All";
		public const string Today = "Today";
		public const string Tomorrow = "Tomorrow";
		public const string Yesterday = "Yesterday";
		public const string ThisWeek = "ThisWeek";
		public const string NextWeek = "NextWeek";
		public const string Custom = "Custom";	
	}
}
