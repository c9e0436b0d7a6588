/*
 * Builds a mobile settings page listing per-area sync links, each with an "(on)" or "(off)" marker
 * taken from the current user's stored mobile sync setting. On each load the page first checks the
 * session, then fills every link and label text from a string resource manager kept in session
 * state. After that it reads the sync setting and sets the markers. Finally it hides options in
 * two passes: the first is driven by a user right, and the second by a wireless license check.
 * Every control is looked up by id inside MaxMobileSettingsPanel.Content, so renaming an id in the
 * markup without changing it here makes the cast yield null and the following property access
 * throw.
 */
using System;
using System.Text;
using System.Web.UI.MobileControls;
using RenvaZa;
using Valraria.Data;
using Valraria.License;

namespace Valraria.Wireless.Content.MaxMobile
{
	/// <summary>
	/// Implementing IRequiresSessionState gives the page read and write access to Session, which
	/// both methods rely on for the string manager and the login data.
	/// </summary>
	public class _Default : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{	
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
	
		#region Interface declarations
		/// <summary>
		/// Container whose Content holds every label and link this class finds by id.
		/// </summary>
		protected System.Web.UI.MobileControls.Panel	MaxMobileSettingsPanel;
		protected System.Web.UI.MobileControls.Form		MaxMobileSettingsForm;
		#endregion

		#region Member variables
		/// <summary>
		/// Set in Page_Load and used only there to create the sync schedule access object.
		/// </summary>
		private AddressBookMaster			abMaster;
		private MECISyncScheduleAccess		syncScheduleAccess;
		/// <summary>
		/// Holds the current user's sync flags, read once per load; each flag's Value picks the on
		/// or off text for one label.
		/// </summary>
		private MobileSyncSetting			maxMobileSyncSetting;
		/// <summary>
		/// Assigned in SetInterfaceStrings from Session and then reused by Page_Load, so
		/// SetInterfaceStrings must run first.
		/// </summary>
		private StrResourceMgr				m_StrMgr;
		#endregion

		#region Typed accessor properties

		/// <summary>
		/// Strongly typed accessor to the Profile object
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			// Plain cast, so a profile of any other type raises InvalidCastException rather than
			// returning null.
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}


		/// <summary>
		/// Strongly typed accessor to the ApplicationInstance object
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			// Same cast pattern; it fails with InvalidCastException if the running application
			// instance is not the generated global type.
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		#endregion
		/// <summary>
		/// Copies localized text into the two preference controls and the nine sync controls, using
		/// the same first argument of -1 for every lookup. It then calls DataBind on the page so
		/// binding expressions in the markup are evaluated after the texts are set.
		/// </summary>
		private void SetInterfaceStrings()
		{
			//Interface string localization
			m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
			//** Begin string setting -- side links labels **

			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblWirelessAccessPreferences")).Text	= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_PREFERENCES_WIRELESSACCESS");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkNavigation")).Text					= m_StrMgr.GetString(-1, "GEN_PREFERENCES_NAVIGATION");

			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblMaxMobileSyncSettings")).Text		= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_SETTINGS");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkABook")).Text						= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ABOOK");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkOpp")).Text						= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPP");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkCSCase")).Text						= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CSCASE");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkNotes")).Text						= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_NOTES");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkDoc")).Text							= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DOC");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkAppt")).Text						= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_APPT");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkTasks")).Text						= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TASKS");
			((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkConflict")).Text					= m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CONFLICT");
			//** End string setting **
			
			DataBind();
		}

		/// <summary>
		/// .Net automatically wires Page_Load to the Load event when the name and event type matches.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			//Check if a valid session is available; if not, return to the login form
			SessionManagement.CheckAccess(this);
			
			// Must come before the on/off labels below, because it is where m_StrMgr is loaded
			// from the session.
			SetInterfaceStrings();
			
			//Setup back links
			BackLinkManagement.Set(this,MaxMobileSettingsPanel,"blMaxMobileSyncDefaultPage");

			// Setup AddressBook object
			string loginString = SessionManagement.LoginString(this);
			// The login string and address book object are both taken from session management. The
			// address book object then creates the schedule access object that reads the sync
			// setting for this login.
			abMaster = SessionManagement.ABMaster(this);

			// Setup sync objects
			syncScheduleAccess = abMaster.CreateMECISyncScheduleAccess(loginString);
			// The user supplies both the id for the sync setting read and the rights flag tested
			// below.
			User user = SessionManagement.CurrentUser(this);
			// This setting drives seven on/off labels; the conflict link has no marker label. For
			// example, a setting with OppSync true and DocSync false shows "(on)" beside the
			// opportunity link and "(off)" beside the document link.
			maxMobileSyncSetting = syncScheduleAccess.ReadMobileSyncSetting(user.UserId.Value, true);

			// Mobile sync settings
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblABookOnOff")).Text = maxMobileSyncSetting.AbEntrySync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblOppOnOff")).Text = maxMobileSyncSetting.OppSync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblCSCaseOnOff")).Text = maxMobileSyncSetting.CSCaseSync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblNotesOnOff")).Text = maxMobileSyncSetting.NotesSync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblDocOnOff")).Text = maxMobileSyncSetting.DocSync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";			
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblApptOnOff")).Text = maxMobileSyncSetting.ApptSync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";
			((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblTasksOnOff")).Text = maxMobileSyncSetting.TasksSync.Value ? "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON") + ")" : "(" + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF") + ")";

			// Hide unauthorized options
			if (!user.Rights.AllowSyncContactsWithOutlook.Value)
			{
				// Hide Sync Contact option
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkABook")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblABookOnOff")).Visible = false;

				// Hide Sync Opportunity option
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkOpp")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblOppOnOff")).Visible = false;
				
				// Hide Sync Service Cases option
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkCSCase")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblCSCaseOnOff")).Visible = false;
				
				// Hide Sync Notes option
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkNotes")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblNotesOnOff")).Visible = false;

				// Hide Sync Documents
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkDoc")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblDocOnOff")).Visible = false;
			}
			
			// Check Wireless license
			LicenseControl licenseControl = new LicenseControl();
			// The result decides whether the whole sync section is shown; the preference heading
			// and navigation link stay visible either way.
			bool licenseFound = licenseControl.CheckUserLicense(loginString, user.UserId.Value, LicenseType.LIC_TYPE_WIRELESS, ""); 
			
			// Hides the sync heading, all seven link and label pairs, and the conflict link. This
			// overlaps the rights block above, and setting Visible to false twice has no further
			// effect. For example, a licensed user without the Outlook contact right still sees
			// the heading, appointments, tasks and conflict. An unlicensed user sees only the
			// wireless access preferences label and navigation link.
			if (!licenseFound)
			{
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblMaxMobileSyncSettings")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkABook")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblABookOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkOpp")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblOppOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkCSCase")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblCSCaseOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkNotes")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblNotesOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkDoc")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblDocOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkTasks")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblTasksOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkAppt")).Visible = false;
				((System.Web.UI.MobileControls.Label)MaxMobileSettingsPanel.Content.FindControl("lblApptOnOff")).Visible = false;
				((System.Web.UI.MobileControls.Link)MaxMobileSettingsPanel.Content.FindControl("linkConflict")).Visible = false;
			}
		}
		
		// ASPX Framework Generated Code
		protected override void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit raises the Init event, so any handlers
			// added there would be attached in time to receive it.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
	}
}
