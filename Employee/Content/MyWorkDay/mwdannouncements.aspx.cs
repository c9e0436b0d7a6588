/*
 * Shows company announcements one at a time, with a selection list and previous/next image
 * buttons. OnInit loads the interface strings and wires the handlers. Page_Load then checks the
 * login and builds document access from session objects on every request. On the first request
 * only, it also reads, sorts and binds the announcement list and shows the first entry. Button
 * clicks and list changes go through DisplayAnnouncement, which moves the selected index and calls
 * LoadAnnouncement to fetch, format and render the subject, date and body. The CanContinue flag,
 * cleared on failures, makes later navigation do nothing.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;
	using System.Web;
	using System.Globalization;
	using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;
	using System.Web.Security;
	using Valraria.Employee.Comparers;
	using C1.Web.UI.Controls.C1Pager;using System.Runtime.InteropServices;
	using System.Web.Caching;
	using Valraria.Employee;
	using System.Diagnostics;

	namespace Valraria.Employee.Content.MyWorkDay {

		public partial class mwdAnnouncements : System.Web.UI.Page {

			/// <summary>
			/// DisplayAnnouncement checks this flag first, so after a failed setup or first load,
			/// clicks and list changes leave the page as it is.
			/// </summary>
			private bool CanContinue = true; //init to true - set to false if error (in try..catch)

			/// <summary>
			/// Rebuilt in Page_Load on every request; the click and selection handlers run after
			/// Page_Load, so they can use it.
			/// </summary>
			private Valraria.Data.DocumentAccess docAccess;
			private string LoginString;
			private Valraria.Data.User CurrentUser;
			private RenvaZa.StrResourceMgr m_StrResMgr;

			private void SetInterfaceStrings()
			{
				// Runs from OnInit, before Page_Load, so the manager is already set when
				// Page_Load's session-expired handler calls GetString.
				m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

				//per SR 1-3122196631, need Company name as first item:
				pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " + m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ANNOUN_MODE_TITLE");
				Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_CO_ANNOUN"); 
				lblDate.Text =  m_StrResMgr.GetString(-1, "GEN_MWD_DATE");
				lblSubject.Text =  m_StrResMgr.GetString(-1, "GEN_MY_WORK_DAY_SUBJ");
			}

			protected void Page_Load(object sender, System.EventArgs e)
			{
			
				try
				{
					// Any exception in these four steps, including a missing session object, is
					// handled as an expired session.
					LoginString = Valraria.Data.UserAccess.CheckLogin(this);
					Valraria.Data.AddressBookMaster masterEx = (Valraria.Data.AddressBookMaster)Session["maxAb"];
					docAccess = masterEx.CreateDocumentAccess(LoginString);
					CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
				}
				catch (System.Exception) {
					this.Controls.Clear();
					// The script closes the page when it was opened as a popup and reloads the
					// opener; otherwise it reloads the top window.
					this.Controls.Add(new LiteralControl("<center><br><span class=toolbar_text>" + m_StrResMgr.GetString(-1, "MSG_SessionExpired") + ". </span><br><br>" + Valraria.Employee.SessionVars.ScriptEnclose("if ( typeof(window.opener)!='undefined' ) {window.close();window.opener.location.reload(true);} else top.window.location.reload(true);")));
					CanContinue = false;
					return;
				}
			
				try
				{
					// Only the first request reads and binds the list; postbacks rely on the bound
					// list still holding its items.
					if (!Page.IsPostBack)  
					{
						Trace.Write("ReadAnnouncementList");
						Valraria.Data.OptionList annList = this.docAccess.ReadAnnouncementList();
						if (annList.Count <= 0)
						{
							this.PrevAnnouncement.Enabled = false;
							this.NextAnnouncement.Enabled = false;						
						}
						
						// Requested formating of ( Sticky Date -  oldest -> Newest. )
						Trace.Write("Begin sorting");
						// The list is copied into an ArrayList so it can be sorted with an
						// IComparer, then copied back into a new OptionList for binding.
						ArrayList temp = new ArrayList(annList);
						temp.Sort(new Valraria.Employee.Comparers.AnnouncementsComparer());
						Valraria.Data.OptionList results = new Valraria.Data.OptionList();
						for(int i = 0; i < temp.Count; i++){
							results.Add((Valraria.Data.Option) temp[i]);
						}
						Trace.Write("End sorting");
						
						// Each item shows DisplayValue, and its Key becomes the item value that
						// LoadAnnouncement later passes to GetText.
						AnnouncementList.DataTextField = "DisplayValue";
						AnnouncementList.DataValueField = "Key";
						AnnouncementList.DataSource = results;
						AnnouncementList.DataBind();

						if(AnnouncementList.Items.Count > 0)
						{
							DisplayAnnouncement(0);
						}
						else
						{
							// With nothing to show, the navigation, subject and date rows are
							// hidden and a static page is framed in place of the body.
							ControlsTableRow.Visible = false;
							SubjectTableRow.Visible = false;
							DateTableRow.Visible = false;
							annText.Controls.Add(new LiteralControl("<div id=\"mwdContent\"><iframe width='100%' height='100%' frameborder='0' src='Noannouncements.html'><div>"));
							this.AnnouncementSubject.Text = " No Company Announcement Available";
						}
					} //!page.IsPostback

					
				}
				catch (System.Exception) {
					CanContinue = false;
				}
			}

			private void DisplayAnnouncement(int moveTo)
			{
				//moveTo: -1 = prev, 0 = same, 1 = next
				if (!CanContinue) {
					return;
				}
				int currIndex = AnnouncementList.SelectedIndex;

				// With 5 items at index 4, moveTo 1 gives 5 >= 5, so moveTo becomes 0 and the
				// index stays 4; at index 0, moveTo -1 gives -1 and the index also stays put.
				if (currIndex + moveTo < 0 || currIndex + moveTo >= AnnouncementList.Items.Count)
				{
					//If the list is already pointing at the first or
					//last record and the user clicks prev/next, just
					//stay on the current record.
					moveTo = 0;
				}
				
				int newIndex = currIndex + moveTo;
				AnnouncementList.SelectedIndex = newIndex;

				LoadAnnouncement(this.AnnouncementList.SelectedValue);
			}
			
			
			private void LoadAnnouncement(string AnnouncementKey)
			{
				// GetText fills all three by reference: the body, a digest flag where "text" marks
				// plain text, and a date string.
				string txt = "";
				string digest = "";
				string date = "";
				Trace.Write("Begin loading announcement");
				try {
				this.docAccess.GetText(AnnouncementKey, ref txt, ref digest, ref date);
				}
				catch (System.Exception) {
					this.AnnouncementDate.Text = "";
					AnnouncementSubject.Text = " " + m_StrResMgr.GetString(-1, "GEN_MWD_NO_ANNOUN");
					return;
				}

				if (this.AnnouncementList.SelectedItem != null) {
					this.AnnouncementSubject.Text = " " + Server.HtmlEncode(this.AnnouncementList.SelectedItem.Text);
				}

				try {
					// Weekday tokens are removed from the long date pattern and stray commas and
					// spaces are trimmed, so "dddd, MMMM d, yyyy" becomes "MMMM d, yyyy".
					System.String cultureDateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
					System.String tempDate;
					DateTime tempTime = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture); //the date is always stored in US locale since it is uspported by Javascript
					tempDate = tempTime.ToString(cultureDateFormat);
					// If this setting has no value, .Value throws and the catch shows "Not set.".
					if (CurrentUser.Calendar.UseShortDateFormat.Value) {
						DateTime myDate = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);
						tempDate = myDate.ToShortDateString();
					}
					this.AnnouncementDate.Text = tempDate + " " + DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString(); 
				}
				catch (System.Exception) {
					this.AnnouncementDate.Text = "Not set.";
				}

				// Plain text is HTML-encoded and each newline becomes a line break; any other
				// digest is treated as HTML.
				if (digest == "text") {
					this.annText.Text = Server.HtmlEncode(txt).Replace("\n", "<bR>");
				}
				else {
					// "<style" becomes "<!-- " and "</style>" becomes "<!-- -->", whose closing
					// "-->" ends that comment, so style blocks are hidden from the page.
					txt = txt.Replace("<style", "<!-- ").Replace("</style>", "<!-- -->").Replace("<linkx", "<linkx"); // link x flag is used to stop encode of OEM HTML
					this.annText.Text = this.MergeKeyIndicatorsFields(txt);
				}
				this.annText.Text = "<div id=\"mwdContent\" style=\"width:100%\">" + this.annText.Text + "</div>";
				Trace.Write("End loading announcement");
			}
			
			/// <summary>
			/// Builds the replacement values from session entries and replaces each brace-wrapped
			/// placeholder in the announcement with its value. The complete dashboard URL adds the
			/// URL-encoded workspace, encrypted password and user id as query parameters. A missing
			/// session entry reads as null, and string.Replace with a null value removes the
			/// placeholder.
			/// </summary>
			private string MergeKeyIndicatorsFields(string sInput) {

				string userEncPasword = Session["userEncPwd"] as string;
				string workspace = Session["WorkspaceName"] as string;
				string workspaceDSN = Session["WorkspaceDSN"] as string;
				string userId = Session["loggedInUserID"] as string;
				string dashboardUrl = Session["keyIndicatorsURL"] as string ; 
				string completeDashboardUrl = dashboardUrl + "?WORKSPACE=" + Server.UrlEncode(workspace) + "&ENC_PASSWORD=" + Server.UrlEncode(userEncPasword) + "&UserID=" + Server.UrlEncode(userId);
				UrlMergeField[] myList = new UrlMergeField[5]{
					new UrlMergeField("{DashboardURL}", dashboardUrl),
					new UrlMergeField("{Workspace}", workspace),
					new UrlMergeField("{UserId}", userId),
					new UrlMergeField("{DashboardEnc_Password}", userEncPasword),
					new UrlMergeField("{CompleteDashboardURL}", completeDashboardUrl),
				};
				foreach (UrlMergeField field in myList) {
					sInput = sInput.Replace(field.Field, field.ReplaceWithValue );
				}

				return sInput;

			}

			/// <summary>
			/// Returns the ID unchanged.
			/// </summary>
			private string ConvertIDToURL(string ID) {
				return ID;    
			}

			protected override void OnInit(EventArgs e)
			{
				//
				// CODEGEN: This call is required by the ASP.NET Web Form Designer.
				//
				InitializeComponent();
				// The strings are set before the handlers are wired and before base.OnInit runs.
				SetInterfaceStrings();
				this.PrevAnnouncement.Click += new System.Web.UI.ImageClickEventHandler(this.PrevAnnouncement_Click);
				this.NextAnnouncement.Click += new System.Web.UI.ImageClickEventHandler(this.NextAnnouncement_Click);
				this.AnnouncementList.SelectedIndexChanged += new System.EventHandler(this.AnnouncementList_SelectedIndexChanged);
				base.OnInit(e);
			}
			
			/// <summary>
			///		Required method for Designer support - do not modify
			///		the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{}

			private void PrevAnnouncement_Click(object sender, System.Web.UI.ImageClickEventArgs e)
			{
				// Steps one entry back; DisplayAnnouncement keeps the first entry selected when
				// there is nothing before it.
				DisplayAnnouncement(-1);
			}

			private void NextAnnouncement_Click(object sender, System.Web.UI.ImageClickEventArgs e)
			{
				DisplayAnnouncement(1);
			}

			private void AnnouncementList_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				// The list has already changed its selection, so 0 just loads the newly selected
				// entry.
				DisplayAnnouncement(0);
			}
		}
	}
