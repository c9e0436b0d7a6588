/*
 * Shows a No/Yes confirmation for deleting the address book entry named by the "key" query
 * parameter, and deletes it on postback. Page_Load runs on every request: it checks access, loads
 * localized strings, then reads the entry to get its display name and, for a contact, its parent
 * key. The first load fills the prompt and a selection list. On postback, Yes deletes the entry
 * and redirects, while No returns to the entry's details page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
namespace Valraria.Wireless.Content.ABook
{
	public class Delete : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Sets interface strings to their localized values.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// The session must already hold the string manager under "StringResourceMgr". DataBind
			// then pushes interfaceStringDelOk into data-bound expressions in the markup.
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			interfaceStringDelOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			DataBind();
		}

		/// <summary>
		/// Localized OK text for the markup; it stays empty until SetInterfaceStrings runs.
		/// </summary>
		protected string interfaceStringDelOk = "";

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel deletePanel;
		protected System.Web.UI.MobileControls.Form Form1;
		private Encodable CurrentKey;
		private RenvaZa.StrResourceMgr m_StrMgr;
		/// <summary>
		/// executes the deletion flow
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			//check RIGHTS OF THE USER!!!
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();
			BackLinkManagement.SetSubst(this);

			string name = "Undefined";
			string parentKey = "";
			Valraria.Data.AbEntryAccess aea = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));
			Valraria.Data.AbEntryList entryList;
			// The lookup runs on postbacks too, so CurrentKey and parentKey are rebuilt from the
			// query string before the delete branch uses them.
			if (Request.QueryString["key"] != null)
			{
				CurrentKey = new Encodable(this, "key");
				if (null != CurrentKey)
				{
					// Users without the AbEntryDelete right get a NoRightsException with a
					// localized message instead of the prompt.
					if (!SessionManagement.CurrentUser(this).Rights.AbEntryDelete.Value)
					{
						throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_DEL_ENTRIES"));
					}
				}
				// Only the first entry returned is used. With an empty list, name stays
				// "Undefined" and parentKey stays empty.
				entryList = aea.ReadList("KEY(\"" + CurrentKey.Value + "\")", 0);
				//will execute for just one entry; setting for now in accordance with the detail.aspx
				foreach (Valraria.Data.AbEntry ae in entryList)
				{
					name = ae.FullName.ToString();
					// This compares the exact runtime type name, so a type derived from Contact
					// would not match.
					if (0 == ae.GetType().ToString().CompareTo("Valraria.Data.Contact"))
					{
						Valraria.Data.Contact cont;
						cont = (Valraria.Data.Contact)ae;
						parentKey = cont.ParentKey.Value;
					}
					break;
				}
			}
			if (!IsPostBack)
			{
				((Label)deletePanel.Content.FindControl("lblPrompt")).Text = String.Format(m_StrMgr.GetString(-1, "MSG_ABOOK_DEL_CONFIRM"), name);
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
			}

			else
			{
				// Index 1 is "Yes" because the items were added as No, then Yes.
				if (((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1)
				{
					try
					{
						aea.Delete(CurrentKey.Value);
					}
					catch
					{
						RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Encoded));
					}
					// A contact with a parent key goes to the parent's details page. An empty
					// parentKey leads to the after-delete page instead.
					if (0 < parentKey.Length)
					{
						RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(this.Server.UrlEncode(parentKey)));
					}
					else
					{
						RedirectToMobilePage(UrlManagement.AbEntryAfterDeletePageUrl(this));
					}
				}
				else
				{
					RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Encoded));
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before the base OnInit.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			
		}
		#endregion
	}
}
