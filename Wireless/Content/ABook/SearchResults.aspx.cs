using System;
using System.Web.UI.MobileControls;

using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.ABook
{
	/// <summary>
	/// Mobile page that runs the address book search the portal, the intro page or the address book
	/// search form saved in the session under "__ab_srchstr" (or an entry's contacts search, "__ab_cntctssrchstr",
	/// with contacts=1) and lists each entry as a link to its details.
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

			if (SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value == false)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_ABOOK_VIEW_ENTRIES"));
				return;
			}

			// contacts=1: the contacts of the entry whose details linked here, which it saved as "__ab_cntctssrchstr".
			string searchString = (string) Session[Request.QueryString["contacts"] == "1" ? "__ab_cntctssrchstr" : "__ab_srchstr"];
			if (searchString != null)
				DisplaySearchResults(searchString);
		}

		private void DisplaySearchResults(string SearchString)
		{
			AbEntryAccess ab_access = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));
			AbEntryList results = ab_access.ReadList(SearchString);

			Label label = (Label) SearchResultForm.FindControl("SearchResultLabel");
			if (results.Count == 0)
				label.Text = m_StrMgr.GetString(-1, "MSG_STR_AB_FOUND_NOTHING");
			else if (results.Count == 1)
				label.Text = m_StrMgr.GetString(-1, "MSG_STR_AB_FOUND_ONE");
			else
				label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_STR_AB_FOUND_RECS"), results.Count);

			foreach (AbEntry entry in results)
			{
				//create a link for each entry found
				Link link = new Link();
				link.Text = EntryName(entry);
				link.Wrapping = Wrapping.Wrap;
				link.Alignment = Alignment.Left;
				link.NavigateUrl = "Details.aspx?key=" + Server.UrlEncode(entry.Key);

				Panel panel = new Panel();
				panel.Controls.Add(link);
				bPanel.Controls.Add(panel);
			}
		}

		private static string EntryName(AbEntry entry)
		{
			if (entry is Company)
				return ((Company) entry).CompanyName.Value;
			if (entry is Individual)
				return (((Individual) entry).FirstName.Value + " " + ((Individual) entry).LastName.Value).Trim();
			if (entry is Contact)
				return (((Contact) entry).FirstName.Value + " " + ((Contact) entry).LastName.Value).Trim();
			return entry.FullName.Value;
		}
	}
}
