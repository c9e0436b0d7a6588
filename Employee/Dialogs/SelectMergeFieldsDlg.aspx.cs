/*
 * Shows a dialog for choosing a merge field: the field list comes from an embedded frame, and OK
 * or Cancel closes the choice on the client. OnInit loads the localized title, labels and button
 * text from the session's string resource manager before any load logic runs. Page_Load then reads
 * the owner type and address-book entry key from the query string. On the first request it embeds
 * a frame on MergeFieldList.aspx carrying those values. On postback it registers a startup script
 * that calls the client-side doSubmit().
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Dialogs
{
    public class SelectMergeFieldsDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {

        protected System.Web.UI.WebControls.ListBox FieldsList;
        protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
        protected System.Web.UI.WebControls.TextBox SelectedMergeField;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringAvailableFld = "";
        protected string interfaceStringSelFld = "";

        private RenvaZa.StrResourceMgr m_StrResMgr;
        public int m_iOwnerType;
        public string abEntryKey = "";

        new protected System.Web.Profile.DefaultProfile Profile

        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        new protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        private void SetInterfaceStrings()
        {
            // The resource manager must already be stored in session under
            // "StringResourceManager"; each lookup passes -1 with a resource key.
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_SEL_MERGE_FLD_DIALOG_TITLE");
            interfaceStringAvailableFld = m_StrResMgr.GetString(-1, "FLD_SEL_MERGE_AVAILABLE_FLD");
            interfaceStringSelFld = m_StrResMgr.GetString(-1, "FLD_SEL_MERGE_FLD_SEL_FLD");

            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Binding runs after the strings are assigned, so any binding expressions on the page
            // read the localized values.
            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Cancel runs the client function doCancel() on click.
            CancelButton.Attributes.Add("onclick", "doCancel();");

            try
            {
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            }
            catch
            {
                // If the portal root name can't be read from session, the same submit script used
                // on postback is registered.
                this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));
            }

            // Both query values must be set before the frame URL below is built.
            SetOwnerType();
            SetABEntryKey();

            if (IsPostBack)
            {
                // This shares the key "SubmitScript" with the catch above, so a page hitting both
                // paths still emits the script only once.
                this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));
            }
            else
            {
                // For example, ownertype=3 and key "a b" give src
                // "MergeFieldList.aspx?ownertype=3&abentrykey=a+b".
                IFramePlaceHolder.Controls.Add(new LiteralControl("<iframe src=\"MergeFieldList.aspx?ownertype=" + m_iOwnerType + "&abentrykey=" + HttpUtility.UrlEncode(abEntryKey) + "\" width=\"100%\" height=\"94%\"></iframe>"));
            }

            // Pressing Enter in the form triggers the OK button.
            Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        private void SetOwnerType()
        {
            // A missing or non-numeric value such as "abc" leaves the owner type at 0.
            if (Request.QueryString["ownertype"] != null)
            {
                try
                {
                    m_iOwnerType = Int32.Parse(Request.QueryString["ownertype"].ToString());
                }
                catch (Exception)
                {
                    m_iOwnerType = 0;
                }
            }
            else
            {
                m_iOwnerType = 0;
            }
        }

        private void SetABEntryKey()
        {
            // This tests for ownertype, not abentrykey; if abentrykey is absent, ToString on the
            // null value throws, and the catch leaves the key empty.
            if (Request.QueryString["ownertype"] != null)
            {
                try
                {
                    abEntryKey = Request.QueryString["abentrykey"].ToString();
                }
                catch (Exception)
                {
                    abEntryKey = "";
                }
            }
            else
            {
                abEntryKey = "";
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // The strings are set during init, so the button text is already in place when
            // Page_Load runs.
            SetInterfaceStrings();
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
        }
        #endregion
    }
}
