using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.Dialogs.Preferences
{
	/// <summary>
	/// Summary description for changepassword.
	/// </summary>
	public class ChangePassword : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Controls
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TextBox txtOldPwd;
		protected System.Web.UI.WebControls.TextBox txtNewPwd;
		protected System.Web.UI.WebControls.TextBox txtConfirmNewPwd;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		#region Strings selected for resourcing
        protected string interfaceStringHeader = "";
        protected string interfaceStringIntruction = "";
        protected string interfaceStringCurrPass = "";
        protected string interfaceStringNewPass = "";
        protected string interfaceStringConfirmNewPass = "";
        #endregion

		#region Private/accessible members
		protected System.Web.Profile.DefaultProfile Profile 
		{ 
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; } 
		}

		protected ASP.global_asax ApplicationInstance 
		{ 
			get { return (ASP.global_asax) this.Context.ApplicationInstance; } 
		}

		public string PageCaption;
		/// <summary>
		/// Remains null unless a check or the password change fails.
		/// </summary>
		public string ErrorLine;

        private StrResourceMgr m_StrMgr;

		#endregion

		/// <summary>
		/// Labels and button texts are set on every request, postbacks included, before any
		/// validation. That way each early return still renders a localized page.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			#region Portal standard

			// Resource dialog
			pageTitle.InnerText = m_StrMgr.GetString(StringFilters.ALL, "GEN_PSWD_CHG_DIALOG_TITLE");
            
            interfaceStringHeader           = m_StrMgr.GetString(StringFilters.ALL, "GEN_PSWD_CHG");
            interfaceStringIntruction       = m_StrMgr.GetString(StringFilters.ALL, "MSG_PSWD_CHG_INSTRUCTION");
            interfaceStringCurrPass         = m_StrMgr.GetString(StringFilters.ALL, "GEN_PSWD_CHG_CURR_PSWD");
            interfaceStringNewPass          = m_StrMgr.GetString(StringFilters.ALL, "GEN_PSWD_CHG_NEW_PSWD");
            interfaceStringConfirmNewPass   = m_StrMgr.GetString(StringFilters.ALL, "GEN_PSWD_CHG_NEW_PSWD_CONFIRM");

            btnOK.Text          = m_StrMgr.GetString(StringFilters.ALL, "GEN_DIALOG_OK");
            btnCancel.Text      = m_StrMgr.GetString(StringFilters.ALL, "GEN_DIALOG_CANCEL");

            // Check if the user is logged on
            string	retValue;
            // The timeout page path is relative to this dialog's folder.
            retValue = ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");

            // Set up the command key handler and respond to submit being pressed to mark the session active
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            // Cancel button should close the window.
            btnCancel.Attributes.Add("onclick", "window.close();" );

			// Store company name, for quick access
			PageCaption = ExternalSessionManagement.GetPortalName(this);

			#endregion
			#region Dealing with the actual change of the password...

			if (IsPostBack)
			{
				// Checking it is valid
				if (txtNewPwd.Text.ToUpper().CompareTo(txtConfirmNewPwd.Text.ToUpper()) != 0)
				{
					// The match test upper-cases both fields, so the new password and its
					// confirmation only need to agree ignoring letter case. It runs before the
					// empty check, so an empty new password with a non-empty confirmation is
					// reported as a mismatch.
					ErrorLine = m_StrMgr.GetString(StringFilters.ALL, "MSG_ChangePasswordErrorPasswordMatch");
					return;
				}

				// Only reached when both fields match, so an empty new password here means the
				// confirmation is empty too.
				if (txtNewPwd.Text.Length == 0)
				{
					ErrorLine = m_StrMgr.GetString(StringFilters.ALL, "MSG_ChangePasswordErrorMandatoryPassword");
					return;
				}

				// These stay empty if either session key is missing, because the catch below
				// swallows the failure and the change is still attempted.
				string loginString = "";
				string visKey = "";
				
				// Check for the login string
				try {
					loginString = Session["loginString"].ToString();
					visKey		= Session["visitorKey"].ToString();
				} catch (Exception) {
				}
			
				// Get master ab from session
				try
				{
					// A missing "maxAb" entry gives null here, so the calls below throw. That
					// surfaces as the generic error message.
					AddressBookMaster abMaster = (AddressBookMaster) Session["maxAb"];
		            
                    // Fetch an access object from the master object, to get the session name.
                    AbEntryAccess ab = abMaster.CreateAbEntryAccess(loginString);

                    // Change the password
                    ab.ChangeExternalPassword(visKey, txtOldPwd.Text, txtNewPwd.Text);
                } 
				catch (Valraria.Data.MxChangePasswordOldPasswordCorrectException)
				{
					// This catch must stay above the general Exception catch, or the specific
					// message would never be shown.
					ErrorLine = m_StrMgr.GetString(StringFilters.ALL, "MSG_ChangePasswordErrorOldCorrect");
					return;
				}
				catch (Exception)
				{
					// Any other failure, including a null session object, ends here without
					// closing the dialog.
					ErrorLine = m_StrMgr.GetString(StringFilters.ALL, "MSG_ChangePasswordError");
					return;
				}

				// Close the dialog
				RegisterStartupScript("close", "<script language=javascript>window.close();</script>");

			}
			#endregion

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so m_StrMgr is loaded from the session
		/// before Page_Load uses it. If the session has no "StringResourceManager", every GetString
		/// call below fails.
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
            m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
		}
		#endregion
	}
}
