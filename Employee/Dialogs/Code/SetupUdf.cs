namespace Valraria.Employee.Comparers
{
	/// <summary>
	/// User-defined field setups by name (the shared RenvaZa comparer).
	/// </summary>
	public class UdfSetupComparer : RenvaZa.Comparers.UdfSetupComparer
	{
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// The UDF setup tab's tree: Mono's TreeView raises SelectedNodeChanged again when code deselects a node, and the
	/// tab deselects the chosen node in its handler, which then ran again with no node. This one raises it once, for
	/// the node the user clicked, as the framework does.
	/// </summary>
	public class ClickedTreeView : System.Web.UI.WebControls.TreeView
	{
		private bool clicked;

		protected override void RaisePostBackEvent(string eventArgument)
		{
			clicked = true;
			try
			{
				base.RaisePostBackEvent(eventArgument);
			}
			finally
			{
				clicked = false;
			}
		}

		protected override void OnSelectedNodeChanged(System.EventArgs e)
		{
			if (!clicked)
				return;
			clicked = false;
			base.OnSelectedNodeChanged(e);
		}
	}
}
