/*
 * A tab content control with no behaviour of its own; OnInit runs the empty InitializeComponent,
 * then base initialization.
 */
using System;

using Valraria.Web.UI;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public class OpportunityNotes : MaxCaseContentControl
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{

		}
		#endregion
	}
}
