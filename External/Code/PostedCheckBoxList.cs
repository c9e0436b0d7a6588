using System.Web.UI.WebControls;

namespace Valraria.External
{
	/// <summary>
	/// The check box list the portal's pages get (Web.config maps asp:CheckBoxList to it): Mono's
	/// CheckBoxList keeps the boxes as the view state had them and ignores what the browser posts,
	/// so this one takes each item's state from the posted form as soon as the items are restored,
	/// before the page's Load and its click handlers read them.
	/// </summary>
	public class PostedCheckBoxList : CheckBoxList
	{
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			if (Page != null && Page.IsPostBack && Enabled)
				for (int i = 0; i < Items.Count; i++)
					Items[i].Selected = Page.Request.Form[UniqueID + IdSeparator + i] != null;
		}
	}
}
