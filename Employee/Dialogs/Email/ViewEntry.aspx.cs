/*
 * Looks up the address book entry for the sender or recipient of an open IMAP message and hands
 * its key back to the window that opened this dialog. Page_Load reads the message key from the
 * query string. GetEmailAddress takes that message from the session's IMAP connection and picks
 * out an address. GetAssociatedAbEntryKey searches the session's address book for that address. A
 * match adds a startup script that sets window.returnValue to the entry key and closes the window.
 * With no match the dialog stays open and shows its "can't find" message with an OK button.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using Valraria.Data;
using RenvaZa;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Logging;

using Dart.PowerTCP.Mail;

namespace Valraria.Employee.Dialogs.Email
{
	public class ViewEntry : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

		protected string interfaceStringDialogTitle = "";
		private bool CanContinue = true;
		private StrResourceMgr m_StrResMgr;
		string LoginString;
		string key;
		AddressBookMaster abMaster;
		Preferences prefs;
		int maxRecords;


		/// <summary>
		/// Fills the title, message and button with localized text from the session's string
		/// resource manager; the message text is what the user sees whenever no startup script
		/// closes the window.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			pageTitle.InnerText = 		m_StrResMgr.GetString(-1, "MNU_EMAIL_OPENABENTRY");
			lblMessage.Text	=			m_StrResMgr.GetString(-1, "GEN_EMAIL_OPENABENTRY_CANT_FIND_ASSOCIATED");
			OkButton.Text =				m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Runs before base.OnInit, so the controls already carry their localized text before
			// any load handling.
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			bool CheckPage = false;
			try
			{
				// Any exception from the login check or the session read takes the catch below,
				// which closes the dialog with 'sessionexpired'.
				this.LoginString = UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster)Session["maxAb"];
				CheckPage = true;
			}
			catch
			{
				string script=SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window.close();");
				this.Page.RegisterStartupScript("SessionExpired", script);
			}

			if(CheckPage)
			{
				try
				{
					// A missing "key" parameter throws here and ends in the CloseError script,
					// returning an empty string.
					string messageId = Request.QueryString["key"].ToString();
                    if (0 < messageId.Length)
					{
						string emailAddress = GetEmailAddress(messageId);

                        if (0 < emailAddress.Length)
						{
							string keyString = GetAssociatedAbEntryKey(emailAddress);
                            // An empty key means no entry was found, so no script is added and the
                            // dialog stays open.
                            if (0 < keyString.Length)
							{
								this.Page.RegisterStartupScript("CloseContinue", SessionVars.ScriptEnclose("window.returnValue='" + keyString + "'; window.close();"));
							}
						}
					}
				}
				catch (Exception)
				{
					this.Page.RegisterStartupScript("CloseError", SessionVars.ScriptEnclose("window.returnValue=''; window.close();"));
				}
			}
            
			// Makes OkButton the form's default button, whether or not a closing script was added.
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, this.OkButton.ID);
		}

        /// <summary>
        /// Returns an empty string when the connection is not open, no mailbox is selected, or
        /// anything throws.
        /// </summary>
        private string GetEmailAddress(string messageId)
        {
            string emailAddress = "";
            try
            {
                Imap imapConnection = (Imap)Session["ImapConnection"];
                if (imapConnection.Connected)
                {
                    if (null != imapConnection.CurrentMailbox)
                    {
                        if (0 < messageId.Length)
                        {
							MessageStream tempMessage = ((MessageBase)ImapUtility.FindImapMessageInCollection(imapConnection.CurrentMailbox.Messages, messageId.ToString(), this).Get()).Message;
							// Compares mailbox names without regard to case; in the sent-items
							// folder the other party is the first To recipient rather than the
							// sender.
							if (0 == String.Compare(imapConnection.CurrentMailbox.FullName, ImapUtility.GetImapSentItemsFolder(this), true))
							{
								if (0 < ((ArrayList)tempMessage.To).Count)
								{
									emailAddress = tempMessage.To[0].Address.Replace("<", "").Replace(">", "");
								}
							}
							else
							{
								emailAddress = tempMessage.From.Address.Replace("<", "").Replace(">", "");
							}
						}
					}
				}
			}
			catch (Exception)
			{
				emailAddress = "";
			}

            return emailAddress;
        }


		private string GetAssociatedAbEntryKey(string emailAddress)
		{
			string keyVal = "";
            if (0 < emailAddress.Length)
			{
				try
				{
					AbEntryAccess abAccess = this.abMaster.CreateAbEntryAccess(this.LoginString);
					// Double quotes are removed from the address so it cannot end the quoted
					// literal inside the LIKE filter.
					AbEntryList abList = abAccess.ReadList("LIKE(EmailAddresses,\"" + emailAddress.Replace("\"", "") + "\")", 1);

                    if (0 < abList.Count)
					{
						// Only the first matching entry's key is used; any exception leaves the
						// key empty.
						keyVal = abList[0].Key;
					}
				}
				catch (Exception)
				{
				}

			}
			return keyVal;

		}
        
	}
}
