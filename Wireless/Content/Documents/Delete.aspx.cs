/*
 * Asks the user to confirm deleting a document and deletes it when Yes is posted back. Page_Load
 * checks session access and the delete right, loads localized strings, and reads the document and
 * parent keys from the query string. The first request fills a No/Yes list with No preselected. On
 * postback, Yes deletes the document and returns to the parent, while No or a failed delete
 * returns to the document details.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Data;

using RenvaZa;
using Valraria.Wireless;

namespace Valraria.Wireless.Content.Documents
{

	public class Delete : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
    protected DeviceSpecific iPhone;
    protected DeviceSpecific DeviceSpecific1;
    protected Panel deletePanel;
    protected Form Form1;
    protected string interfaceStringOk = "";

    private Encodable CurrentKey = null;
    private Encodable ParentKey = null;
    private StrResourceMgr m_StrMgr = null;

    // Declarations added by hand
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return this.Context.Profile as System.Web.Profile.DefaultProfile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as ASP.global_asax; }
    }


    private void SetInterfaceStrings()
    {
			// The string manager comes from session state, so this must run before any text lookup
			// below, including the rights-failure message.
			m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
      // DataBind resolves binding expressions that use interfaceStringOk, so the field is set
      // before it.
      DataBind();
    }

		protected void Page_Load(object sender, EventArgs e) {
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();

        Valraria.Data.DocumentAccess dataAccess;

        if (null != Request.QueryString["key"])
        {
            // A key stays null when its query parameter is absent.
            CurrentKey = new Encodable(this, "key");
        }
        if (null != Request.QueryString["parentkey"])
        {
            ParentKey = new Encodable(this, "parentkey");
        }

				// Security test
				if (!SessionManagement.CurrentUser(this).Rights.DocumentDelete.Value)
           throw new NoRightsException(m_StrMgr.GetString(-1, "GEN_DOC_DELETE"));

				// On first display the list holds No at index 0 and Yes at index 1. The postback
				// branch treats index 1 as Yes.
				if (!IsPostBack)
				{
            ((Label)(deletePanel.Content.FindControl("lblPrompt"))).Text = m_StrMgr.GetString(-1, "MSG_DOC_DEL_CONFIRM") + SessionManagement.GetSessionString(this, "__doc_parentname") + "?";
            ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
            ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
            ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
				}
				else
				{
					// Yes was selected.
          if (((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1)
					{
          	try
          	{
              // Builds the data-access object for the current login. Any exception from here or
              // from the delete redirects back to the document details.
              dataAccess = SessionManagement.ABMaster(this).CreateDocumentAccess(SessionManagement.LoginString(this));
              dataAccess.Delete(CurrentKey.Value);
          	}
          	catch 
          	{
              RedirectToMobilePage(UrlManagement.DocDetailsUrl(CurrentKey, ParentKey));
          	}

            RedirectToMobilePage(UrlManagement.DocParentUrl(ParentKey));
					}
					else
					{
						// No was selected.
						RedirectToMobilePage(UrlManagement.DocDetailsUrl(CurrentKey, ParentKey));
					}
				}
		}

    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }
    private void InitializeComponent()
    {
        // This call is required by the ASP.NET Web Form Designer.
    }

    public Delete()
    {
    }

	}
}
