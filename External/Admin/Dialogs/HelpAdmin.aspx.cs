/*
 * An admin dialog that shows and saves the alternative help URL for the current portal's extended
 * context, held as a config setting with task "Help" and key "AlternativeURL". OnInit loads the
 * interface strings from the session string resource manager before wiring the button handlers. On
 * the first request Page_Load reads the settings list for the application code and fills the text
 * box. btnOK_Click adds a scheme if one is missing. It then updates the matching setting or
 * inserts a new one, and closes the window through a startup script.
 */
namespace Valraria.External.AdminDialogs {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;

	public class HelpAdmin : Page, IRequiresSessionState {

		protected HtmlGenericControl pageTitle;

		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TextBox txtAlternativeURL;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.ImageButton btnOK;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		public string PageCaption;
		public string ErrorLine;
		private RenvaZa.StrResourceMgr m_StrResMgr;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get{return (ASP.global_asax)this.Context.ApplicationInstance;}
		}
	
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
		protected string interfaceStringAltURL = "";

		private void SetInterfaceStrings()
		{
			// SetInterfaceStrings runs from OnInit, so this session entry must be present before
			// Page_Load. If it is missing, the cast yields null and the GetString call below
			// throws.
			m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_DIALOG_TITLE"));

			this.interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_INNER_TITLE");
			this.interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_HELP_INSTRUCTION");
			this.interfaceStringAltURL = m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_ALT_URL");
		}
		
		protected void Page_Load(object sender, System.EventArgs e) 
		{
			// The admin login check comes before the "maxAb" and "loginString" session entries are
			// used below.
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			btnCancel.Attributes.Add("onclick", "window.close();");
			
			this.PageCaption = ExternalSessionManagement.GetPortalName(this);
			
			// The text box is filled only on the first request, so on a postback it keeps the
			// value the admin typed for btnOK_Click.
			if(!this.IsPostBack)
			{
				Valraria.Data.ConfigSettingAccess configAccess = 
					((Valraria.Data.AddressBookMaster)this.Session["maxAb"]).CreateConfigSettingAccess(this.Session["loginString"].ToString());

				// The filter compares ApplicationCode with the portal extended context, quoted
				// inside EQ(...). The save path uses the same filter.
				Valraria.Data.ConfigSettingList configList = configAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);

				foreach(Valraria.Data.ConfigSetting config in configList)
				{
					// If several entries match, the text box shows the value of the last one.
					if (0 == config.TaskCode.Value.CompareTo("Help"))
					{
						if (0 == config.KeyCode.Value.CompareTo("AlternativeURL"))
						{
							this.txtAlternativeURL.Text = config.StringValue.Value.ToString();
						}
					}
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			this.SetInterfaceStrings();

			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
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
				string newAltURL = txtAlternativeURL.Text;

				if ((0 < newAltURL.Length) && (newAltURL.ToUpper().IndexOf("HTTP://") != 0) && (newAltURL.ToUpper().IndexOf("HTTPS://") != 0) )
				{
					newAltURL = "http://" + newAltURL;
				}

				// This stays true only when no Help/AlternativeURL entry exists for this
				// application code.
				bool insertNew = true;

				Valraria.Data.ConfigSettingAccess configAccess = 
					((Valraria.Data.AddressBookMaster)this.Session["maxAb"]).CreateConfigSettingAccess(this.Session["loginString"].ToString());

				Valraria.Data.ConfigSettingList configList = configAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);

				foreach(Valraria.Data.ConfigSetting config in configList)
				{
					if (0 == config.TaskCode.Value.CompareTo("Help"))
					{
						if (0 == config.KeyCode.Value.CompareTo("AlternativeURL"))
						{
							// Every matching entry is brought to the new value, and an entry is
							// written only when its value differs. Any match blocks the insert
							// below.
							if (0 != newAltURL.CompareTo(config.StringValue.Value.ToString()))
							{
								config.StringValue.Value = newAltURL;
								configAccess.Update(config);
							}

							insertNew = false;
						}
					}
				}

				if (insertNew)
				{
					Valraria.Data.ConfigSetting config = new Valraria.Data.ConfigSetting();
					// The application code is the same value the read filter uses, so the next
					// load finds this entry.
					config.ApplicationCode.Value	= ExternalSessionManagement.GetPortalExtendedContext(this);
					config.TaskCode.Value			= "Help";
					config.KeyCode.Value			= "AlternativeURL";
					config.StringValue.Value		= newAltURL;

					configAccess.Insert(config);
				}
			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, ex.Message);
				// Returning here skips the close script below.
				return;
			}


			// Runs only after the try block completes. A failure in reading or saving is shown in
			// an alert and the dialog stays open.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e) 
		{
			// The dialog is also closed when Cancel posts back to the server.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}
		

	}
}
