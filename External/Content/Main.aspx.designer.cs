namespace Valraria.External.Content.MyWorkDay
{
	public partial class MyWorkDay
	{
		protected System.Web.UI.WebControls.PlaceHolder phNewsFrame;
		protected System.Web.UI.WebControls.PlaceHolder phEventsFrame;
	}
}
