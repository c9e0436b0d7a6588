using System;
using System.Web.UI;

namespace Valraria.Employee.Panels
{
	/// <summary>
	/// The base of the header's side panels (Panels/*.ascx): on a post-back it runs the panel's
	/// PostBack handler during Init and keeps its result for the header.
	/// </summary>
	public class Panel : UserControl
	{
		protected delegate bool PostBackHandler();
		protected event PostBackHandler PostBack;
		public bool PanelPostBackResult = false;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			PanelPostBackResult = false;
			if (IsPostBack && PostBack != null)
				PanelPostBackResult = PostBack();
		}
	}
}
