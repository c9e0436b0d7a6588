/*
 * A mobile settings page that lets the signed-in user switch one navigation preference, whether
 * actions are shown as links, stored as a per-user config setting. Page_Load checks access, fills
 * the button captions and builds the setting store from session objects; only on the first request
 * does PreparePage read the stored value into the checkbox. OK writes "On" or "Off" back, updating
 * the first matching record or inserting one, flags the change in session and returns to
 * Default.aspx; Cancel returns without saving.
 */
namespace Valraria.Wireless.Content.MaxMobile{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;

	using Valraria;
	using Valraria.Data;
	using RenvaZa;
    using ASP;
    using System.Web.Profile;

	/// <summary>
	/// Page state lives in the per-request fields below, filled by Page_Load before any handler
	/// runs.
	/// </summary>
	public class EditNavigationSettings : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel EditNavSettingsPanel;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific4;
        protected System.Web.UI.MobileControls.Panel ButtonPanel;
        protected System.Web.UI.MobileControls.Form EditSyncSettingsForm;
        private AddressBookMaster abMaster;
        private User CurrentUser;
        /// <summary>
        /// Built in Page_Load on every request; both PreparePage and btnOk_Click depend on it being
        /// set.
        /// </summary>
        private ConfigSettingAccess configSettingAccess;
        private StrResourceMgr m_StrMgr;

        protected DefaultProfile Profile
        {
            get{ return (DefaultProfile)Context.Profile; }
        }


        protected global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }



        /// <summary>
        /// Must run before PreparePage, which reads its labels through m_StrMgr assigned here.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
            ((Command)ButtonPanel.Content.FindControl("btnOk")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OK");
            ((Command)ButtonPanel.Content.FindControl("btnCancel")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CANCEL");

            DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Runs first so the session lookups below are reached only after the access check.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();

            BackLinkManagement.Clear(this, "blMaxMobileSyncSettingsPage");
            BackLinkManagement.Set(this, "blMaxMobileSyncEditSettingsPage");

			// Load our session database info
			string sLogin = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            CurrentUser = SessionManagement.CurrentUser(this);
            configSettingAccess = abMaster.CreateConfigSettingAccess(sLogin);

			// Skipping PreparePage on postback keeps the box as the user submitted it, so
			// btnOk_Click reads the user's choice rather than the stored one.
			if (IsPostBack)
			{
			}
			else
			{
				// If the page has not been submitted, then initialize it.
				PreparePage();
			}
		}

        /// <summary>
        /// Both reading and writing use this filter, so they address the same record: application
        /// code, the current user's id as task code, and the key name.
        /// </summary>
        private string GetSettingSearchString()
        {
            return Search.AND(
                Search.EQ("ApplicationCode", "MA_WIRELESS"),
                Search.EQ("TaskCode", CurrentUser.UserId.Value),
                Search.EQ("KeyCode", "ViewActionsAsLinks"));
        }

        private void PreparePage()
        {
            ((System.Web.UI.MobileControls.Label)EditNavSettingsPanel.Content.FindControl("lblNavigationSettings")).Text = m_StrMgr.GetString(-1, "GEN_PREFERENCES_NAVIGATION_TITLE");
            ((SelectionList)EditNavSettingsPanel.Content.FindControl("chkViewActionsAsLinks")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_PREFERENCES_VIEWACTIONSASLINKS")));

            // default is ON
            bool bViewActionsAsLinks = true;

            string settingSearchString = GetSettingSearchString(); 
            ConfigSettingList cSettingList = configSettingAccess.ReadList(settingSearchString);

            // With no stored record the default stays true; with several, only the first is used.
            if (0 < cSettingList.Count)
            {
                // The compare ignores case, so "on" or "ON" gives true, while "Off" or any other
                // text gives false.
                bViewActionsAsLinks = (0 == string.Compare(cSettingList[0].StringValue.Value, "On", true));
            }

            ((SelectionList)EditNavSettingsPanel.Content.FindControl("chkViewActionsAsLinks")).Items[0].Selected =  bViewActionsAsLinks;
        }

		/// <summary>
		/// Re-reads the setting at save time, so the choice between update and insert reflects what
		/// is stored now.
		/// </summary>
		protected void btnOk_Click(object sender, System.EventArgs e)
		{
            bool bViewActionsAsLinks = ((SelectionList)EditNavSettingsPanel.Content.FindControl("chkViewActionsAsLinks")).Items[0].Selected;

            string settingSearchString = GetSettingSearchString(); 
            ConfigSettingList cSettingList = configSettingAccess.ReadList(settingSearchString);

            ConfigSetting cSetting;

            // An existing record keeps its keys and only has its value replaced.
            if ( 0 < cSettingList.Count)
            {
                cSetting = cSettingList[0];
                cSetting.StringValue.Value = bViewActionsAsLinks ? "On" : "Off";
                configSettingAccess.Update(cSetting);
            }
            else
            {
                // A new record gets the same three key values the search filter matches on.
                cSetting = new ConfigSetting();
                cSetting.ApplicationCode.Value = "MA_WIRELESS";
                cSetting.TaskCode.Value = CurrentUser.UserId.ToString();
                cSetting.KeyCode.Value = "ViewActionsAsLinks";
                cSetting.StringValue.Value = bViewActionsAsLinks ? "On" : "Off";

                configSettingAccess.Insert(cSetting);
            }

            // set a flag so the default page knows we've changed settings
            Session["ViewActionsAsLinksSetting"] = "dirty";

            RedirectToMobilePage("Default.aspx");
		}

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Discards the selection and sets no session flag, so the stored setting is unchanged.
			RedirectToMobilePage("Default.aspx");
		}

		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit; it is empty here.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{ 
		}

		public EditNavigationSettings()
		{
		}
	}
}
