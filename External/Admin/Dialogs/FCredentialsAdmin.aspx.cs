/*
 * Lets an admin edit the sender address, subject and body of the forgotten-credentials email for
 * the current portal context, in a popup dialog. On first load it reads the config settings whose
 * ApplicationCode equals the portal's extended context and fills three text boxes from the
 * ForgottenCredentials entries. On OK it validates the input, updates stored entries whose value
 * changed, inserts any that are missing, and closes the window by startup script. The string
 * resource manager, address book master and login string all come from session state.
 */
using System;
using System.Web;
using System.Web.UI;
using RenvaZa;
using Valraria.Data;

namespace Valraria.External.AdminDialogs {
    public class FCredentialsAdmin : System.Web.UI.Page {

        // internationalised strings
        protected string interfaceStringInnerTitle = "";
        protected string interfaceStringInstruction = "";
        protected string interfaceStringEmailFrom = "";
        protected string interfaceStringEmailSubj = "";
        protected string interfaceStringEmailText = "";
        protected string interfaceStringRequirement = "";
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.TextBox txtText;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.ImageButton btnOK;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        public string PageCaption = null;

        /// <summary>
        /// Set on every request in Page_Load; btnOK_Click relies on it because the page's Load step
        /// runs before postback click events.
        /// </summary>
        private StrResourceMgr m_StrMgr = null;

        public string ErrorLine;

		public FCredentialsAdmin()
		{
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // If the session has no such entry the cast yields null and the GetString call below
            // throws.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.pageTitle.InnerText = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_DIALOG_TITLE"));
            interfaceStringInnerTitle = m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_INNER_TITLE");
            interfaceStringInstruction = m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_INSTRUCTION");
            interfaceStringEmailFrom = m_StrMgr.GetString(-1, "GEN_ADMIN_EMAIL_FROM");
            interfaceStringEmailSubj = m_StrMgr.GetString(-1, "GEN_ADMIN_EMAIL_SUBJ");
            interfaceStringEmailText = m_StrMgr.GetString(-1, "GEN_ADMIN_EMAIL_TEXT");
            interfaceStringRequirement = m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_REQUIREMENT");

			string redirectPage;

			// Runs on every request, postbacks included, before any settings are read or written.
			redirectPage = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
		    ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
            this.btnCancel.Attributes.Add("onclick", "window.close();");
            
            PageCaption = ExternalSessionManagement.GetPortalName(this);

            // Filling only on first load keeps the values the admin typed; reloading on postback
            // would overwrite them before btnOK_Click reads them.
            if (!IsPostBack)
			{
				ConfigSettingAccess a = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());

                // The filter is built by concatenation, so a context of portalA gives
                // EQ(ApplicationCode,"portalA").
                ConfigSettingList lst = a.ReadList(
                    "EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);

				System.Collections.IEnumerator e1 = lst.GetEnumerator();

				while (e1.MoveNext())
				{
					ConfigSetting current = (ConfigSetting)e1.Current;

					// Sections entries are skipped, and within ForgottenCredentials only the three
					// keys below are used; if a key appears twice, the later entry's value ends up
					// in the box.
					if (0 == current.TaskCode.Value.CompareTo("Sections"))
						continue;

					if (0 == current.TaskCode.Value.CompareTo("ForgottenCredentials"))
					{
						if (0 == current.KeyCode.Value.CompareTo("EmailFrom"))
							txtFrom.Text = current.StringValue.Value;

						if (0 == current.KeyCode.Value.CompareTo("EmailSubject"))
							txtSubject.Text = current.StringValue.Value;

						if (0 == current.KeyCode.Value.CompareTo("EmailText"))
							txtText.Text = current.StringValue.Value;
					}

               
				}
			}
            
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent wires the click handlers before base.OnInit, so they are attached
		/// before postback events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.Click += new ImageClickEventHandler(btnOK_Click);
			this.btnCancel.Click += new ImageClickEventHandler(btnCancel_Click);
		}
		#endregion

		private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// All three fields are required; lengths are not trimmed, so a field holding only
			// spaces passes.
			if (0 == txtSubject.Text.Length || 0 == txtFrom.Text.Length || 0 == txtText.Text.Length)
			{              
                RegisterStartupScript("errormsg", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminForgottenCredentialsMandatoryConfiguration") + "');</script>");
                return;
			}

			if (!ExternalSessionManagement.IsValidEmailAddress(txtFrom.Text))
            {
                RegisterStartupScript("errormsg", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminForgottenCredentialsBadFromField") + "');</script>");
                return;
			}

			// At least one merge field must be present, not both: text containing only {UID}
			// passes, text with neither is rejected.
			if (-1 == txtText.Text.IndexOf("{UID}") && -1 == txtText.Text.IndexOf("{PWD}"))
			{
                RegisterStartupScript("errormsg", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminForgottenCredentialsMissingMandMergeFields") + "');</script>");
                return;
			}

			try
			{
				// Each flag starts true and is cleared when a stored entry for that key is found;
				// any flag still true after the loop causes an insert.
				bool addSubj = true;
				bool addFrom = true;
				bool addText = true;

				// The list is read again rather than kept from Page_Load, because page fields do
				// not survive between requests.
				ConfigSettingAccess a = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList lst = a.ReadList(
					"EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);

				System.Collections.IEnumerator e1 = lst.GetEnumerator();

				while (e1.MoveNext())
				{
					ConfigSetting current = (ConfigSetting)e1.Current;

					if (0 == current.TaskCode.Value.CompareTo("Sections"))
						continue;

					if (0 == current.TaskCode.Value.CompareTo("ForgottenCredentials"))
					{
						if (0 == current.KeyCode.Value.CompareTo("EmailFrom"))
						{
							// A write is issued only when CompareTo reports a difference, so
							// unchanged values cause no update.
							if (0 != txtFrom.Text.CompareTo(current.StringValue.Value))
							{
								current.StringValue.Value = txtFrom.Text;
								a.Update(current);
							}
							addFrom = false;
						}
						else
						if (0 == current.KeyCode.Value.CompareTo("EmailSubject"))
						{
							if (0 != txtSubject.Text.CompareTo(current.StringValue.Value))
							{
								current.StringValue.Value = txtSubject.Text;
								a.Update(current);
							}
							addSubj = false;
						}
						else
						if (0 == current.KeyCode.Value.CompareTo("EmailText"))
						{
							if (0 != txtText.Text.CompareTo(current.StringValue.Value))
							{
								current.StringValue.Value = txtText.Text;
								a.Update(current);
							}
							addText = false;
						}
					}

				}

				// Reached when no stored entry had this key, for example on a portal context that
				// was never configured.
				if (addFrom)
				{
					ConfigSetting cs = new ConfigSetting();

					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value        = "ForgottenCredentials";
					cs.KeyCode.Value         = "EmailFrom";
					cs.StringValue.Value     = txtFrom.Text;

					a.Insert(cs);
				}

				if (addSubj)
				{
					ConfigSetting cs = new ConfigSetting();

					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value        = "ForgottenCredentials";
					cs.KeyCode.Value         = "EmailSubject";
					cs.StringValue.Value     = txtSubject.Text;

					a.Insert(cs);
				}

				if (addText)
				{
					ConfigSetting cs = new ConfigSetting();

					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value        = "ForgottenCredentials";
					cs.KeyCode.Value         = "EmailText";
					cs.StringValue.Value     = txtText.Text;

					a.Insert(cs);
				}
			}
			catch (Exception ex)
			{
				// Any failure in reading, updating or inserting shows its message and returns
				// early, so the close script is not registered and the dialog stays open.
				SessionVars.Alert(this, ex.Message);
				return;
			}

			// The dialog closes after a save without error.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The onclick attribute set in Page_Load already closes the window on the client; this
			// covers the case where the click still posts back.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}
	}
}
