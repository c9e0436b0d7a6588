/*
 * Renders an employee's IMAP mailbox as a web page. It shows a login panel until ImapUtility
 * yields a connected Imap session, then builds a folder tree, searches the selected folder with
 * the toolbar filters and binds the results to emailGrid. Page_Load drives the first pass. Grid
 * events, tree selection and menu postbacks call RefreshEmails, and filter changes call FillGrid
 * directly, to rebuild the same view. Session state carries the selected folder, the filter values
 * and the IMAP search criteria between requests, while per-user checkbox and date-range choices
 * are stored as config settings. Flag changes re-append each message with edited headers and then
 * purge the original.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Valraria;
using RenvaZa;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Dart.PowerTCP.Mail;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Page code-behind for the mailbox view; it needs session state because nearly every step
	/// reads or writes Session entries (folder, filters, credentials, resource manager).
	/// </summary>
	public class Email : MaxPage, IRequiresSessionState
	{
		/// <summary>
		/// Name of the posted hidden field that carries the current sort expression from one
		/// request to the next; FillGrid writes it back with RegisterHiddenField.
		/// </summary>
		private const string HiddenFieldForSorting = "emailSortExpr";
		/// <summary>
		/// Every visible DATA column in the grid table is paired with a SORT column holding a
		/// sortable form of the same value; sort expressions are rewritten from DATA to this prefix
		/// before use.
		/// </summary>
		private const string SORT_PREFIX = "SORT";
		private const string DateRangeFilterID = "DateRangeFilter";
		private const string SubjectFilterID = "SubjectFilter";
		private const string ShowUnreadOnlyFilterID = "ShowUnreadOnlyFilter";
		private const string ShowAbEntryFilterID = "ShowAbEntryFilter";
		private const string PreviewFilterID = "PreviewFilter";

		private const string ComposeButtonID = "ComposeButton";
		private const string DeleteButtonID = "DeleteButton";
		private const string ReplyButtonID = "ReplyButton";
		private const string ReplyAllButtonID = "ReplyAllButton";
		private const string ForwardButtonID = "ForwardButton";
		private const string AppointmentButtonID = "AppointmentButton";
		private const string TaskButtonID = "TaskButton";

		//Session variables
		private const string sessionVarFilterValShowPreview = "_email_filter_show_preview";
		/// <summary>
		/// Session keys for the checkbox filters hold the strings "YES" or "NO"; the date-range key
		/// holds one of All, Today, Yesterday, ThisWeek or ThisMonth, and the subject key holds the
		/// search keyword or an empty string.
		/// </summary>
		private const string sessionVarFilterValShowAbEntry = "_email_filter_show_abentry";
		private const string sessionVarFilterValShowUnreadOnly = "_email_filter_show_unread_only";
		private const string sessionVarFilterValFilterDateRange = "_email_filter_date_range";
		private const string sessionVarFilterValFilterSubject = "_email_filter_subject";

		protected HtmlInputHidden hidPreviewFlag;
		/// <summary>
		/// Set to "1" when the selected folder is the deleted-items folder and "0" otherwise, so
		/// the client can tell which kind of delete is being done.
		/// </summary>
		protected HtmlInputHidden hidIsDeletedItemsSelected;
		protected HtmlInputHidden hidDeleteMessageAfterSave;
		protected System.Web.UI.WebControls.TreeView FolderTree;
		protected System.Web.UI.HtmlControls.HtmlTableCell folderColumn;
		protected MaxGridBase emailGrid;
		protected System.Web.UI.WebControls.PlaceHolder phPreviewPane;
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.Label lblUsage;
		protected System.Web.UI.WebControls.Label lblUsage2;
		protected System.Web.UI.WebControls.Label lblServer;
		protected System.Web.UI.WebControls.TextBox txtServer;
		protected System.Web.UI.WebControls.Label lblUserID;
		protected System.Web.UI.WebControls.TextBox txtUserId;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Panel panelIMAPLogin;
		protected System.Web.UI.WebControls.Label lblSMTPServer;
		protected System.Web.UI.WebControls.TextBox txtSMTPServer;
		protected System.Web.UI.WebControls.Label lblSMTPUserID;
		protected System.Web.UI.WebControls.TextBox txtSMTPUserId;
		protected System.Web.UI.WebControls.Label lblSMTPPassword;
		protected System.Web.UI.WebControls.TextBox txtSMTPPassword;
		protected System.Web.UI.WebControls.Panel panelSMTPLogin;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Panel panelLogin;

		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_COMPOSE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_DELETE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_REPLY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_REPLYALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_FORWARD;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_MARKASREAD;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_MARKASUNREAD;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_MOVETO;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_FLAGMESSAGE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_FLAGCOMPLETE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_CLEARFLAG;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_OPENABENTRY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_SELECTALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_DESELECTALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_INVERTSELECTION;
		protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_MESSAGE;

		protected System.Web.UI.HtmlControls.HtmlGenericControl SAVE_SELEMAILMSG;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SAVE_SELEMAILMSGTOCASE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SAVE_ASNEWABENTRY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_CASE_FROM_EMAIL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_APPT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_TASK;
		//new menu items
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_PERSONALAPPT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CREATE_PERSONALTASK;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
		
		/// <summary>
		/// Copied from Session["__timerStarted"] in Page_Load when that entry exists.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
		/// <summary>
		/// Holds the ShowAbEntry checkbox state from the previous render ("True"/"False"); FillGrid
		/// compares it with the current state to shift the sort column when the extra address book
		/// column appears or disappears.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPreviousShowAbEntryFilter;
		
		/// <summary>
		/// Receives the folder column width read by SetFolderColumnWidth.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidFolderColumnWidth;

		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Sort expression for the grid, read from the hidden sort field in Page_Load and replaced
		/// by emailGrid_SortCommand; an empty or null value makes FillGrid fall back to date
		/// descending.
		/// </summary>
		private string SortExpression;
		private Preferences prefs;
		/// <summary>
		/// Set after a successful login postback so RefreshEmails treats the request like a first
		/// load when rebuilding the folder tree.
		/// </summary>
		private bool m_ForceRefreshFolderTree;

		/// <summary>
		/// Toolbar filter and button objects are created lazily by SetFilters; a new page instance
		/// exists per request, so the null checks only stop a second SetFilters call in the same
		/// request from adding duplicates to the grid toolbar.
		/// </summary>
		private MaxGridFilter DateRangeFilter;
		private MaxGridFilter SubjectFilter;
		private MaxGridToolbarCheckbox ShowUnreadOnlyFilter;
		private MaxGridToolbarCheckbox ShowAbEntryFilter;
		private MaxGridToolbarCheckbox PreviewFilter;
		private MaxGridToolbarButton ComposeButton;
		private MaxGridToolbarButton DeleteButton;
		private MaxGridToolbarButton ReplyButton;
		private MaxGridToolbarButton ReplyAllButton;
		private MaxGridToolbarButton ForwardButton;
		private MaxGridToolbarButton AppointmentButton;
		private MaxGridToolbarButton TaskButton;

		/// <summary>
		/// Typed accessors over the HttpContext profile and application objects.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get {
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		#region CONTROL SETTINGS

		/// <summary>
		/// Shows the login panel with only its IMAP section enabled and hides the main mailbox
		/// panel; the menus are all disabled because no mailbox is available.
		/// </summary>
		private void SetLoginPanelActive()
		{
			panelLogin.Enabled = true;
			panelMain.Enabled = false;
			panelLogin.Visible = true;
			panelMain.Visible = false;
			panelIMAPLogin.Enabled = true;
			panelSMTPLogin.Enabled = false;
			panelIMAPLogin.Visible = true;
			panelSMTPLogin.Visible = false;

			EnableAllMenus(false);
		}
		/// <summary>
		/// Shows the mailbox panel and hides both login sections, then re-enables menus subject to
		/// the user's rights.
		/// </summary>
		private void SetMainPanelActive()
		{
			panelLogin.Enabled = false;
			panelMain.Enabled = true;
			panelLogin.Visible = false;
			panelMain.Visible = true;
			panelIMAPLogin.Enabled = false;
			panelSMTPLogin.Enabled = false;
			panelIMAPLogin.Visible = false;
			panelSMTPLogin.Visible = false;

			EnableAllMenus(true);
		}

		/// <summary>
		/// With enable false every listed command is disabled; with enable true, item actions tied
		/// to address book or case data follow the user's rights, and the rest are enabled
		/// unconditionally. DisableMenus calls this with true and then narrows the result.
		/// </summary>
		private void EnableAllMenus(bool enable) 
		{
			if (enable)
			{
				EnableMenuCommand("EDIT_COMPOSE");
				EnableMenuCommand("EDIT_DELETE");
				EnableMenuCommand("EDIT_REPLY");
				EnableMenuCommand("EDIT_REPLYALL");
				EnableMenuCommand("EDIT_FORWARD");
				EnableMenuCommand("EDIT_MOVETO");
				// Opening an address book entry and creating an appointment or task both need
				// AbEntryRead; saving to a document also needs DocumentInsert, saving as a new
				// entry needs AbEntryInsert.
				if (this.CurrentUser.Rights.AbEntryRead.Value) EnableMenuCommand("EDIT_OPENABENTRY");
				else DisableMenuCommand("EDIT_OPENABENTRY");
				if (this.CurrentUser.Rights.AbEntryRead.Value)
				{
					EnableMenuCommand("CREATE_APPT");
					EnableMenuCommand("CREATE_TASK");
				}
				else
				{
					DisableMenuCommand("CREATE_APPT");
					DisableMenuCommand("CREATE_TASK");
				}

				if (this.CurrentUser.Rights.AbEntryRead.Value && this.CurrentUser.Rights.DocumentInsert.Value) EnableMenuCommand("SAVE_SELEMAILMSG");
				else DisableMenuCommand("SAVE_SELEMAILMSG");

				if (this.CurrentUser.Rights.AbEntryRead.Value && this.CurrentUser.Rights.AbEntryInsert.Value) EnableMenuCommand("SAVE_ASNEWABENTRY");
				else DisableMenuCommand("SAVE_ASNEWABENTRY");

				// Case-related commands require CustomerServiceRead plus DocumentInsert (save to
				// case) or CustomerServiceInsert (create case).
				if (this.CurrentUser.Rights.CustomerServiceRead.Value && this.CurrentUser.Rights.DocumentInsert.Value) EnableMenuCommand("SAVE_SELEMAILMSGTOCASE");
				else DisableMenuCommand("SAVE_SELEMAILMSGTOCASE");

				if (this.CurrentUser.Rights.CustomerServiceRead.Value && this.CurrentUser.Rights.CustomerServiceInsert.Value) EnableMenuCommand("CREATE_CASE_FROM_EMAIL");
				else DisableMenuCommand("CREATE_CASE_FROM_EMAIL");

				//items below are always enabled
				EnableMenuCommand("CREATE_PERSONALAPPT");
				EnableMenuCommand("CREATE_PERSONALTASK");

				EnableMenuCommand("EDIT_MARKASREAD");
				EnableMenuCommand("EDIT_MARKASUNREAD");
				EnableMenuCommand("EDIT_FLAGMESSAGE");
				EnableMenuCommand("EDIT_FLAGCOMPLETE");
				EnableMenuCommand("EDIT_CLEARFLAG");
				EnableMenuCommand("EDIT_SELECTALL");
				EnableMenuCommand("EDIT_DESELECTALL");
				EnableMenuCommand("EDIT_INVERTSELECTION");
				EnableMenuCommand("PRINT_MESSAGE");
			}
			else
			{
				DisableMenuCommand("EDIT_COMPOSE");
				DisableMenuCommand("EDIT_DELETE");
				DisableMenuCommand("EDIT_REPLY");
				DisableMenuCommand("EDIT_REPLYALL");
				DisableMenuCommand("EDIT_FORWARD");
				DisableMenuCommand("EDIT_MOVETO");
				DisableMenuCommand("SAVE_SELEMAILMSG");
				DisableMenuCommand("SAVE_SELEMAILMSGTOCASE");
				DisableMenuCommand("SAVE_ASNEWABENTRY");
				DisableMenuCommand("CREATE_CASE_FROM_EMAIL");
				DisableMenuCommand("CREATE_APPT");
				DisableMenuCommand("CREATE_TASK");
				DisableMenuCommand("CREATE_PERSONALAPPT");
				DisableMenuCommand("CREATE_PERSONALTASK");
				DisableMenuCommand("EDIT_MARKASREAD");
				DisableMenuCommand("EDIT_MARKASUNREAD");
				DisableMenuCommand("EDIT_FLAGMESSAGE");
				DisableMenuCommand("EDIT_FLAGCOMPLETE");
				DisableMenuCommand("EDIT_CLEARFLAG");
				DisableMenuCommand("EDIT_SELECTALL");
				DisableMenuCommand("EDIT_DESELECTALL");
				DisableMenuCommand("EDIT_INVERTSELECTION");
				DisableMenuCommand("PRINT_MESSAGE");
				DisableMenuCommand("EDIT_OPENABENTRY");
			}
		}

		/// <summary>
		/// The panel state is read from the Enabled flag, so on a postback it reflects what the
		/// previous render set, which is how Page_Load tells a login submission from a mailbox
		/// request.
		/// </summary>
		private bool IsPanelLogin()
		{
			return panelLogin.Enabled;
		}
		private bool IsPanelMain()
		{
			return panelMain.Enabled;
		}

		/// <summary>
		/// Loads every label, button and menu caption from the string resource manager, so
		/// m_StrResMgr must already be set by OnInit. Menu captions that get "..." appended are the
		/// ones whose markup keys appear in that group.
		/// </summary>
		private void SetInterfaceStrings()
		{
			lblUsage.Text = m_StrResMgr.GetString(-1, "MSG_EMAIL_LOGIN");
			lblUsage2.Text = m_StrResMgr.GetString(-1, "MSG_EMAIL_LOGIN2");
			lblServer.Text = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_SERVER");
			lblUserID.Text = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_USER_ID");
			lblPassword.Text = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_PSWD");
			lblSMTPServer.Text = m_StrResMgr.GetString(-1, "FLD_SMTP_EMAIL_SERVER");
			lblSMTPUserID.Text = m_StrResMgr.GetString(-1, "FLD_SMTP_EMAIL_USER_ID");
			lblSMTPPassword.Text = m_StrResMgr.GetString(-1, "FLD_SMTP_EMAIL_PSWD");
			btnLogin.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_LOGIN");
			EDIT_COMPOSE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_COMPOSE") + "...";
			EDIT_DELETE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_DELETE");
			EDIT_REPLY.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_REPLY") + "...";
			EDIT_REPLYALL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_REPLYALL") + "...";
			EDIT_FORWARD.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FORWARD") + "...";
			SAVE_SELEMAILMSG.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SAVE") + "...";
			SAVE_SELEMAILMSGTOCASE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SAVETOCASE") + "...";
			SAVE_ASNEWABENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SAVEASABENTRY") + "...";
			CREATE_CASE_FROM_EMAIL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATECASE") + "...";
			CREATE_APPT.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATEAPPT") + "...";
			CREATE_TASK.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATETASK") + "...";
			//new menu items
			CREATE_PERSONALAPPT.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATEPERSONALAPPT") + "...";
			CREATE_PERSONALTASK.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_CREATEPERSONALTASK") + "...";
			EDIT_MOVETO.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_MOVETO") + "...";
			EDIT_OPENABENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_OPENABENTRY");
			EDIT_MARKASREAD.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_MARKASREAD");
			EDIT_MARKASUNREAD.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_MARKASUNREAD");
			EDIT_FLAGMESSAGE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FLAGMSG");
			EDIT_FLAGCOMPLETE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FLAGCOMPLETE");
			EDIT_CLEARFLAG.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_FLAGCLEAR");
			EDIT_SELECTALL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_SELECTALL");
			EDIT_DESELECTALL.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_DESELECTALL");
			EDIT_INVERTSELECTION.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_INVERTSELECTION");
			PRINT_MESSAGE.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_PRINT_CURRENT");
			ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";

			// The grid's records-per-page label gets a trailing colon and space appended to the
			// resource text.
			emailGrid.RecPerPageLabelText = m_StrResMgr.GetString(-1, "GEN_TXT_RECPAGEPAGE") + ": ";

			// Emits a client script block that maps the JavaScript string name
			// JSS_MsgConfirmDelEmails to its resource text, giving client code a localized confirm
			// message.
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", new JSStringBuilder(new string[,]
				{
					{"JSS_MsgConfirmDelEmails", "MSG_CONFIRM_DELETE_EMAILS_FROM_DELETED_ITEMS"}
				}).GetGeneratedString(m_StrResMgr, true));
		}

		#endregion

		/// <summary>
		/// Decides between login and mailbox view, handles a submitted login, loads preferences and
		/// filters, and fills the grid on first load or right after a login. Later postbacks leave
		/// the grid to the event handlers that run after Page_Load.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Strings and folder width are applied before the panel decision so they are in place
			// whichever panel ends up visible.
			SetInterfaceStrings();
			SetFolderColumnWidth();

			//check for imap connection first - need check flag for whether user wants to auto login
			bool isLoginPanel = IsPanelLogin();
			string imapErrorMsg = "";
			Imap imap = null;

			// Save dialog parameter in hidden field
			hidDeleteMessageAfterSave.Value = CurrentUser.Email.DeleteMessageAfterSaveToDocument.Value.ToString();

			// On the login panel, a postback with no existing connection is a login submission;
			// otherwise the boxes are prefilled from session values and a connection is tried with
			// what is already stored.
			if (IsPanelLogin())
			{
				string errorMsg = "";
				// A connection already available from stored credentials skips the submission
				// branch, so typed values are not applied over it.
				Imap imap2 = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMsg);
				if (Page.IsPostBack && imap2 == null)
				{
					// The server typed in the box is stored only when no server is known yet, and
					// the user id only when its box is shown, so values already in session are not
					// replaced by hidden, empty inputs.
					if (ImapUtility.GetImapServer(this).Length == 0) ImapUtility.SetImapServer(this, txtServer.Text);
					if (txtUserId.Visible) ImapUtility.SetImapUserId(this, txtUserId.Text);
					// The password is always taken from the form, because the prefill branch
					// clears the password box on every render.
					ImapUtility.SetImapPassword(this, txtPassword.Text);
					imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref imapErrorMsg);
					if (imap!=null)
					{
						//propagate imap credentials to smtp when same
						bool useToAllCredentialsTheSame = ImapUtility.GetImapSmtpCredentialsTheSame(this);
						if (useToAllCredentialsTheSame)
						{
							ImapUtility.SetSmtpUserId(this, txtUserId.Text);
							ImapUtility.SetSmtpPassword(this, txtPassword.Text);
						}

						// After a successful connect, the credentials held in session (and SMTP
						// copies when both protocols share them) are written to the database.
						ImapUtility.WriteEmailCredentialsFromSessionToDatabase(this, true, useToAllCredentialsTheSame);

						// Forces RefreshEmails to rebuild the folder tree even though this request
						// is a postback.
						m_ForceRefreshFolderTree = true;
					}
				}
				else
				{
					//handle populating server and userid from session settings - 
					//will come in here on first time post back from auto nav from another page
					//login panel enabled only when preview pane is shown or compose window is opened
					string serverdb = "";
					string userIddb = "";
					string passworddb = "";

					// Server and user id come from session; the password box is deliberately left
					// empty.
					serverdb = ImapUtility.GetImapServer(this);			//read 1st from session
					userIddb = ImapUtility.GetImapUserId(this);
					txtServer.Text = serverdb;
					txtUserId.Text = userIddb;
					txtPassword.Text = passworddb;

					// The server label and box are shown only when no server is known; e.g. server
					// "mail.example" stored makes both hidden.
					lblServer.Visible = (0 == txtServer.Text.Trim().Length);
					txtServer.Visible = (0 == txtServer.Text.Trim().Length);
					//once userid is already set when server is not yet, but it will be hidden, so
					//setting to read only so user can't modify it anyway
					txtUserId.ReadOnly = (!txtServer.Visible && (0 != txtUserId.Text.Trim().Length));

					// A connection attempt with only the stored values, which may succeed without
					// any typing.
					imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref imapErrorMsg);
				}
			}
			else
			{
				//check for imap
				imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref imapErrorMsg);
			}

			//now check if you're connected ok
			if (imap!=null && imap.Connected) 
				SetMainPanelActive();
			else
			{
				SetLoginPanelActive();
			}


			// Any request that ends on the login panel stops here; when no Imap object could be
			// made, the error text, or a generic login prompt when it is empty, goes to the status
			// line and a hidden field.
			if (IsPanelLogin())
			{
				if (imap == null)
				{
					StatusLine = imapErrorMsg;
					if (StatusLine.Length == 0) StatusLine = m_StrResMgr.GetString(-1, "GEN_EMAIL_LOGIN_STATUS");
					RegisterHiddenField("StatusLineText", StatusLine);
				}
				return;
			}

			Trace.Write("EMAIL: LOAD START");

			// An empty posted value means no sort chosen; when the field is absent the value is
			// null, which FillGrid also treats as "use the default date sort".
			if (Request[HiddenFieldForSorting] == "")
			{
				//Since there is nothing been passed from page,
				//we need to set up some default sorting attributes here
				SortExpression = "";
			}
			else
			{
				//Since there should always be an text in the HiddenFieldForSorting, 
				//this means the Page_Load is called as a post back when the result needs to be sorted
				SortExpression = System.Convert.ToString(Request[HiddenFieldForSorting]);
			}

			// Preferences must load before SetGridSize, which reads the page size from them.
			prefs = new Preferences(this);
			prefs.Load(Master, LoginString, CurrentUser, false);

			UserAccess userAccess = Master.CreateUserAccess(LoginString);
			// Refreshes the user's time zone offset used by the TimeZoneUtility calls in
			// GetMessages.
			TimeZoneUtility.RefreshTimeZoneOffset(userAccess, CurrentUser.Key, this);

			new Common().SetGridSize(PageID, emailGrid, prefs);

			// Filters are built before RefreshEmails because GetMessages reads DateRangeFilter and
			// ShowUnreadOnlyFilter and FillGrid reads ShowAbEntryFilter.
			SetFilters();

			// isLoginPanel was captured before the connection attempt, so a postback that just
			// logged in still refreshes here; other postbacks rely on their event handler to
			// refresh.
			if (!IsPostBack || isLoginPanel) 
			{
				RefreshEmails();
			}

			//start the timer in Begin Work if the timer has been started previously
			if (Session["__timerStarted"] != null) hidTimerStarted.Value = Session["__timerStarted"] as string;

			// Case-insensitive match of the selected folder against the configured deleted-items
			// folder.
			hidIsDeletedItemsSelected.Value = (0 == string.Compare(GetCurrentFolderName(), ImapUtility.GetImapDeletedItemsFolder(this), true)) ? "1" : "0";

			Trace.Write("AB: LOAD END");
		}

		/// <summary>
		/// Reconnects, rebuilds the folder tree, selects the current folder (falling back to
		/// INBOX), fills the grid and adds the preview pane; when no connected session can be
		/// obtained the login panel is shown instead.
		/// </summary>
		private void RefreshEmails() 
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
			{
				SetMainPanelActive();

				// Both branches rebuild the folder tree; postbacks without a forced refresh
				// additionally examine the current folder again so a folder that vanished resets
				// the session to INBOX before the grid is filled.
				if (!IsPostBack || m_ForceRefreshFolderTree) 
				{
					WriteListOfFolders(imap);
				}
				else 
				{
					WriteListOfFolders(imap);
					// force read
					string folderName = GetCurrentFolderName();
					try
					{
						imap.Examine(folderName);
					}
					catch (Exception)
					{
						// If examining the saved folder throws, INBOX is opened and stored as the
						// selection so later calls agree.
						imap.Examine("INBOX");
						Session["emailSelectedMailbox"] = "INBOX";
						folderName = GetCurrentFolderName();
					}
				}
				FillGrid(imap);

				AddPreviewPaneWhenSelected();
			}
			else 
			{
				SetLoginPanelActive();
			}
		}

		/// <summary>
		/// Returns the selected folder full name from session; when the entry is missing, ToString
		/// throws and the catch stores and returns "INBOX", so callers never get null.
		/// </summary>
		private string GetCurrentFolderName() 
		{
			string folderName = "";
			try
			{
				folderName = Session["emailSelectedMailbox"].ToString();
			}
			catch (Exception)
			{
				folderName = "INBOX";
				Session["emailSelectedMailbox"] = folderName;
			}
			return folderName;
		}

		/// <summary>
		/// Builds one tree node per IMAP mailbox and recurses into its children. Node text is HTML
		/// markup while the node value is the mailbox full name, which
		/// FolderTree_SelectedNodeChanged stores as the selection. foundDeletedItems is shared by
		/// reference across the whole recursion.
		/// </summary>
		private TreeNode PopulateNode(Mailbox box, string currentFolder, ref bool foundDeletedItems) 
		{
			// Child mailboxes are refreshed from the server for every node, so the tree always
			// reflects the server's current hierarchy.
			box.Mailboxes.Refresh();

			string tagtext = box.Name;
			bool isInbox = (0 == string.Compare(tagtext, "INBOX", true));
			string tooltiptext = tagtext.ToString();

			if (isInbox) 
			{
				tagtext = "Inbox";
				tooltiptext = "Inbox";
			}

			// Marks that the configured deleted-items folder still exists anywhere in the tree.
			if (string.Compare(ImapUtility.GetImapDeletedItemsFolder(this), box.FullName, true) == 0)
			{
				foundDeletedItems = true;
			}

			// The name is HTML-encoded first because bold and font tags are wrapped around it
			// afterwards and must stay as markup.
			tagtext = HttpUtility.HtmlEncode(tagtext);

			// The current folder's label is bolded; the comparison here is case-sensitive on the
			// full name.
			if (box.FullName.CompareTo(currentFolder) == 0) 
			{
				tagtext = "<b>" + tagtext + "</b>";
			}

			tagtext = ImapUtility.GetMailboxImageTag(this, box, 1) + "&nbsp;" + "<font face=arial style='font-size:11px;'>" + tagtext + "</font>";

			TreeNode node = new TreeNode(tagtext, box.FullName);
			node.ShowCheckBox = false;
			node.ToolTip = tooltiptext;

			// INBOX always starts expanded and every other node collapsed, before the ancestor
			// check below may expand it.
			if (isInbox) node.Expand();
			else node.Collapse();

			//only selectable folders other than the current one can be selected
			node.SelectAction = ((box.Selectable && (0 != string.Compare(box.FullName, currentFolder, true))) ? TreeNodeSelectAction.Select : TreeNodeSelectAction.None);

			// Expands nodes on the path to the current folder: for "Work/Clients/Acme" the prefix
			// "Work/Clients" contains both "Work" and "Clients", so those nodes open. Substring
			// matching also expands any other box whose name occurs in that prefix.
			if (currentFolder.LastIndexOf('/') > 0)
			{
				string before = currentFolder.Substring(0, currentFolder.LastIndexOf('/'));
				if (before.Contains(box.Name)) node.Expand();
			}

			try
			{				
				foreach(Mailbox childBox in box.Mailboxes) 
				{
					if (childBox != null)
					{
						if (childBox.Name.Trim().Length > 0)						
						{
							// Children with blank names are skipped; an exception while listing
							// children is swallowed and leaves the node with whatever children
							// were added so far.
							node.ChildNodes.Add(PopulateNode(childBox, currentFolder, ref foundDeletedItems));
						}
					} 
				}
			} 
			catch (System.Exception) 
			{
				
			}
			return node;
		}

		/// <summary>
		/// Rebuilds FolderTree under one unselectable root node labelled with the user id in
		/// capitals, after opening the current folder read-only. When the deleted-items folder is
		/// not found anywhere, the session entry for it is cleared.
		/// </summary>
		private void WriteListOfFolders(Imap imap) 
		{
			bool foundDeletedItems = false;
			FolderTree.SelectedNodeStyle.Font.Bold = true;

			FolderTree.Nodes.Clear();

			// Add my inbox node.
			string email = string.Format("{0} - {1}", m_StrResMgr.GetString(-1, "GEN_EMAIL_NODE_FOLDER"), ImapUtility.GetImapUserId(this).ToUpper());
			// The root node's value is empty and it cannot be selected, so only real mailboxes can
			// change the selection.
			TreeNode inbox = new TreeNode("<font face=arial style='font-size:11px;'><b>" + HttpUtility.HtmlEncode(email) + "</b></font>","");
			inbox.ToolTip = email;
			inbox.ShowCheckBox = false;
			inbox.SelectAction = TreeNodeSelectAction.None;
			inbox.Expand();

			//check for currentfolder before selectmailbox
			string currentFolder = GetCurrentFolderName();
			try
			{
				// Examine opens the folder read-only; a failure resets the selection to INBOX
				// before the tree is drawn, so the bolding and expansion below use a folder that
				// exists.
				imap.Examine(currentFolder);
			}
			catch (Exception)
			{
				//default to inbox
				imap.Examine("INBOX");
				Session["emailSelectedMailbox"] = "INBOX";
				currentFolder = GetCurrentFolderName();
			}

			imap.Mailboxes.Refresh();

			//update ui here
			foreach(Mailbox box in imap.Mailboxes) 
			{
				if (box.Name.Trim().Length > 0)
				{
					TreeNode node = PopulateNode(box, currentFolder, ref foundDeletedItems);
					inbox.ChildNodes.Add(node);
				}
			}

			FolderTree.Nodes.Add(inbox);			

			// Clearing this session entry makes GetImapDeletedItemsFolder return empty, which
			// later disables the Delete button and the EDIT_DELETE menu.
			if (!foundDeletedItems)
			{
				//no deleted items folder found even when folder refresh was done, so need to reset it
				Session["ImapDeletedItemsFolder"] = "";
			}
		}

		/// <summary>
		/// Builds IMAP search criteria from the date-range, unread-only and subject filters, stores
		/// them in session and runs the search on the current mailbox. The two ref values return
		/// local-time bounds (0 meaning unbounded) that FillGrid applies to each message's received
		/// date.
		/// </summary>
		private ImapMessage[] GetMessages(Imap imap, ref long localSinceTicks, ref long localBeforeTicks) 
		{
			ImapMessage[] imapMessages = null;
			localSinceTicks = 0;
			localBeforeTicks = 0;
			string folderName = GetCurrentFolderName();

			if (imap.Connected) 
			{
				Mailbox mb = ImapUtility.FindMailbox(imap, folderName, true);
				if (mb != null)
				{
					// dt is today shifted by the reverse time zone offset for the server-side
					// search; dtm is the user's local date at midnight for the local bounds.
					DateTime dt = TimeZoneUtility.ApplyReverseTimeZoneOffset(DateTime.Today, this);
					DateTime dtm = TimeZoneUtility.ApplyTimeZoneOffset(DateTime.Now, this);
					dtm = new DateTime(dtm.Year, dtm.Month, dtm.Day);
					ArrayList imapFilter = new ArrayList();

					// The IMAP criteria use a day earlier for ON and a day later for BEFORE (see
					// AdjustDateTimeForFilter), and the tick bounds computed alongside trim the
					// result to the exact local range.
					string dr = DateRangeFilter.Value;
					if ("Today".CompareTo(dr) == 0) 
					{					
						localSinceTicks = dtm.Ticks;
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.On, AdjustDateTimeForFilter(dt, true).ToString("d-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture)));
					}
					else if ("Yesterday".CompareTo(dr) == 0) 
					{
						// Yesterday: if local midnight today is day D 00:00, since is D-1 00:00
						// and before is D 00:00, so a message at D-1 15:00 is kept and one at D
						// 09:00 is dropped.
						localSinceTicks = dtm.AddDays(-1).Ticks;
						localBeforeTicks = dtm.Ticks;

						imapFilter.Add(new ImapSearchParameter(ImapCriterion.On, AdjustDateTimeForFilter(dt.AddDays(-1), true).ToString("d-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture)));
						//need both criteria - since it does not search with before if the date is not yet included
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.Before, AdjustDateTimeForFilter(dt, false).ToString("d-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture)));
					}
					else if ("ThisWeek".CompareTo(dr) == 0) 
					{
						
						while(dt.DayOfWeek != DayOfWeek.Monday) dt = dt.AddDays(-1);
						while(dtm.DayOfWeek != DayOfWeek.Monday) dtm = dtm.AddDays(-1);
						// Both dates were walked back to Monday; on a Monday the loops do not move
						// them, so the week starts today.
						localSinceTicks = dtm.Ticks;
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.On, AdjustDateTimeForFilter(dt, true).ToString("d-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture)));

					}
					else if ("ThisMonth".CompareTo(dr) == 0) 
					{
						dt = dt.AddDays(-1 * (dt.Day - 1));
						dtm = dtm.AddDays(-1 * (dtm.Day - 1));
						// Subtracting Day-1 days reaches the first of the month, e.g. day 17 minus
						// 16 days gives day 1.
						localSinceTicks = dtm.Ticks;
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.On, AdjustDateTimeForFilter(dt, true).ToString("d-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture)));
					}
					else if ("All".CompareTo(dr) == 0) 
					{
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.On, "1-JAN-1990"));
					}
						
					// Unread-only adds both Unmarked and Unseen criteria to the search.
					if (ShowUnreadOnlyFilter.Checked) 
					{
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.Unmarked, ""));
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.Unseen, ""));
					}

					// Search on subject if specified
					string subject = "";
					try
					{
						subject = Session[sessionVarFilterValFilterSubject].ToString();
					}
					catch (Exception)
					{
						subject = "";
					}

					if (0 < subject.Length) 
					{
						imapFilter.Add(new ImapSearchParameter(ImapCriterion.Subject, subject));
					}

					// The search helper below takes no criteria argument; the list is placed in
					// session right before it is called.
					Session["emailWindowImapCriteria"] = imapFilter;

					imapMessages = ImapUtility.RunLastSearchOnCurrentMailboxAndGetRough(this);
				}
			}

			return imapMessages;
		}

		/// <summary>
		/// Widens a filter date by one day: a since date moves back a day and a before date forward
		/// a day, e.g. day 10 becomes day 9 or day 11.
		/// </summary>
		private DateTime AdjustDateTimeForFilter(DateTime dt, bool isSince)
		{
			DateTime adjusted = dt;
			if (!isSince)
			{
				adjusted = dt.AddDays(1);
			}
			else if (isSince)
			{
				adjusted = dt.AddDays(-1);
			}
			return adjusted;
		}

		/// <summary>
		/// Computes a tick range for the date-range filter from DateTime.Today: Today is [today,
		/// tomorrow), Yesterday is [yesterday, today), ThisWeek starts on the latest Sunday,
		/// ThisMonth on the 1st, and anything else spans from 1 Jan 1900 to one day past now.
		/// </summary>
		private void GetDateFilter(ref long minTicks, ref long maxTicks) 
		{
			//Init values for All
			DateTime minDateTime = new DateTime(1900, 1, 1);
			DateTime maxDateTime = DateTime.Now.AddDays(1);

			if (DateRangeFilter.Value.CompareTo("Today") == 0) 
			{
				minDateTime = DateTime.Today;
				maxDateTime = minDateTime.AddDays(1);
			} 
			else if (DateRangeFilter.Value.CompareTo("Yesterday") == 0) 
			{
				DateTime dt = DateTime.Today;
				minDateTime = dt.AddDays(-1);
				maxDateTime = DateTime.Today;
			}
			else if (DateRangeFilter.Value.CompareTo("ThisWeek") == 0) 
			{
				minDateTime = DateTime.Today;
				while(minDateTime.DayOfWeek != DayOfWeek.Sunday) minDateTime = minDateTime.AddDays(-1);
				DateTime dt = DateTime.Today;
				maxDateTime = dt.AddDays(1);
			} 
			else if (DateRangeFilter.Value.CompareTo("ThisMonth") == 0) 
			{
				minDateTime = DateTime.Today;
				minDateTime = minDateTime.AddDays(-1 * (minDateTime.Day - 1));
				maxDateTime = DateTime.Today.AddDays(1);
			}

			minTicks = minDateTime.Ticks;
			maxTicks = maxDateTime.Ticks;
		}

		/// <summary>
		/// True when the open mailbox is the configured sent-items folder or named "Outbox" (both
		/// compared case-insensitively); FillGrid then shows recipients instead of senders.
		/// </summary>
		private bool IsFolderForSentItems(Imap imap)
		{
			bool isFolderForSentItems = false;
			string currentFolder = imap.CurrentMailbox.FullName;

			if (string.Compare(currentFolder, ImapUtility.GetImapSentItemsFolder(this), true) == 0 || string.Compare(currentFolder, "Outbox", true) == 0)
			{
				isFolderForSentItems = true;
			}

			return isFolderForSentItems;
		}

		/// <summary>
		/// Builds a DataTable of the filtered messages, with each visible column followed by its
		/// sort twin, computes attachment, flag, priority and read state per message, then sorts,
		/// binds and colours the grid and updates toolbar and menu state. Search failures only
		/// change the status line; binding still runs on whatever rows exist.
		/// </summary>
		private void FillGrid(Imap imap)
		{
			//local flag for base messages
			bool flagIsFolderForSentItems = IsFolderForSentItems(imap);

			// Holds the header overrides, "caption|width", one per DATA column in order.
			ArrayList columns = new ArrayList();
			DataColumn[] dtPrimaryColumn;
			DataTable dataTable = new DataTable("emails");

			//0x.1) Set column names
			if (!ShowAbEntryFilter.Checked)
			{
				// Layout: KEY, TYPE, then DATA/SORT pairs for priority, attachment, flag, read
				// state, sender, subject, an address book name pair only when that filter is on,
				// and the date last. Column indexes used below depend on this order.
				dtPrimaryColumn = new DataColumn[]{
													  new DataColumn("KEY"),
													  new DataColumn("TYPE"),
													  new DataColumn("DATA0001"),
													  new DataColumn(SORT_PREFIX + "0001"),
													  new DataColumn("DATA0002"),
													  new DataColumn(SORT_PREFIX + "0002"),
													  new DataColumn("DATA0003"),
													  new DataColumn(SORT_PREFIX + "0003"),
													  new DataColumn("DATA0004"),
													  new DataColumn(SORT_PREFIX + "0004"),
													  new DataColumn("DATA0005"),
													  new DataColumn(SORT_PREFIX + "0005"),
													  new DataColumn("DATA0006"),
													  new DataColumn(SORT_PREFIX + "0006"),
													  new DataColumn("DATA0007"),
													  new DataColumn(SORT_PREFIX + "0007")
												  };
			}
			else
			{
				dtPrimaryColumn = new DataColumn[]{
													  new DataColumn("KEY"),
													  new DataColumn("TYPE"),
													  new DataColumn("DATA0001"),
													  new DataColumn(SORT_PREFIX + "0001"),
													  new DataColumn("DATA0002"),
													  new DataColumn(SORT_PREFIX + "0002"),
													  new DataColumn("DATA0003"),
													  new DataColumn(SORT_PREFIX + "0003"),
													  new DataColumn("DATA0004"),
													  new DataColumn(SORT_PREFIX + "0004"),
													  new DataColumn("DATA0005"),
													  new DataColumn(SORT_PREFIX + "0005"),
													  new DataColumn("DATA0006"),
													  new DataColumn(SORT_PREFIX + "0006"),
													  new DataColumn("DATA0007"),
													  new DataColumn(SORT_PREFIX + "0007"),
													  new DataColumn("DATA0008"),
													  new DataColumn(SORT_PREFIX + "0008")
												  };
			}
			dataTable.Columns.AddRange(dtPrimaryColumn);

			columns.Clear();
			columns.Add("Pr.|5");
			columns.Add("At.|5");
			columns.Add("Fl.|5");
			columns.Add("Rc.|5");
			// In sent-items folders the sender column lists recipients and is captioned "To".
			if (flagIsFolderForSentItems) columns.Add("To|20");
			else columns.Add("From|20");
			columns.Add("Subject|80");
			if (ShowAbEntryFilter.Checked) columns.Add("Address Book Entry|25");
			columns.Add("Date|40");

			try 
			{
				// get messages from filter
				long sinceTicks = 0;
				long beforeTicks = 0;	//before the sinceTicks
				// sinceTicks and beforeTicks come back as local-time bounds for the second pass; 0
				// disables either bound.
				ImapMessage[] imapMessages = GetMessages(imap, ref sinceTicks, ref beforeTicks);

				if (imapMessages!=null )
				{
					//get email to ab entries
					Hashtable hashEmailToAbEntries = new Hashtable();
					string emailUpper = "";
					AbEntryAccess access;

					if (ShowAbEntryFilter.Checked) 
					{
						//1.1) first pass - break up by email-ab-entries hashtable
						foreach (ImapMessage im in imapMessages) 
						{
							emailUpper = "";
							if (flagIsFolderForSentItems)
							{
								if (0 < im.Message.To.Count)
								{
									emailUpper = im.Message.To[0].Address.ToUpper().Replace("<", "").Replace(">", "");
								}
							}
							else
							{
								try
								{
									emailUpper = im.Message.From.Address.ToUpper().Replace("<", "").Replace(">", "");
								}
								catch (Exception)
								{
									emailUpper = "";
								}
							}
							if (0 < emailUpper.Length && !hashEmailToAbEntries.ContainsKey(emailUpper))
							{
								hashEmailToAbEntries.Add(emailUpper, "");
							}
						}

						// The address book is queried once for all collected addresses instead of
						// once per message; the lookup fills the hashtable values with entry
						// names.
						if (0 < hashEmailToAbEntries.Count)
						{
							AddressBookMaster master = (AddressBookMaster)Session["maxAb"];
							String loginString = Session["loginString"].ToString();
							access = (AbEntryAccess)master.CreateAbEntryAccess(loginString);
							access.PopulateAbEntryNamesInEmailHash(ref hashEmailToAbEntries);
						}
					}
					//1.2) then second pass - fill display

					int unreadCount = 0;

					foreach (ImapMessage im in imapMessages) 
					{
						//if message could not be retrieved
						try
						{
							// Reading the Message property tests whether the message can be
							// retrieved; a message that throws is left out of the grid and the
							// counts.
							MessageStream ms = im.Message;
						}
						catch (Exception)
						{
							continue;
						}

						//validating received date sorting
						//messages come in relatively - include if
						//since date && before date && ticks null && ticks beyond so don't compare inclusive
						DateTime receivedDate = ImapUtility.GetMessageReceivedDate(im.Message, this);
						// Bounds are inclusive and 0 means open-ended; e.g. with since at D 00:00
						// and before 0, a message received at D 00:00 is kept and one at D-1 23:59
						// is dropped.
						if ((0L==sinceTicks || sinceTicks <= receivedDate.Ticks)
							&& (0L==beforeTicks || beforeTicks >= receivedDate.Ticks))
						{
							//fill per message item
							string friendlyDateString = ImapUtility.GetFriendlyDateTimeString(receivedDate);
							// Date sort text uses MxDateTimePattern, so the SORT column orders by
							// that formatted string while the DATA column shows the friendly form.
							string sortDateString = receivedDate.ToString(MxDateTime.MxDateTimePattern);
							string msguid = im.Uid;
							string messageid = "";
							//if uid not available
							if (msguid.Length == 0)
							{
								// Without a server UID, the key comes from the Message-ID header:
								// "Message-ID: <abc@host>" yields "abc@host". An X-VALRARIA-MID
								// header is kept as a fallback with prefix "mmid-", taken from the
								// upper-cased header text.
								foreach (string heads in im.Message.Header) 
								{
									string head = heads.ToUpper();
									if (head.StartsWith("MESSAGE-ID:"))
									{
										int start = heads.IndexOf("<");
										int end = heads.LastIndexOf(">");
										if (0 < start && start < end)
										{
											msguid = heads.Substring(start+1, end-start-1);
											break;
										}
									}
									else if (head.StartsWith("X-VALRARIA-MID:"))
									{
										messageid = "mmid-" + head.Replace("X-VALRARIA-MID:","").Trim();
									}
								}
							}
							//if message id is still blank
							if (msguid.Length == 0)
							{
								// The final fallback builds "bkid-" plus the received date, "|"
								// and the sender address with "<", ">", "." and "@" stripped, so a
								// key is always present for the grid.
								if (0 < messageid.Length)
								{
									msguid = messageid;
								}
								else //support some compatibility
								{
									msguid = "bkid-" + receivedDate + "|" + im.Message.From.Address.Replace("<","").Replace(">","").Replace(".","").Replace("@","");
								}
							}
							bool isFileFound = false;
							bool isFlagged = false;
							bool isFlaggedCompleted = false;
							
							string priorityImage = "";
							string priorityText = "";
							
							//1a)
							foreach (object partx in im.Message.Parts)
							{
								// First attachment test: any top-level part that is an attachment
								// stream type.
								if (partx.GetType().Equals(typeof(AttachmentStream)) || partx.GetType().Equals( typeof(MimeAttachmentStream)))
								{
									isFileFound = true;
									break;
								}
							}

							//1b)
							if (!isFileFound)
							{
								foreach (MessagePartStream msg in im.Message.Parts.Simple)
								{
									string contentTypeUpper = msg.ContentType.ToUpper();
									if (contentTypeUpper.StartsWith("APPLICATION/") || contentTypeUpper.StartsWith("MESSAGE/RFC822"))
									{
										isFileFound = true;
									}
									if (contentTypeUpper.StartsWith("TEXT/PLAIN") && 1 < im.Message.Parts.Count
										&& msg.ContentEncoding.ToString().ToUpper().Contains("BIT") && im.Message.Type != "multipart/alternative")
									{
										isFileFound = true;
									}
								}
							}

							//1c)
							foreach (string opt in im.Message.Header)
							{
								// Header scan on upper-cased text: flag and completed markers are
								// noted once, a Content-Disposition attachment header with a
								// filename counts as an attachment, and priority headers set both
								// an icon and an "H"/"L" sort value.
								string option = opt.ToUpper();
								if (!isFlagged && option.StartsWith("X-MESSAGE-FLAG:"))
								{
									isFlagged = true;
								}
								else if (!isFlaggedCompleted && option.StartsWith("X-MESSAGE-COMPLETED:"))
								{
									isFlaggedCompleted = true;
								}
								else if (!isFileFound && option.StartsWith("CONTENT-DISPOSITION: ATTACHMENT")) 
								{
									if (-1 < option.IndexOf("FILENAME"))
									{
										isFileFound = true;
									}
								}
								else if (option.StartsWith("X-PRIORITY:")) 
								{
									// Any 1 or 2 in the X-Priority line means high, any 4 or 5
									// means low; for "X-Priority: 3 (Normal)" neither matches and
									// the priority stays blank.
									if (-1 < option.IndexOf("1") || -1 < option.IndexOf("2"))
									{
										priorityImage = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityHigh.gif\" />";
										priorityText = "H";
									}
									else if (-1 < option.IndexOf("4") || -1 < option.IndexOf("5"))
									{
										priorityImage = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityLow.gif\" />";
										priorityText = "L";
									}
								}
								else if (option.StartsWith("IMPORTANCE:")) 
								{
									// The position must be greater than 0, which holds for any
									// match after the "IMPORTANCE:" prefix.
									if (0 < option.IndexOf("HIGH"))
									{
										priorityImage = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityHigh.gif\" />";
										priorityText = "H";
									}
									else if (0 < option.IndexOf("LOW"))
									{
										priorityImage = "<img border=\"0\" src=\"../Images/Email/EmailMessage_PriorityLow.gif\" />";
										priorityText = "L";
									}
								}
							}

							//1d)
							if (!isFileFound && im.Message.Parts.Count > 1)
							{
								//the parts are collected flat by default and should have been 
								//separated by html and txt message, but in some cases counts more
								//so a marker is used to determine nested parts
								string marker1 = im.Message.Parts[0].ToString();
								// When the first part's text is empty, the whole message text from
								// its "MIME-Version" header onward is used as the marker instead.
								if (marker1.Length == 0)
								{
									string multi = ((object)im.Message).ToString();
									if (multi.Contains("MIME-Version"))
									{
										marker1 = multi.Substring(multi.IndexOf("MIME-Version"));
									}
								}
								
								// A later part whose text from "MIME-Version" on starts with the
								// same 42 characters as the marker is treated as a nested message
								// and flagged as an attachment; markers of 42 characters or fewer
								// skip this test.
								if (marker1.Length > 42)
								{
									for (int i=1; i < im.Message.Parts.Count; i++)
									{
										string marker2 = im.Message.Parts[i].ToString();
										string submulti = "";
										if (marker2.Contains("MIME-Version"))
										{
											submulti = marker2.Substring(marker2.IndexOf("MIME-Version"));
										}
										if (submulti.Length > 42 && marker1.Substring(0, 42) == submulti.Substring(0, 42)) 
										{
											isFileFound = true;
											break;
										}
									}
								}
							}
						
							// Completed wins over flagged; the sort values N, F and C group plain,
							// flagged and completed messages.
							string flag = "";
							string status = "N";
							if (isFlaggedCompleted)
							{
								flag = "<img border=\"0\" src=\"../Images/Email/EmailMessage_FlagCompleted.gif\" />";
								status = "C";
							}
							else if (isFlagged)
							{
								flag = "<img border=\"0\" src=\"../Images/Email/EmailMessage_Flag.gif\" />";
								status = "F";
							}
							
							// In sent folders every recipient is listed, friendly name preferred
							// over the bare address and joined with "; "; otherwise the sender's
							// friendly name or bare address is used.
							string senders = "";
							if (flagIsFolderForSentItems)
							{
								if (0 < im.Message.To.Count)
								{
									senders = "";
									MailAddress ma;
									for(int i=0; i < im.Message.To.Count; i++)
									{
										ma = im.Message.To[i];
										string toText = ma.Friendly.ToString();
										if (0 == toText.Length) toText = ma.Address.Replace("<","").Replace(">","");
										if (0 < toText.Length)
										{
											if (0 < senders.Length)
											{
												senders += "; ";
											}
											senders += toText;
										}
									}
								}
							}
							else
							{
								senders = im.Message.From.Friendly.ToString();								
								if (senders.Length == 0) senders = im.Message.From.Address.Replace("<","").Replace(">","");
							}


							string subject = im.Message.Subject.ToString();
							// The read-state sort value is READ, REPLIED, NEW or REPLIEDNEW;
							// ColorRows relies on unread values ending in "NEW". The unread="1"
							// attribute on the icon marks unread rows in the markup.
							string replyImage = "READ";
							string readedFlag = "<img border=\"0\" src=\"../Images/Email/EmailMessage_Read.gif\" />";
							if (im.Answered)
							{
								replyImage = "REPLIED";
								readedFlag = "<img border=\"0\" src=\"../Images/Email/EmailMessage_ReadReplied.gif\" />";
								if (!im.Seen) 
								{
									unreadCount++;
									replyImage += "NEW";
									readedFlag = "<img border=\"0\" src=\"../Images/Email/EmailMessage_ReadReplied.gif\" unread=\"1\" />";
								}
							}
							else if (!im.Seen) 
							{
								unreadCount++;
								replyImage = "NEW";
								readedFlag = "<img border=\"0\" src=\"../Images/Email/EmailMessage_UnRead.gif\"  unread=\"1\" />";

							}
							
							// Values go in strictly in column order through a running index, so
							// the address book pair shifts the date pair from indexes 14/15 to
							// 16/17.
							int gridSortIndex = 0;
							//0x.2) Initialize values to fill to grid
							DataRow row = dataTable.NewRow();
							// The KEY column holds the message key that selections and CurrentKey
							// refer to later.
							row[gridSortIndex++] = msguid;
							row[gridSortIndex++] = "";
							row[gridSortIndex++] = priorityImage;
							row[gridSortIndex++] = priorityText;
							row[gridSortIndex++] = isFileFound ? "<img border=\"0\" src=\"../Images/Email/EmailMessage_Attachment.gif\" />" : "";
							row[gridSortIndex++] = isFileFound ? "T" : "F";
							row[gridSortIndex++] = flag;
							row[gridSortIndex++] = status;
							row[gridSortIndex++] = readedFlag;
							row[gridSortIndex++] = replyImage;					
							row[gridSortIndex++] = senders;
							row[gridSortIndex++] = senders;
							row[gridSortIndex++] = subject;
							row[gridSortIndex++] = subject;

							//second pass is for matched items from email-ab-items hashtable
							if (ShowAbEntryFilter.Checked) 
							{
								// Looks up the cached entry name for the same normalized address
								// used in the first pass; a missing key gives null, whose ToString
								// throws, so the name falls back to empty.
								string linkName = "";
								try
								{
									if (flagIsFolderForSentItems)
									{
										if (0 < im.Message.To.Count)
										{
											linkName = hashEmailToAbEntries[im.Message.To[0].Address.ToUpper().Replace("<", "").Replace(">", "")].ToString();
										}
									}
									else
									{
										linkName = hashEmailToAbEntries[im.Message.From.Address.ToUpper().Replace("<", "").Replace(">", "")].ToString();
									}
								}
								catch (Exception)
								{
									linkName = "";
								}

								row[gridSortIndex++] = linkName;
								row[gridSortIndex++] = linkName;
							}

							row[gridSortIndex++] = friendlyDateString;
							row[gridSortIndex++] = sortDateString;
							//2X.3) Add row to table.
							dataTable.Rows.Add(row);
						}
					}
					// Status counts only the rows that passed the local date bounds and retrieval
					// check.
					StatusLine = PrepareStatusLine(dataTable.Rows.Count, unreadCount);
				}
			} 
			catch (ProtocolException)
			{
				StatusLine = "Unable to retrieve any messages from the selected folder with the filter values specified.";
			}
			catch (Exception ex)
			{
				//MAX676767 is used as a pseudo code to denote a system exception for
				//number of messages scanned in email dialog is greater than
				//maximum allowed
				if (-1 < ex.Message.IndexOf("MAX676767"))
				{
					// When the marker text is found, the limit in the message is read from
					// MaximumNumberOfEmailRecordsToRetrieve, using 1000 when the setting is
					// missing or not a number.
					int max = 1000;
					try
					{
						max = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["MaximumNumberOfEmailRecordsToRetrieve"].ToString());
					}
					catch (Exception)
					{
						max = 1000;
					}
					StatusLine = string.Format("More than {0} messages have been found. Change the filter values to be more restrictive.", max);
				}
				else
				{
					StatusLine = "Unable to retrieve any messages from the selected folder with the filter values specified.";
				}
			}

			{
				// sort
				try 
				{
					//start default sorting
					if (SortExpression == "" || SortExpression == null) 
					{
						//set default sorting on the received date column
						int receivedDateColumnIndex = ShowAbEntryFilter.Checked ? 17 : 15;
						// Default sort is the date sort column, index 17 with the address book
						// column or 15 without, descending: "SORT0007 DESC" or "SORT0008 DESC".
						SortExpression = dataTable.Columns[receivedDateColumnIndex].ColumnName.Replace("DATA", SORT_PREFIX) + " DESC";
					}

					//compensate for the column shift when the address book entry filter checkbox is toggled
					if (hidPreviousShowAbEntryFilter.Value != "")
					{
						// Turning the address book column off moves the date from 8 to 7, and
						// turning it on moves it back, so "SORT0008 DESC" becomes "SORT0007 DESC"
						// and the date sort survives the toggle. Every matching digit in the
						// expression is replaced.
						if (hidPreviousShowAbEntryFilter.Value.ToUpper() == "TRUE"  && !ShowAbEntryFilter.Checked)
						{
							if (SortExpression.Contains("8")) SortExpression = SortExpression.Replace("8","7");
						}
						else if (hidPreviousShowAbEntryFilter.Value.ToUpper() == "FALSE"  && ShowAbEntryFilter.Checked)
						{
							if (SortExpression.Contains("7")) SortExpression = SortExpression.Replace("7","8");
						}
					}
					// Stores the current checkbox state for the next request's comparison.
					hidPreviousShowAbEntryFilter.Value = ShowAbEntryFilter.Checked.ToString();

					// Case-sensitive comparison makes the sort of subjects and names distinguish
					// upper and lower case.
					dataTable.CaseSensitive = true;
					dataTable.DefaultView.Sort = SortExpression.Replace("DATA", SORT_PREFIX);

					emailGrid.MakeClickable = true;
					emailGrid.ShowSelector = true;
					// The sort expression is posted back next time and read by Page_Load.
					RegisterHiddenField(HiddenFieldForSorting, SortExpression);//save the sortExpression into the hidden field
					emailGrid.HideSortingColumns = true;

					//fill grid
					emailGrid.DataSource = dataTable.DefaultView;
					emailGrid.EnableViewState = true;
					emailGrid.UseWidth = true;

					// Columns 2, 4, 6 and 8 carry the <img> markup built above and must not be
					// HTML-encoded, or the tags would show as text.
					emailGrid.SetColumnNoEncode(1);
					emailGrid.SetColumnNoEncode(2);
					emailGrid.SetColumnNoEncode(4);
					emailGrid.SetColumnNoEncode(6);
					emailGrid.SetColumnNoEncode(8);

					// The overrides list has one entry per visible column, 7 or 8 depending on the
					// address book filter, matching the DATA columns.
					emailGrid.ColumnPropertyOverride = columns;
					emailGrid.DataBind();
					// Colouring runs after DataBind because it inspects the bound grid items.
					ColorRows();

					//reset current row selection
					emailGrid.ResetCurrentRow(SortExpression);
				}
				catch (Exception ex2) 
				{
					StatusLine = ex2.ToString();
				}

				//enable/disable toolbar buttons
				DeleteButton.Disabled = (0 == emailGrid.Items.Count || 0 == ImapUtility.GetImapDeletedItemsFolder(this).Length);
				ReplyButton.Disabled = (0 == emailGrid.Items.Count);
				ReplyAllButton.Disabled = (0 == emailGrid.Items.Count);
				ForwardButton.Disabled = (0 == emailGrid.Items.Count);
				AppointmentButton.Disabled = (0 == emailGrid.Items.Count);
				TaskButton.Disabled = (0 == emailGrid.Items.Count);
				// Menus are recomputed from rights, grid contents and the deleted-items folder
				// each time the grid is filled.
				DisableMenus();


				Trace.Write("FillGrid ended.");
				RegisterHiddenField("StatusLineText", StatusLine);
			}
		}

		/// <summary>
		/// Marks unread rows, in blue when the user's setting asks for it and in bold otherwise.
		/// </summary>
		private void ColorRows()
		{
			//do the unread marked flag
			if (CurrentUser.Email.ShowUnreadEmailInBlue.Value)
			{
				//do the unread marked color
				foreach(DataGridItem item in emailGrid.Items) 
				{
					// Rows whose cell 9 text ends in "NEW" (the values FillGrid writes for unseen
					// messages, including REPLIEDNEW) count as unread.
					if (item.Cells[9].Text.ToString().EndsWith("NEW"))										
					{
						MaxGridBase.ColorRow(item, System.Drawing.Color.Blue);
					}
				}
			}
			else
			{
				//do the unread marked flag
				foreach(DataGridItem item in emailGrid.Items) 
				{
					if (item.Cells[9].Text.ToString().EndsWith("NEW"))																
					{
						MaxGridBase.BoldRow(item, true);
					}
				}
			}
		}

		private void SortRecords(DataTable tblEntries) 
		{
		
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Runs before Page_Load; every later string lookup depends on the resource manager taken
		/// from session here, so a missing session entry stops the page at this point.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//

			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			// The three top menus are added before InitializeComponent and base.OnInit so the menu
			// items that SetInterfaceStrings captions belong to them.
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_EMAIL_EDIT"), "../images/header/dd/edit_ico.gif"));
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_EMAIL_PRINT"), "../images/header/dd/print_ico.gif"));
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS"), "../images/header/dd/actions_ico.gif"));
			pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_EMAIL");

			// Event wiring must happen before base.OnInit so the grid, panel, menu and tree events
			// reach their handlers on this request.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		///
		private void InitializeComponent()
		{	
			emailGrid.PageIndexChanged += new DataGridPageChangedEventHandler(emailGrid_PageIndexChanged);
			emailGrid.SortCommand += new DataGridSortCommandEventHandler(emailGrid_SortCommand);
			emailGrid.RecPerPageChange += new EventHandler(emailGrid_RecPerPageChange);
			emailGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(emailGrid_FilterChange);

			PanelPostBack += new Valraria.Web.UI.MaxPage.PanelPostBackEventHandler(Email_PanelPostBack);
			MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(Email_MenuPostBack);
			PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(Email_PersonalizePostBack);

			this.FolderTree.SelectedNodeChanged += new System.EventHandler(this.FolderTree_SelectedNodeChanged);

		}
		#endregion
		
		/// <summary>
		/// Refreshes with the new page size and then saves it as the user's grid size in
		/// preferences.
		/// </summary>
		private void emailGrid_RecPerPageChange(object sender, EventArgs e) 
		{
			RefreshEmails();

			new Common().SaveGridSize(this, prefs, emailGrid.PageSize);
		}

		/// <summary>
		/// Stores the clicked folder's full name as the selection, updates the deleted-items flag,
		/// and clears row selections because their keys belong to the previous folder.
		/// </summary>
		private void FolderTree_SelectedNodeChanged(object sender, System.EventArgs e)
		{
			Session["emailSelectedMailbox"] = this.FolderTree.SelectedValue;
			
			this.hidIsDeletedItemsSelected.Value = (0 == string.Compare(this.FolderTree.SelectedValue, ImapUtility.GetImapDeletedItemsFolder(this), true)) ? "1" : "0";

			emailGrid.RemoveSelections();

			RefreshEmails();
		}

		/// <summary>
		/// A panel postback returns to the first page before refreshing.
		/// </summary>
		private void Email_PanelPostBack() 
		{
			emailGrid.CurrentPageIndex = 0;
			RefreshEmails();
		}

		/// <summary>
		/// Builds the status text: folder name ("INBOX" shown as "Inbox"), an optional bracketed
		/// date-range label, then a found-count message. E.g. folder INBOX, filter Today,
		/// unread-only off, 5 rows, 2 unread gives "Inbox [&lt;today label&gt;] - " plus the
		/// with-unread message formatted with "5" and a span holding 2.
		/// </summary>
		private string PrepareStatusLine(int count, int unreadCount)
		{
			string sline = "";
			
			bool unreadOnlySelected = false;

			//Show the folder name
			if (Session["emailSelectedMailbox"] != null && 0 < Session["emailSelectedMailbox"].ToString().Length)
			{
				// Unread-only is read from the session value rather than the checkbox control.
				if (Session[sessionVarFilterValShowUnreadOnly] != null && Session[sessionVarFilterValShowUnreadOnly].ToString().CompareTo("YES") == 0) 
					unreadOnlySelected = true;
			

				if (0 == string.Compare(Session["emailSelectedMailbox"].ToString(), "INBOX", true))
				{
					sline += "Inbox";
				}
				else
				{
					sline += Session["emailSelectedMailbox"].ToString();
				}

				//Show the date range of the filter
				string addinfo = "";
				// The label key combines the date filter with unread-only; a filter value outside
				// the five known ones leaves the key empty.
				if (Session[sessionVarFilterValFilterDateRange] != null)
				{
					string filter = Session[sessionVarFilterValFilterDateRange].ToString();
					string addtext = "";

					if (unreadOnlySelected && filter.CompareTo("All") == 0) addtext = "GEN_EMAIL_HEADER_ALL_UNREAD";
					else if (!unreadOnlySelected && filter.CompareTo("All") == 0) addtext = "GEN_EMAIL_HEADER_ALL";
					else if (unreadOnlySelected && filter.CompareTo("Today") == 0) addtext = "GEN_EMAIL_HEADER_TODAY_UNREAD";
					else if (!unreadOnlySelected && filter.CompareTo("Today") == 0) addtext = "GEN_EMAIL_HEADER_TODAY";
					else if (unreadOnlySelected && filter.CompareTo("Yesterday") == 0) addtext = "GEN_EMAIL_HEADER_YESTERDAY_UNREAD";
					else if (!unreadOnlySelected && filter.CompareTo("Yesterday") == 0) addtext = "GEN_EMAIL_HEADER_YESTERDAY";
					else if (unreadOnlySelected && filter.CompareTo("ThisWeek") == 0) addtext = "GEN_EMAIL_HEADER_THISWEEK_UNREAD";
					else if (!unreadOnlySelected && filter.CompareTo("ThisWeek") == 0) addtext = "GEN_EMAIL_HEADER_THISWEEK";
					else if (unreadOnlySelected && filter.CompareTo("ThisMonth") == 0) addtext = "GEN_EMAIL_HEADER_THISMONTH_UNREAD";
					else if (!unreadOnlySelected && filter.CompareTo("ThisMonth") == 0) addtext = "GEN_EMAIL_HEADER_THISMONTH";

					addinfo = m_StrResMgr.GetString(-1, addtext);
				}

				if (0 < addinfo.Length)
				{
					sline += string.Format(" [{0}]", addinfo);
				}

				sline += " - ";
			}

			// With unread-only on, or when nothing is unread, the plain count text is used; the
			// unread-count variant applies only for two or more rows.
			if (unreadOnlySelected || 0 == unreadCount)
			{
				//Fill in bold with no unreadcount info
				switch(count)
				{
					case 0:
						sline += m_StrResMgr.GetString(-1, "MSG_EMAIL_SEARCH_0_FOUND");
						break;
					case 1:
						sline += m_StrResMgr.GetString(-1, "MSG_EMAIL_SEARCH_1_FOUND");
						break;
					default:
						sline += string.Format(m_StrResMgr.GetString(-1, "MSG_EMAIL_SEARCH_MORE_FOUND"), count.ToString());
						break;
				}	
			}
			else
			{
				//Fill in without bold with unreadcount info
				switch(count)
				{
					case 0:
						sline += m_StrResMgr.GetString(-1, "MSG_EMAIL_SEARCH_0_FOUND");
						break;
					case 1:
						sline += m_StrResMgr.GetString(-1, "MSG_EMAIL_SEARCH_1_FOUND");
						break;
					default:
						// The unread count is wrapped in a span with id unreadCount so client
						// script can locate it.
						sline += string.Format(m_StrResMgr.GetString(-1, "MSG_EMAIL_SEARCH_MORE_FOUND_WITH_UNREAD"), count.ToString(), "<span id=\"unreadCount\">" + unreadCount + "</span>");
						break;
				}	
			}
			return sline;
		}		

		/// <summary>
		/// Resolves the grid's checked rows, or the current row when nothing is checked, to IMAP
		/// messages in the open mailbox. Keys that cannot be found are skipped, duplicates are
		/// added once, and an empty list comes back when nothing resolves or there is no
		/// connection. It also switches panels to match the connection.
		/// </summary>
		private ArrayList GetSelectedImapMessages()
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
				SetMainPanelActive();
			else
				SetLoginPanelActive();

			if (imap!=null && imap.Connected) 
			{
				//create the collection of selected imap messages
				ArrayList msgs = new ArrayList();

				if (emailGrid.Selection.Count > 0)
				{
					for(int x = 0; x < emailGrid.Selection.Count; x++) 
					{
						//skip messages not found in imap current messages
						try
						{

							ImapMessage msg = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, emailGrid.Selection[x].ToString(), this);
							if (!msgs.Contains(msg))
							{
								msgs.Add(msg);
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				else if (emailGrid.CurrentKey != "")
				{
					try
					{
						msgs.Add(ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, emailGrid.CurrentKey.ToString(), this));
					}
					catch (System.Exception)
					{
					}
				}

				if (0 < msgs.Count) return msgs;
			}
			return new ArrayList();
		}

		/// <summary>
		/// Flags messages by rewriting headers, not with IMAP flags: each selected message is
		/// reloaded, marked deleted, and a copy with an added X-Message-Flag header (any completed
		/// marker removed) is appended as Seen with its original internal date. Purge then removes
		/// the originals.
		/// </summary>
		private void SetHeaderFlagged()
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
			{
				//get orig keys
				ArrayList origKeys = GetSelectedImapMessages();

				//list of questionable imap messages possibilities
				ArrayList msgs = new ArrayList();

				foreach(ImapMessage imo in origKeys)
				{
					//make sure to parse relating header details
					imo.Get();

					// The appended copy gets a new UID, so the current-row key is remembered here
					// and moved to the copy below.
					bool isCurrentRow = (0 == emailGrid.CurrentKey.CompareTo(imo.Uid));

					//it is risky to deal with dates or time values for an imap server - there are distributed servers, timezones of users, timezones of corp servers
					//so have to get what it has
					DateTime dateInternal;
					try
					{
						dateInternal = DateTime.Parse(imo.InternalDate);
					}
					catch (Exception)
					{
						dateInternal = DateTime.Now;
					}
					
					// The message content is captured before the original is marked for deletion;
					// the purge at the end removes it.
					MessageStream oM = imo.Message;
					imo.Delete = true;	//to copy over to new item with new flag

					//add the header in the message - then copy it over to a message
					MailHeader vHeader = new MailHeader();
					bool isExplcitFlagged = false;
					// Prefixes are matched case-sensitively; an existing X-Message-Flag header is
					// kept as is and one is added only when absent.
					foreach (string option in oM.Header) 
					{
						if (!option.StartsWith("X-Message-Completed:"))
						{
							if (option.StartsWith("X-Message-Flag:")) isExplcitFlagged = true;
							vHeader.Add(option);
						}
					}
					//add the X-Message-Flag
					if (!isExplcitFlagged)
					{
						vHeader.Add("X-Message-Flag: Follow up");
					}
					// The appended message is Seen, so flagging also marks it as read.
					oM.Header = vHeader; 
					ImapMessage imo2 = imap.CurrentMailbox.Messages.Add(oM, ImapFlags.Seen, dateInternal);
					if (isCurrentRow)
					{
						emailGrid.SetCurrentKey(imo2.Uid);
					}
				}
				// One purge after the loop removes all originals marked for deletion.
				imap.CurrentMailbox.Purge();
			}
		}

		/// <summary>
		/// Same re-append process as SetHeaderFlagged, but the new copy gets both a flag header and
		/// an X-Message-Completed header stamped with the current time in RFC1123 format.
		/// </summary>
		private void SetHeaderFlaggedCompleted()
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
			{
				//get orig keys
				ArrayList origKeys = GetSelectedImapMessages();

				//list of questionable imap messages possibilities
				ArrayList msgs = new ArrayList();

				foreach(ImapMessage imo in origKeys)
				{
					//make sure to parse relating header details
					imo.Get();

					bool isCurrentRow = (0 == emailGrid.CurrentKey.CompareTo(imo.Uid));

					//it is risky to deal with dates or time values for an imap server - there are distributed servers, timezones of users, timezones of corp servers
					//so have to get what it has
					DateTime dateInternal;
					try
					{
						dateInternal = DateTime.Parse(imo.InternalDate);
					}
					catch (Exception)
					{
						dateInternal = DateTime.Now;
					}

					MessageStream oM = imo.Message;
					imo.Delete = true;	//to copy over to new item with new flag

					//add the header in the message - then copy it over to a message
					MailHeader vHeader = new MailHeader();
					bool isExplcitFlagged = false;
					foreach (string option in oM.Header) 
					{
						if (!option.StartsWith("X-Message-Completed:"))
						{
							if (option.StartsWith("X-Message-Flag:")) isExplcitFlagged = true;
							vHeader.Add(option);
						}
					}
					//add the X-Message-Flag
					if (!isExplcitFlagged)
					{
						vHeader.Add("X-Message-Flag: Follow up");
					}
					// Any previous completed header was dropped above, so the copy carries exactly
					// one.
					vHeader.Add("X-Message-Completed: " + DateTime.Now.ToString("r"));
					oM.Header = vHeader; 
					ImapMessage imo2 = imap.CurrentMailbox.Messages.Add(oM, ImapFlags.Seen, dateInternal);
					if (isCurrentRow)
					{
						emailGrid.SetCurrentKey(imo2.Uid);
					}
				}
				imap.CurrentMailbox.Purge();
			}
		}

		/// <summary>
		/// Same re-append process, but both X-Message-Flag and X-Message-Completed headers are
		/// dropped so the copy shows no flag.
		/// </summary>
		private void ClearHeaderFlagged()
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
			{
				//get orig keys
				ArrayList origKeys = GetSelectedImapMessages();

				//list of questionable imap messages possibilities
				ArrayList msgs = new ArrayList();

				foreach(ImapMessage imo in origKeys)
				{
					//make sure to parse relating header details
					imo.Get();

					bool isCurrentRow = (0 == emailGrid.CurrentKey.CompareTo(imo.Uid));

					//it is risky to deal with dates or time values for an imap server - there are distributed servers, timezones of users, timezones of corp servers
					//so have to get what it has
					DateTime dateInternal;
					try
					{
						dateInternal = DateTime.Parse(imo.InternalDate);
					}
					catch (Exception)
					{
						dateInternal = DateTime.Now;
					}

					MessageStream oM = imo.Message;
					imo.Delete = true;	//to copy over to new item with new flag

					//add the header in the message - then copy it over to a message
					MailHeader vHeader = new MailHeader();
					foreach (string option in oM.Header) 
					{
						if (!(option.StartsWith("X-Message-Flag:")) && !(option.StartsWith("X-Message-Completed:")))
						{
							vHeader.Add(option);
						}
					}
					oM.Header = vHeader; 
					ImapMessage imo2 = imap.CurrentMailbox.Messages.Add(oM, ImapFlags.Seen, dateInternal);
					if (isCurrentRow)
					{
						emailGrid.SetCurrentKey(imo2.Uid);
					}
				}
				imap.CurrentMailbox.Purge();
			}
		}	

		/// <summary>
		/// Adds the given IMAP flag to the selected messages, or removes it when neg is true; e.g.
		/// Seen with neg true marks messages unread. Nothing happens when no message is selected.
		/// </summary>
		private void SetFlags(ImapFlags flag, bool neg)
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
			{
				//get orig keys
				ArrayList origKeys = GetSelectedImapMessages();
				if (0 < origKeys.Count)
				{
					imap.CurrentMailbox.Set(origKeys, 
						(neg) ? ImapFlagModifier.Remove : ImapFlagModifier.Add, flag);
				}
			}
		}

		/// <summary>
		/// Copies the selected (or current) messages into the deleted-items folder and then removes
		/// them from the open mailbox. Inside the deleted-items folder itself they are only
		/// removed, without copying. Per-message failures are ignored.
		/// </summary>
		private void MoveToDeletedItems()
		{
			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
			if (imap!=null && imap.Connected) 
				SetMainPanelActive();
			else
				SetLoginPanelActive();

			if (imap!=null && imap.Connected) 
			{
				//create the collection of imapmessages to make a copy to
				//AND move to the deleted items folder
				ArrayList msgs = new ArrayList();

				if (emailGrid.Selection.Count > 0)
				{
					for(int x = 0; x < emailGrid.Selection.Count; x++) 
					{
						//skip messages not found in imap current messages
						try
						{
							msgs.Add(ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, emailGrid.Selection[x].ToString(), this));
						}
						catch (System.Exception)
						{
						}
					}
				}
				else if (emailGrid.CurrentKey != "")
				{
					try
					{
						msgs.Add(ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, emailGrid.CurrentKey.ToString(), this));
					}
					catch (System.Exception)
					{
					}
				}

				if (0 < msgs.Count)
				{
					//delete one by one - so it does not matter if it does not exist in the deleted items folder
					string deleteFolder = ImapUtility.GetImapDeletedItemsFolder(this.Page);
					Mailbox mb = ImapUtility.FindMailbox(imap, deleteFolder, false);
					//dont copy the message if it was deleted from the deleted items folder
					bool copyTo = !(0 == string.Compare(imap.CurrentMailbox.FullName, deleteFolder, true));
					foreach(ImapMessage msg in msgs)
					{
						try
						{
							if (copyTo) 
							{
								msg.CopyTo(mb);
							}
							msg.Delete = true;
						}
						catch (System.Exception)
						{
						}
					}
					// Purge removes the messages marked for deletion in the loop.
					imap.CurrentMailbox.Purge();
				}
			}
		}

		/// <summary>
		/// Runs the IMAP action for a menu command and clears grid selections for commands that
		/// replace or remove messages; whatever the command, filters are ensured and the grid is
		/// refreshed afterwards.
		/// </summary>
		private void Email_MenuPostBack(string menuId) 
		{
			switch(menuId) 
			{
				case "EDIT_DELETE":
					MoveToDeletedItems();					
					emailGrid.RemoveSelections();
					break;

				case "EDIT_MOVETO":
					emailGrid.RemoveSelections();
					break;

				case "EDIT_MARKASREAD":
					SetFlags(ImapFlags.Seen, false);
					break;

				case "EDIT_MARKASUNREAD":
					SetFlags(ImapFlags.Seen, true);
					break;

				case "EDIT_FLAGMESSAGE":
					SetHeaderFlagged();
					emailGrid.RemoveSelections();
					break;

				case "EDIT_FLAGCOMPLETE":
					SetHeaderFlaggedCompleted();
					emailGrid.RemoveSelections();
					break;

				case "EDIT_CLEARFLAG":
					ClearHeaderFlagged();
					emailGrid.RemoveSelections();
					break;

				case "EDIT_EMAIL_DELETED_AFTER_SAVE":
					emailGrid.RemoveSelections();
					break;
			}
			// SetFilters may already have run in Page_Load this request; its null checks keep the
			// toolbar from getting duplicate items.
			SetFilters();
			RefreshEmails();
		}

		private void DeleteEntries()
		{
		
		}

		private void DeleteEntry(string key) 
		{
	
		}

		/// <summary>
		/// Creates the toolbar buttons, the date-range and subject filters and the three checkboxes
		/// once per request, reading initial values from session or the database, then syncs the
		/// subject filter with the stored keyword.
		/// </summary>
		private void SetFilters() 
		{
			//TOOLBAR BUTTONS
			//Open Compose Email Window
			if (ComposeButton == null) 
			{
				// Each button's last argument is the client-side script run when it is clicked.
				ComposeButton = new MaxGridToolbarButton(ComposeButtonID, "../images/email/toolbar_composeEmail.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_COMPOSE"), "composeDialog(0, 0)");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)ComposeButton);
			}

			//Delete current email message
			if (DeleteButton == null) 
			{
				DeleteButton = new MaxGridToolbarButton(DeleteButtonID, "../images/email/toolbar_delete.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_DELETE"), "ddmenucmd('EDIT_DELETE')");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)DeleteButton);
			}

			//Open reply email message using currentkey for the selected email message
			if (ReplyButton == null) 
			{
				ReplyButton = new MaxGridToolbarButton(ReplyButtonID, "../images/email/toolbar_reply.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_REPLY"), "composeDialogForCurrent(1)");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)ReplyButton);
			}

			//Open replyall email message using currentkey for the selected email message
			if (ReplyAllButton == null) 
			{
				ReplyAllButton = new MaxGridToolbarButton(ReplyAllButtonID, "../images/email/toolbar_replyAll.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_REPLYALL"), "composeDialogForCurrent(2)");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)ReplyAllButton);
			}

			//Open forward email message using currentkey for the selected email message
			if (ForwardButton == null) 
			{
				ForwardButton = new MaxGridToolbarButton(ForwardButtonID, "../images/email/toolbar_forward.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_FORWARD"), "composeDialogForCurrent(3)");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)ForwardButton);
			}

			if (AppointmentButton == null) 
			{
				AppointmentButton = new MaxGridToolbarButton(AppointmentButtonID, "../images/email/toolbar_appointment.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_APPOINTMENT"), "createAppt(true)");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)AppointmentButton);
			}

			if (TaskButton == null) 
			{
				TaskButton = new MaxGridToolbarButton(TaskButtonID, "../images/email/toolbar_task.gif", m_StrResMgr.GetString(-1, "MNU_EMAIL_TOOLBAR_BUTTON_TASK"), "createTask(true)");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)TaskButton);
			}


			//EMAIL FILTERS FOR DROP DOWN MENU
			//Register Date Range filter - "All, Today, Yesterday, This Week, This Month"
			if (DateRangeFilter == null) 
			{
				//Set the default filter value via database record
				//We can remove the if and else condition to always read the first DB value if we want this filter value to
				//remain persistent across folders which will REMOVE the functionality to retain value per folder activity
				string filterValue = "All";
				// The date range comes from session when set; otherwise the saved default is read
				// from the database and cached in session for later requests.
				if (Session[sessionVarFilterValFilterDateRange] != null) 
				{
					filterValue = Session[sessionVarFilterValFilterDateRange].ToString();
				} 
				else 
				{
					filterValue = ReadDefaultDateRangeFilterValueFromDatabase();
					Session[sessionVarFilterValFilterDateRange] = filterValue;
				}

				OptionList DateRangeFilterOptions = new OptionList();
				DateRangeFilterOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_ALL"), "All"));
				DateRangeFilterOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_TODAY"), "Today"));
				DateRangeFilterOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_YESTERDAY"), "Yesterday"));
				DateRangeFilterOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_THISWEEK"), "ThisWeek"));
				DateRangeFilterOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE_VALUE_THISMONTH"), "ThisMonth"));

				DateRangeFilter = new MaxGridFilter(DateRangeFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_DATE"), DateRangeFilterOptions, filterValue);
				DateRangeFilter.FilterFormatString = "";
				DateRangeFilter.AllOption = false;
				
				emailGrid.AddFilter(DateRangeFilter);
			}

			//Show unread messages only
			if (ShowUnreadOnlyFilter == null) 
			{
				// Checkbox initial states come from session or database via GetEmailDbSetting.
				bool unreadOnly = (GetEmailDbSetting("ShowUnreadOnly", sessionVarFilterValShowUnreadOnly));

				ShowUnreadOnlyFilter = new MaxGridToolbarCheckbox(ShowUnreadOnlyFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SHOW_UNREAD_ONLY"), unreadOnly, "");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)ShowUnreadOnlyFilter);
			}

			//Show address book entries
			if (ShowAbEntryFilter == null) 
			{
				bool showab = (GetEmailDbSetting("ShowAbEntry", sessionVarFilterValShowAbEntry));

				ShowAbEntryFilter = new MaxGridToolbarCheckbox(ShowAbEntryFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SHOW_ADDRESSBOOK_ENTRY"), showab, "");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)ShowAbEntryFilter);
			}

			//Show preview pane
			if (PreviewFilter == null) 
			{
				bool ask = (GetEmailDbSetting("Preview", sessionVarFilterValShowPreview));

				PreviewFilter = new MaxGridToolbarCheckbox(PreviewFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SHOW_PREVIEW"), ask, "");
				emailGrid.AddToolbarButton((MaxGridToolbarObject)PreviewFilter);
			}

			//Search by subject keywords
			if (SubjectFilter == null) 
			{
				OptionList SubjectFilterOptions = new OptionList();
				SubjectFilterOptions.Add(new Option(0, "All", "All"));
				SubjectFilterOptions.Add(new Option(0, "Custom", "Custom"));

				SubjectFilter = new MaxGridFilter(SubjectFilterID, m_StrResMgr.GetString(-1, "MNU_EMAIL_FILTER_SUBJECT"), SubjectFilterOptions, "All");
				SubjectFilter.FilterFormatString = "";
				SubjectFilter.AllOption = false;
				
				emailGrid.AddFilter(SubjectFilter);

				// Emits script that defines onSubjectFilterChange as a postback for the subject
				// filter and attaches onCustomSubject to the filter element's change event.
				Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format(
					"function onSubjectFilterChange() {{ " + Page.GetPostBackClientEvent(emailGrid, SubjectFilter.PostBackChangeValue) + "}}" +
					"\r\nvar __filter=GBI(\"{0}\");if (__filter!=null) {{__filter.onchange = onCustomSubject;}}", SubjectFilterID)))); 
			}

			//Determine whether to show "All" or "Custom" depending on the subject keyword value
			string subject = "";
			try
			{
				subject = Session[sessionVarFilterValFilterSubject].ToString();
			}
			catch (Exception)
			{
				subject = "";
			}
			// Shows "Custom" whenever a subject keyword is stored in session, "All" otherwise.
			SubjectFilter.Value = (0 < subject.Length) ? "Custom" : "All";
		}

		/// <summary>
		/// Saves the checkbox states and date range, clears the subject keyword unless "Custom" is
		/// chosen, and refills the grid and preview directly without rebuilding the folder tree.
		/// </summary>
		private void emailGrid_FilterChange(object sender, string filterID) 
		{
			//Save the user's settings
			SetEmailDbSetting("Preview", sessionVarFilterValShowPreview, PreviewFilter.Checked);
			SetEmailDbSetting("ShowAbEntry", sessionVarFilterValShowAbEntry, ShowAbEntryFilter.Checked);
			SetEmailDbSetting("ShowUnreadOnly", sessionVarFilterValShowUnreadOnly, ShowUnreadOnlyFilter.Checked);

			//Save the Date Filter value
			if (Session[sessionVarFilterValFilterDateRange] == null || Session[sessionVarFilterValFilterDateRange].ToString().CompareTo(DateRangeFilter.Value) != 0) 
			{
				// The database default is written only when the date range differs from the
				// session value; SaveDefaultDateRangeFilterValueToDatabase itself ignores "All".
				SaveDefaultDateRangeFilterValueToDatabase(DateRangeFilter.Value);	
			}
			Session[sessionVarFilterValFilterDateRange] = DateRangeFilter.Value;

			//Revert the custom filter value in case user selected All subject
			if (SubjectFilter.Value.CompareTo("Custom") != 0) 
				Session[sessionVarFilterValFilterSubject] = "";

			// We need to remove the selection due to data has been modified.
			emailGrid.RemoveSelections();

			// SetFilters runs again to re-sync the subject filter with the value just stored in
			// session.
			SetFilters();

			string errorMessage = "";
			Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);

			if (imap !=null && imap.Connected) 
			{
				// For filter refresh we do not want the whole page to be reloaded so call fillgrid directly
				SetMainPanelActive();
				FillGrid(imap);
				AddPreviewPaneWhenSelected();
			} 
			else 
			{
				SetLoginPanelActive();
			}
		}

		/// <summary>
		/// Reads the user's saved default date range; only Today, Yesterday, ThisWeek or ThisMonth
		/// are accepted, and "Today" is returned when nothing valid is stored or any error occurs.
		/// </summary>
		private string ReadDefaultDateRangeFilterValueFromDatabase()
		{
			string DefaultFilterValue = "Today";

			try {
				ConfigSettingAccess configAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList configList = configAccess.ReadList(MxSearchString.MakeAND(
						MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
						MxSearchString.MakeEQ("TaskCode", CurrentUser.UserId.ToString()),
						MxSearchString.MakeEQ("KeyCode", "DefaultEmailDateRangeFilter")
					));
				if (configList != null && 0 < configList.Count) 
				{
					foreach(ConfigSetting setting in configList) {
						// The first setting holding one of the four allowed values wins; others
						// are skipped.
						if (setting.StringValue.Value.CompareTo("Today") == 0 || setting.StringValue.Value.CompareTo("Yesterday") == 0 || setting.StringValue.Value.CompareTo("ThisWeek") == 0 || setting.StringValue.Value.CompareTo("ThisMonth") == 0) 
						{
							//Only these Date Filter Values are allowed to be saved to the database
							DefaultFilterValue = setting.StringValue.Value;
							break;
						}
					}
				}
			} catch(Exception) {
			}

			return DefaultFilterValue;
		}

		/// <summary>
		/// Stores the date range as the user's default, updating the first existing setting or
		/// inserting a new one; errors are swallowed so a failed save does not interrupt the page.
		/// </summary>
		private void SaveDefaultDateRangeFilterValueToDatabase(string value)
		{
			//We DO NOT save "All" filter values because default value should always be "Today"
			if (value.CompareTo("All") == 0) 
				return;

			bool found = false;

			try {
				ConfigSettingAccess configAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList configList = configAccess.ReadList(MxSearchString.MakeAND(
					MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
					MxSearchString.MakeEQ("TaskCode", CurrentUser.UserId.ToString()),
					MxSearchString.MakeEQ("KeyCode", "DefaultEmailDateRangeFilter")
					));
				// Only the first matching setting is updated; the loop breaks after it.
				if (configList != null && 0 < configList.Count) 
				{
					foreach(ConfigSetting setting in configList) {
						setting.StringValue.Value = value;
						configAccess.Update(setting);
						found = true;
						break;
					}
				}

				if (!found) {
					ConfigSetting settingNew = new ConfigSetting();
					settingNew.ApplicationCode.Value = "MA_EMPLOYEE";
					settingNew.TaskCode.Value = CurrentUser.UserId.ToString().ToUpper();
					settingNew.KeyCode.Value = "DefaultEmailDateRangeFilter";
					settingNew.StringValue.Value = value;
					configAccess.Insert(settingNew);
				}
			} catch(Exception) {
			}
		}

		/// <summary>
		/// Returns a per-user YES/NO email setting, using the session copy when present. Otherwise
		/// the config setting for the user, "EmailSettings" and the sub key is read; a missing
		/// record makes the index throw and yields false. The result is cached in session either
		/// way.
		/// </summary>
		private bool GetEmailDbSetting(string subKeyCode, string sessionKey)
		{
			bool status = false;

			if (Session[sessionKey] != null) 
			{
				status = Session[sessionKey].ToString().CompareTo("YES") == 0;
			} 
			else
			{
				ConfigSettingAccess configAccess = this.Master.CreateConfigSettingAccess(LoginString);
				ConfigSetting sampleData = null;
				//store the username under taskcode
				string user = Convert.ToString(((Valraria.Data.User)Session["loggedInUser"]).UserId);

                string search = MxSearchString.MakeAND
                    (
                    MxSearchString.MakeEQ("TaskCode", user),
                    MxSearchString.MakeEQ("KeyCode", "EmailSettings"),
                    MxSearchString.MakeEQ("SubKeyCode", subKeyCode)
                    );
               
				try 
				{
					// ReadList(...)[0] throws on an empty list, which is how "no setting stored"
					// reaches the catch and becomes false.
					sampleData = (ConfigSetting) configAccess.ReadList(search)[0];
					status = (0 == sampleData.StringValue.Value.CompareTo("YES"));
				} 
				catch (Exception)
				{
					status = false;
				}

				Session[sessionKey] = (status) ? "YES" : "NO";
			}

			return status;
		}

		/// <summary>
		/// Writes a YES/NO email setting: updates the first matching record only when its value
		/// differs, inserts a new record when the read fails, and always updates the session copy
		/// so the next GetEmailDbSetting sees the new value.
		/// </summary>
		private void SetEmailDbSetting(string subKeyCode, string sessionKey, bool on)
		{
			string status = on ? "YES" : "NO";

			ConfigSettingAccess configAccess = this.Master.CreateConfigSettingAccess(LoginString);
			ConfigSetting sampleData = null;
			//store the username under taskcode
			string user = Convert.ToString(((Valraria.Data.User)Session["loggedInUser"]).UserId);

            string search = MxSearchString.MakeAND
                (
                MxSearchString.MakeEQ("TaskCode", user),
                MxSearchString.MakeEQ("KeyCode", "EmailSettings"),
                MxSearchString.MakeEQ("SubKeyCode", subKeyCode)
                );

			try 
			{
				sampleData = (ConfigSetting) configAccess.ReadList(search)[0];
				if (sampleData.StringValue.Value.CompareTo(status) != 0) 
				{
					sampleData.StringValue.Value = status;
					configAccess.Update(sampleData);
				}
			} 
			catch (Exception)
			{
				// The insert is reached when no record exists (the index throws); a failing insert
				// is ignored and only the session keeps the value.
				try 
				{
					//insert a new setting when none exists yet
					sampleData = new ConfigSetting();
					sampleData.ApplicationCode.Value = "MA_EMPLOYEE";		//just to have values in it, not for categorization purpose
					sampleData.TaskCode.Value = user;
					sampleData.KeyCode.Value = "EmailSettings";		//the key - used for making check to different settings
					sampleData.SubKeyCode.Value = subKeyCode;	//the individual setting
					sampleData.StringValue.Value = status;
					configAccess.Insert(sampleData);
				}
				catch (Exception)
				{				
				}
			}

			Session[sessionKey] = (on ? "YES" : "NO");

		}

		/// <summary>
		/// Reads the user's folder column width from the config setting keyed
		/// EMAIL_FOLDER_COLUMN_WIDTH, defaulting to 130 when none exists or the read fails, and
		/// applies it to the hidden field, the table cell and the tree.
		/// </summary>
		private void SetFolderColumnWidth()
		{
			int defaultWidth = 130;
			ConfigSettingAccess configAccess = this.Master.CreateConfigSettingAccess(LoginString);
			//store the username under taskcode
			string user = Convert.ToString(((Valraria.Data.User)Session["loggedInUser"]).UserId);
			try 
			{								
				string search = MxSearchString.MakeAND 
					(
					MxSearchString.MakeEQ("TaskCode", user),
					MxSearchString.MakeEQ("KeyCode", "EMAIL_FOLDER_COLUMN_WIDTH")
					);
				ConfigSettingList list = configAccess.ReadList(search);
				if (0 < list.Count)
				{
					ConfigSetting setting = list[0];
					// Only the first matching record's integer value is used.
					defaultWidth = (int)setting.IntegerValue.Value;
				} 
			} 
			catch (Exception) 
			{
			}

			hidFolderColumnWidth.Value = defaultWidth.ToString();
			folderColumn.Width = defaultWidth.ToString();
			FolderTree.Width = defaultWidth;
		}

		/// <summary>
		/// Adds the preview iframe when the grid has rows and the preview setting in session is
		/// "YES", setting hidPreviewFlag to "1"; otherwise the placeholder stays empty and the flag
		/// "0".
		/// </summary>
		private void AddPreviewPaneWhenSelected()
		{
			// The placeholder is cleared first so repeated calls in one request do not add a
			// second iframe.
			this.hidPreviewFlag.Value = "0";
			this.phPreviewPane.Controls.Clear();

			//Only add if grid is populated and also preview flag value is setup
			if (0 < this.emailGrid.Items.Count && Session[sessionVarFilterValShowPreview] != null && Session[sessionVarFilterValShowPreview].ToString().CompareTo("YES") == 0) 
			{
				this.hidPreviewFlag.Value = "1";
				this.phPreviewPane.Controls.Add(new System.Web.UI.LiteralControl("<iframe id=\"previewPaneIFrame\" width=\"100%\"  frameborder=\"0\" src=\"../Dialogs/Email/PreviewPane.aspx\" scrolling=\"auto\"></iframe>"));
				//Refresh preview pane only if this is a loadfilter or forcereload call
				if (!IsPostBack) 
				{
					// On first load the preview call is queued through LastJavascript; on
					// postbacks a script literal is added to the page instead.
					LastJavascript += "loadPreview();";
				}
				else
				{
					Page.Controls.Add(new System.Web.UI.LiteralControl("<script type=\"text/javascript\">" + "loadPreview();" + "</script>"));
				}
			}
		}

		/// <summary>
		/// Personalization changes only need the grid refreshed.
		/// </summary>
		private void Email_PersonalizePostBack() 
		{
			RefreshEmails();
		}

		/// <summary>
		/// SortExpressionManager combines the clicked column with the current expression; the
		/// result is used by FillGrid and saved back to the hidden field.
		/// </summary>
		private void emailGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e) 
		{
			SortExpressionManager sortManager = new SortExpressionManager(e, SortExpression);
			SortExpression = sortManager.SortExpression;
			RefreshEmails();
		}

		/// <summary>
		/// Clears the current key before moving to the new page, so no row stays selected across
		/// pages.
		/// </summary>
		private void emailGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			emailGrid.SetCurrentKey("");
			emailGrid.CurrentPageIndex = e.NewPageIndex;
			KeyManager.Update(1, "");			
			RefreshEmails();
		}

		/// <summary>
		/// Recomputes menu states: all menus are enabled from rights first, then delete is disabled
		/// without a deleted-items folder, and every message command is disabled when the grid is
		/// empty. With rows, case creation also requires CustomerServiceInsert.
		/// </summary>
		private void DisableMenus()
		{			
			// we should enable all menus first
			EnableAllMenus(true);
			
			//check deleted items folder - special case cos it will be outdated everytime db is refreshed
			if (ImapUtility.GetImapDeletedItemsFolder(this).Length == 0) DisableMenuCommand("EDIT_DELETE");

			// Disable menus if there is no messages in the grid
			if (emailGrid.Items.Count == 0) 
			{
				// Compose is the only Edit command left enabled for an empty folder.
				DisableMenuCommand("EDIT_DELETE");
				DisableMenuCommand("EDIT_REPLY");
				DisableMenuCommand("EDIT_REPLYALL");
				DisableMenuCommand("EDIT_FORWARD");
				DisableMenuCommand("EDIT_MOVETO");
				DisableMenuCommand("EDIT_OPENABENTRY");

				DisableMenuCommand("SAVE_SELEMAILMSG");
				DisableMenuCommand("SAVE_SELEMAILMSGTOCASE");
				DisableMenuCommand("CREATE_CASE_FROM_EMAIL");
				DisableMenuCommand("CREATE_APPT");
				DisableMenuCommand("CREATE_TASK");
				//new menu items
				DisableMenuCommand("CREATE_PERSONALAPPT");
				DisableMenuCommand("CREATE_PERSONALTASK");
				DisableMenuCommand("SAVE_ASNEWABENTRY");

				DisableMenuCommand("EDIT_MARKASREAD");
				DisableMenuCommand("EDIT_MARKASUNREAD");
				DisableMenuCommand("EDIT_FLAGMESSAGE");
				DisableMenuCommand("EDIT_FLAGCOMPLETE");
				DisableMenuCommand("EDIT_CLEARFLAG");
				DisableMenuCommand("EDIT_SELECTALL");
				DisableMenuCommand("EDIT_DESELECTALL");
				DisableMenuCommand("EDIT_INVERTSELECTION");
				DisableMenuCommand("PRINT_MESSAGE");

				return;
			}
			if (!CurrentUser.Rights.CustomerServiceInsert.Value) DisableMenuCommand("CREATE_CASE_FROM_EMAIL");

		}

	}
}
