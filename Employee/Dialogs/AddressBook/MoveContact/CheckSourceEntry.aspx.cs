/*
 * Checks whether the address book entry named by the sourceKey query value is a contact, and
 * answers through a startup script that closes the dialog. OnInit loads the localized strings from
 * the session's string resource manager before Page_Load runs. Page_Load checks the login, then
 * builds entry access from the session's address book and login string, which CheckEntry and
 * GetEntryByKey use for the lookup.
 */
using System;
using System.ComponentModel;
using System.Data;

using RenvaZa;
using Valraria.Data;


namespace Valraria.Employee.Dialogs.AddressBook.MoveContact
{
	public partial class CheckSourceEntry : System.Web.UI.Page
	{
		// For setting the translated interface strings
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		private void SetInterfaceStrings()
		{
			// This runs from OnInit, before Page_Load's login check, so the resource manager must
			// already be in the session.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_MOVE_CONTACT");
		}

		private string LoginString;
		private AddressBookMaster abMaster;
		private AbEntryAccess abAccess;
		private StrResourceMgr m_StrResMgr;
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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
			try
			{
				LoginString = UserAccess.CheckLogin(this);
			} 
			catch 
			{
				// After a failed login check only the expired-session panel shows, and no closing
				// script is registered.
				panelExpiredSession.Visible = true;
				return;
			}

			abMaster = (AddressBookMaster) Session["maxAb"];
			LoginString = Session["loginString"].ToString();
			abAccess = abMaster.CreateAbEntryAccess (LoginString);

			// For a contact the dialog's returnValue is set to '1' for the opener; otherwise,
			// including after a lookup error, the localized not-a-contact alert is shown.
			if (CheckEntry())
				ClientScript.RegisterStartupScript(GetType(), "closeme", "<script language=javascript>window.returnValue='1'; window.close();</script>");
			else 
				ClientScript.RegisterStartupScript(GetType(), "closeme", "<script language=javascript>alert('" + m_StrResMgr.GetString(-1, "MSG_MOVE_CONTACT_SOURCE_NOT_CONTACT") + "'); window.close();</script>");
		}

		private bool CheckEntry()
		{
			try
			{
				string key = Request.QueryString["sourceKey"].ToString();
				AbEntry entry = GetEntryByKey(key);

				// check if source is not contact
				if (!MaxData.IsContact(entry))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch(Exception exc)
			{
				// Any error, such as a missing sourceKey, is shown as an alert and then counts as
				// not a contact.
				SessionVars.Alert(this, exc.ToString());
			}

			return false;
		}

		private AbEntry GetEntryByKey(string key)
		{
			AbEntryList list = abAccess.ReadList(Search.KEY(key));
			// Only the first match is used; with no match a new empty entry is returned and judged
			// by the contact test.
			if (list.Count>0)
				return list[0];
			else
				return new AbEntry();
		}
	}
}
