/*
 * Shows a mobile confirmation page for deleting one customer-service case, and deletes the case if
 * the user confirms. Each request checks access and loads localized strings from the session. If a
 * "key" query value is present, it also checks the user's delete right and reads the case so its
 * number appears in the prompt. The first load builds a No/Yes choice that defaults to No. On
 * postback, Yes deletes the case and redirects to the case list, and any other choice returns to
 * the case details.
 */
namespace Valraria.Wireless.Content.CSCases
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Data;
    using System.Text;
    using System.Web.Profile;

    using Valraria.Data;
    using RenvaZa;

    public class Delete : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
    {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel deletePanel;
        protected System.Web.UI.MobileControls.Form Form1;
        private Encodable CurrentKey;
        protected string interfaceStringDelOk = "";

        private RenvaZa.StrResourceMgr m_StrMgr;

        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)this.Context.Profile; } 
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        

        /// <summary>
        /// Takes the string resource manager stored in the session under "StringResourceMgr" and
        /// fills the OK caption. DataBind runs afterwards so that binding expressions on the page
        /// pick up interfaceStringDelOk. Page_Load calls this before any other use of m_StrMgr,
        /// since the field is only set here.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Get the string resource manager
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
            interfaceStringDelOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            this.DataBind();
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();
            BackLinkManagement.SetSubst(this);
            // Stays as the prompt's case number when the request has no "key" query value.
            String CurrentCaseNumber = "Undefined";

            Valraria.Data.CSCaseAccess CSCaseAccessor = SessionManagement.ABMaster(this).CreateCSCaseAccess(SessionManagement.LoginString(this));
            CSCaseList CurrentCaseList;

            if (Request.QueryString["key"] != null)
            {
                CurrentKey = new Encodable(this, "key");
                if (null != CurrentKey)
                {
                    // Users whose CustomerServiceDelete right is false get a NoRightsException
                    // carrying a localized message, so the page goes no further for them.
                    if(!SessionManagement.CurrentUser(this).Rights.CustomerServiceDelete.Value)
                        throw new NoRightsException(this.m_StrMgr.GetString(-1, "MSG_CSCASES_DELETE"));
                }

                // The filter text is built as KEY("value") from the decoded key, with 0 as the
                // second argument. The prompt then uses the case number of the first returned
                // entry.
                CurrentCaseList = CSCaseAccessor.ReadList("KEY(\"" + CurrentKey.Value + "\")", 0);

                CurrentCaseNumber = CurrentCaseList[0].CaseNumber.Value;

            }


            // Items are added as No and then Yes, so index 0 means No and index 1 means Yes. The
            // postback branch below depends on this order.
            if (!IsPostBack)
            {

                ((Label)deletePanel.Content.FindControl("lblPrompt")).Text = String.Format(m_StrMgr.GetString(-1, "MSG_ABOOK_DEL_CONFIRM"), CurrentCaseNumber);
                ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
                ((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
                ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;

            }
            else
            {
                // Index 1 is the Yes item, the only choice that attempts a delete.
                if (1 == ((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex)
                {
                    try
                    {
                        CSCaseAccessor.Delete(CurrentKey.Value);
                    }
                    catch
                    {
                        // If the delete throws, the user is sent back to the case details page.
                        RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
                    }
                    RedirectToMobilePage(UrlManagement.CSCaseListAllUrl(CurrentKey));
                }
                else
                {
                    RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
                }
            }


        }


        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so any designer wiring is in place before
        /// the base initialization.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        
    }
}
