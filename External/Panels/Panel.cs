/*
 * Base user control that runs a subclass's PostBack handler during OnInit on postbacks and stores
 * its result in PanelPostBackResult; handlers must be subscribed before OnInit runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valraria.External.Panels
{
	public class Panel : UserControl
	{
		protected delegate bool PostBackHandler();
		protected  event PostBackHandler PostBack;
		public bool PanelPostBackResult = false;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Clean it out...
			PanelPostBackResult = false;
			if (IsPostBack)
				if (PostBack != null)
				{
					PanelPostBackResult = PostBack();
					Trace.Write("PANEL: POSTBACK HANDLING... RESULT: " + PanelPostBackResult);
				}
		}

	}
}
