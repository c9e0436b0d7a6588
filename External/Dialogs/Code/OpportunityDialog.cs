using System;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// The opportunity dialog (Dialogs/TabbedDialogs/Opportunity.aspx, which TabDialogFrame.aspx?TabDialog=Opportunity
	/// loads): the tabs of the "opp" dialog of config/DialogTabs.xml; the opportunity of the request's key, shown, or
	/// a new one under the entry masterKey names, edited. Save and OK have the opportunity tab save it (ActionUpdate).
	/// </summary>
	public class OpportunityDialog : MaxTabbedOpportunityDialog
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			WindowTabs.LoadFromXML("opp", Request.PhysicalApplicationPath + "/config/DialogTabs.xml",
				Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/", new MaxWindowTabAccessRight[0]);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (IsPostBack)
				return;
			ActionsFooter.setOKBtnText(((RenvaZa.StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "GEN_DIALOG_OK"));
			if (!string.IsNullOrEmpty(Request["key"]))
			{
				CurrentEntry = ReadEntry(Request["key"]);
				Mode = MaxTabbedDialogMode.View;
			}
			else
			{
				CurrentEntry = null;
				PreviousEntryKey = Request["masterKey"];
				Mode = MaxTabbedDialogMode.Edit;
			}
			ActionsFooter.SwitchMode();
		}

		protected override bool OnActionClick(MaxActionEventArgs args)
		{
			bool save = args.ActionButton == MaxActionEnum.Save || args.ActionButton == MaxActionEnum.OK;
			bool result = base.OnActionClick(save ? new MaxActionEventArgs(MaxActionEnum.ActionUpdate) : args);
			if (save && result)
			{
				Mode = MaxTabbedDialogMode.View;
				if (args.ActionButton == MaxActionEnum.OK)
					Close();
			}
			ActionsFooter.SwitchMode();
			if (Content != null)
				Content.RefreshContent();
			return result;
		}
	}
}
