/*
 * Shows and saves two on/off personalization switches, kept as configuration settings for the
 * current portal's application code, in an admin popup. The string resource manager is taken from
 * session in OnInit, before Page_Load sets the localized captions. On first load the page reads
 * every setting for the portal context and ticks each checkbox from its matching Personalization
 * key. OK reads the same list again, updates only the settings whose stored state differs from its
 * checkbox, inserts whichever of the two keys was not found, and then closes the window. Cancel
 * only closes it.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;

namespace Valraria.External.AdminDialogs
{
    public class PersonalizationAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Table Table2;
        protected System.Web.UI.WebControls.CheckBox chkEditVisible;
        protected System.Web.UI.WebControls.CheckBox chkAllowEditDoNotSolicit;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table4;
        protected System.Web.UI.WebControls.ImageButton btnOK;
        protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        public string PageCaption;
        public string ErrorLine;

        protected string interfaceStringInnerTitle = "";
        protected string interfaceStringInstruction = "";

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Relies on m_StrResMgr, which OnInit fills before Page_Load calls this method. Only the
        /// page title is HTML-decoded; the checkbox captions and instruction text are used as
        /// stored.
        /// </summary>
        private void SetInterfaceStrings()
        {
            pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_PERSONALIZE_DIALOG_TITLE"));

            chkEditVisible.Text = m_StrResMgr.GetString(-1, "GEN_ADMIN_PERSONAL_ALLOW_EDIT");
            chkAllowEditDoNotSolicit.Text = m_StrResMgr.GetString(-1, "GEN_ADMIN_PERSONAL_ALLOW_EDIT_FLD");

            interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_PERSONAL_INSTRUCTION");
            interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_PERSONALIZE_DIALOG_TITLE");
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            SetInterfaceStrings(); 
			string _strLogin = Valraria.External.ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, ""); 
			// Closes the popup in the browser as soon as Cancel is clicked.
			btnCancel.Attributes.Add("onclick", "window.close();");
			PageCaption = ExternalSessionManagement.GetPortalName(this);
			if (!(IsPostBack))
			{
				// Defaults to checked, so address editing shows as allowed when no
				// AllowAddressEdit setting exists yet. The do-not-solicit checkbox has no such
				// default here.
				chkEditVisible.Checked = true;
                Valraria.Data.ConfigSettingAccess cfgAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                // The filter picks the settings whose ApplicationCode equals the portal's extended
                // context. The Personalization task is matched below for each entry.
                Valraria.Data.ConfigSettingList list = cfgAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				IEnumerator pnum = list.GetEnumerator();
				while(pnum.MoveNext())
				{
                    Valraria.Data.ConfigSetting curs = (Valraria.Data.ConfigSetting)pnum.Current;
					if (0== curs.TaskCode.Value.CompareTo("Personalization"))
					{
						if (curs.KeyCode.Value.CompareTo("AllowAddressEdit") == 0)
						{
							// A stored value counts as on only when it is exactly "On"; "Off",
							// "on" or any other text leaves the box unchecked.
							chkEditVisible.Checked  = (curs.StringValue.Value.CompareTo("On") == 0);
						}
                        if (curs.KeyCode.Value.CompareTo("AllowDoNotSolicitByEdit") == 0)
                        {
                            chkAllowEditDoNotSolicit.Checked = (curs.StringValue.Value.CompareTo("On") == 0);
                        }
					}
				}
			}
		}

        /// <summary>
        /// Filled from session in OnInit, so it is available to SetInterfaceStrings during
        /// Page_Load.
        /// </summary>
        RenvaZa.StrResourceMgr m_StrResMgr;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            // Assigned before base.OnInit and the rest of the page lifecycle, which read it later.
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
		}
		#endregion

		private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				// Both flags start true and are cleared when the matching key is found. A key that
				// is still missing after the loop is inserted, so the first save creates both
				// settings.
				bool needInsertAllowEdit = true;
                bool needInsertAllowDoNotSolicit = true;
                Valraria.Data.ConfigSettingAccess cfgAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                Valraria.Data.ConfigSettingList list = cfgAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				IEnumerator pnum = list.GetEnumerator();
				while(pnum.MoveNext())
				{
                    Valraria.Data.ConfigSetting curs = (Valraria.Data.ConfigSetting)pnum.Current;
					if (0== curs.TaskCode.Value.CompareTo("Personalization"))
					{
						if (curs.KeyCode.Value.CompareTo("AllowAddressEdit") == 0)
						{
							// Writes only on a real change. For example, a stored "Off" with the
							// box checked becomes "On" and is updated, while a stored "On" with
							// the box checked is left alone. Every duplicate row with the same key
							// is handled the same way.
							if (chkEditVisible.Checked != (curs.StringValue.Value.CompareTo("On") == 0))
							{
								curs.StringValue.Value = chkEditVisible.Checked?"On":"Off";
								cfgAccess.Update(curs);
							}
							needInsertAllowEdit = false;
						}
                        else if (curs.KeyCode.Value.CompareTo("AllowDoNotSolicitByEdit") == 0)
                        {
                            if (chkAllowEditDoNotSolicit.Checked != (curs.StringValue.Value.CompareTo("On") == 0))
                            {
                                curs.StringValue.Value = chkAllowEditDoNotSolicit.Checked ? "On" : "Off";
                                cfgAccess.Update(curs);
                            }
                            needInsertAllowDoNotSolicit = false;
                        }
					}
				}
				if (needInsertAllowEdit)
				{
                    Valraria.Data.ConfigSetting cfg = new Valraria.Data.ConfigSetting();
					cfg.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cfg.TaskCode.Value ="Personalization";
					cfg.KeyCode.Value = "AllowAddressEdit";
					// New settings use an empty SubKeyCode and the same ApplicationCode and
					// TaskCode that the read filter and loop match on.
					cfg.SubKeyCode.Value="";
					cfg.StringValue.Value = chkEditVisible.Checked?"On":"Off";
					cfgAccess.Insert(cfg);
				}
                if (needInsertAllowDoNotSolicit)
                { 
                    Valraria.Data.ConfigSetting cfg = new Valraria.Data.ConfigSetting();
					cfg.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cfg.TaskCode.Value ="Personalization";
					cfg.KeyCode.Value = "AllowDoNotSolicitByEdit";
					cfg.SubKeyCode.Value="";
					cfg.StringValue.Value = chkAllowEditDoNotSolicit.Checked?"On":"Off";
					cfgAccess.Insert(cfg);
				}
			}
			catch(System.Exception ex)
			{
				// Any failure shows its message and returns without closing the popup, so the user
				// can retry. Updates or inserts made before the failure are not rolled back here.
				SessionVars.Alert(this, ex.Message);
				return;
			}
			// Reached only after every update and insert has succeeded.
			this.RegisterStartupScript ("close", "<script language=javascript>window.close();</script>");
		}

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Closes the window when a Cancel postback reaches the server.
			this.RegisterStartupScript ("close", "<script language=javascript>window.close();</script>");
		}
	}
}
