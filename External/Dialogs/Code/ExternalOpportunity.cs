namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public partial class OppStatus
	{
		/// <summary>
		/// The stored (real) status numbers of the completed opportunities, as the opportunity
		/// basic-info tab compares them.
		/// </summary>
		public class Real
		{
			public const int WON = (int)RealStatus.Won;
			public const int LOST = (int)RealStatus.LostTo;
			public const int ABANDONED = (int)RealStatus.Abandoned;
			public const int SUSPENDED = (int)RealStatus.Suspended;
		}
	}
}
