/*
 * Code-behind for a personal setup page that offers a Word integration installer for download.
 * OnInit takes a string resource manager from session, and every text-loading method uses it. On
 * the first request the general view's labels are filled. Clicking the link button switches the
 * MultiView to the Word view and fills its texts. The download button redirects to the installer,
 * or re-shows the Word view with an error if the file is missing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RenvaZa;
using Valraria.Web.UI;

namespace Valraria.Employee.Content
{
    public class PersonalSetup : MaxPage, System.Web.SessionState.IRequiresSessionState
    {
        protected Label lblPageHeader;
        protected Label lblPageSubHeader;
        protected LinkButton lnbMSWord;
        protected View vueList;
        protected Label lblDescTitle;
        protected Label lblDescContent;
        protected Label lblReqTitle;
        protected Label lblReqContent;
        protected Label lblInstTitle;
        protected Literal litInstContent;
        protected Button btnDownload;
        protected Label lblDownErr;
        protected View vueMSWord;
        protected MultiView mtvContent;

        /// <summary>
        /// Set in OnInit from the session. If that session entry is absent, this stays null and
        /// every GetString call throws.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        protected void Page_Load(object sender, EventArgs e)
        {
            // if request is PostBack, page content has already been setup
            if (!IsPostBack)
            {
                // Only the general strings are set here. The Word view's texts are set when the
                // link is clicked, and afterwards they persist through view state.
                GeneralPage_LoadString();
            }

            // clear the error control before each round of postback procedures
            lblDownErr.Text = "";
            
            // register script to hide "Please Wait" page (this script should be registered in every content page)
            string scriptHidePleaseWaitMsg = "<script languag=\"javascript\"> "
                                           + "document.forms[0].onsubmit = null; "
                                           + "</script>";
            // Registration is keyed by name, so a second registration under the same key in one
            // request is ignored.
            Page.RegisterClientScriptBlock("HidePleaseWaitMessage", scriptHidePleaseWaitMsg);
        }

        #region Event Handlers
        protected override void OnInit(EventArgs e)
        {
            // get the string resource manager from the Session object
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // initialize the page section name
            pageSectionName = m_StrResMgr.GetString(-1, "GEN_PSETUP_TITLE");

            // Runs after the resource manager and section name are set, so both exist before
            // Page_Load and the event handlers run.
            base.OnInit(e);
        }

        protected void lnbMSWord_Click(object sender, EventArgs e)
        {
            mtvContent.SetActiveView(vueMSWord);
            // Must follow SetActiveView and also reset both header labels, which the general view
            // shares.
            MSWordPage_LoadString();
        }

        #endregion

        #region Method: LoadString

        private void GeneralPage_LoadString()
        {
            lblPageHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_TITLE");
            lblPageSubHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_SUB_DESKTOP");
            lnbMSWord.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_ITEM_MSWORD");
        }

        private void MSWordPage_LoadString()
        {
            // Builds a breadcrumb-style header, e.g. "Setup" and "Desktop" become "Setup >
            // Desktop".
            lblPageHeader.Text = string.Format("{0} > {1}", m_StrResMgr.GetString(-1, "GEN_PSETUP_TITLE"),
                                                            m_StrResMgr.GetString(-1, "GEN_PSETUP_SUB_DESKTOP"));
            lblPageSubHeader.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_ITEM_MSWORD");

            lblDescTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_DESC");
            lblReqTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_REQ");
            lblInstTitle.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_INST");

            lblDescContent.Text = m_StrResMgr.GetString(-1, "FLD_PSETUP_MSWORD_DESC");
            lblReqContent.Text = m_StrResMgr.GetString(-1, "FLD_PSETUP_MSWORD_REQ");
            // The stored text is HTML-encoded, and decoding it lets the Literal emit it as real
            // markup.
            litInstContent.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "FLD_PSETUP_MSWORD_INST"));

            btnDownload.Text = m_StrResMgr.GetString(-1, "GEN_PSETUP_DOWNLOAD");
        }

        #endregion

        #region Method: btnDownload_Click

        protected void btnDownload_Click(object sender, EventArgs e)
        {
            // for the file path of the MS Word integration installation package
            string downloadPath = "~/Download/MSWordInt.msi";

            // Checking the mapped physical path first shows a message instead of redirecting to a
            // missing file. Response.Redirect resolves the "~/" path against the application root
            // and ends the response.
            if (System.IO.File.Exists(Server.MapPath(downloadPath)))
                Response.Redirect(downloadPath);
            else
            {
                // reload the MS Word page
                lnbMSWord_Click(lnbMSWord, e);
                // error message
                lblDownErr.Text = "The specified file (MSWordInt.msi) does not exist on the server.";
            }
        }

        #endregion
    }
}
