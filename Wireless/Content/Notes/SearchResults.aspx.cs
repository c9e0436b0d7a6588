using System;
using System.Web.UI.MobileControls;

using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.Notes
{
	/// <summary>
	/// Mobile page that runs the note search saved in the session under "__note_srchstr" and lists
	/// each note as a link to its details; the "key" of the entry the notes belong to is passed on
	/// to the details as "parentkey".
	/// </summary>
	public class SearchResults : MobilePage
	{
		protected Panel bPanel;
		protected Form SearchResultForm;

		private Encodable CurrentKey;
		private StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, EventArgs e)
		{
			//page must have session to continue
			SessionManagement.CheckAccess(this);

			m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];

			if (SessionManagement.CurrentUser(this).Rights.NoteRead.Value == false)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_NOTE_VIEW"));
				return;
			}

			if (Request.QueryString["key"] != null)
				CurrentKey = new Encodable(this, "key");

			if (Session["__note_srchstr"] != null)
				DisplaySearchResults((string) Session["__note_srchstr"]);
		}

		private void DisplaySearchResults(string SearchString)
		{
			NoteAccess note_access = SessionManagement.ABMaster(this).CreateNoteAccess(SessionManagement.LoginString(this));
			NoteList results = note_access.ReadList(SearchString);

			Label label = (Label) SearchResultForm.FindControl("SearchResultLabel");
			if (results.Count == 0)
				label.Text = m_StrMgr.GetString(-1, "MSG_STR_NOTE_FOUND_NOTHING");
			else if (results.Count == 1)
				label.Text = m_StrMgr.GetString(-1, "MSG_STR_NOTE_FOUND_ONE");
			else
				label.Text = string.Format(m_StrMgr.GetString(-1, "MSG_STR_NOTE_FOUND_RECS"), results.Count);

			foreach (Note note in results)
			{
				string description = Common.WriteDate(this, note.DateTime.Value) + " - " + note.Text.Value;
				description = description.Replace("\r", " ").Replace("\n", "");
				if (description.Length > 30)
					description = Common.CutOff(description, 30);

				//create a link for each note found
				Link link = new Link();
				link.Text = description;
				link.Wrapping = Wrapping.Wrap;
				link.Alignment = Alignment.Left;
				link.NavigateUrl = "Details.aspx?key=" + Server.UrlEncode(note.Key);
				if (CurrentKey != null)
					link.NavigateUrl += "&parentkey=" + CurrentKey.Encoded;

				Panel panel = new Panel();
				panel.Controls.Add(link);
				bPanel.Controls.Add(panel);
			}
		}
	}
}
