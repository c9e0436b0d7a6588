using System;
using System.Web.UI.MobileControls;

using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.Opportunities
{
	/// <summary>
	/// Mobile page that runs the opportunity search saved in the session under "__opp_srchstr" and
	/// lists each opportunity as a link to its details.
	/// </summary>
	public class SearchResults : MobilePage
	{
		protected Panel bPanel;
		protected Form SearchResultForm;

		private StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, EventArgs e)
		{
			//page must have session to continue
			SessionManagement.CheckAccess(this);

			m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];

			if (SessionManagement.CurrentUser(this).Rights.OpportunityRead.Value == false)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_OPP_VIEW"));
				return;
			}

			if (Session["__opp_srchstr"] != null)
				DisplaySearchResults((string) Session["__opp_srchstr"]);
		}

		private void DisplaySearchResults(string SearchString)
		{
			OpportunityAccess opp_access = SessionManagement.ABMaster(this).CreateOpportunityAccess(SessionManagement.LoginString(this));
			OpportunityList results = opp_access.ReadList(SearchString);

			Label label = (Label) SearchResultForm.FindControl("SearchResultLabel");
			if (results.Count == 0)
				label.Text = m_StrMgr.GetString(-1, "MSG_STR_OPP_FOUND_NOTHING");
			else if (results.Count == 1)
				label.Text = m_StrMgr.GetString(-1, "MSG_STR_OPP_FOUND_ONE");
			else
				label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_STR_OPP_FOUND_RECS"), results.Count);

			foreach (Opportunity opp in results)
			{
				//create a link for each opportunity found
				Link link = new Link();
				link.Text = opp.Objective.Value;
				link.Wrapping = Wrapping.Wrap;
				link.Alignment = Alignment.Left;
				link.NavigateUrl = "Details.aspx?key=" + Server.UrlEncode(opp.Key);

				Panel panel = new Panel();
				panel.Controls.Add(link);
				bPanel.Controls.Add(panel);
			}
		}
	}
}
