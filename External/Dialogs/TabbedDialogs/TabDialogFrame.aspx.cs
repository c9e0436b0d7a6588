/*
 * Shows a tabbed dialog page whose title and content depend on the TabDialog query value, either
 * by loading the matching page into an iframe or by registering a client-side custom hook read
 * from config/customhooks.xml. Page_Load maps the dialog name to a resource title and a short page
 * id, then asks NoHooksRegistered whether an enabled hook exists for that id. The presence of a
 * "key" query value chooses between the add-entry hook and the open-entry hook, both in the check
 * and in RegisterHook. The string resource manager is taken from session during OnInit, so it must
 * be set before Page_Load runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;

namespace Valraria.External.Dialogs.TabbedDialogs
{
    public class TabDialogFrame : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected string interfaceStringLoading = "";
        /// <summary>
        /// Assigned from Session["StringResourceManager"] in InitializeComponent during OnInit, and
        /// used by Page_Load without a null check.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        //used to get profile as DefaultProfile and not as CProfileWrapper
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        //used to get application instance as global_asax and not as GlobalClass
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Exposed to the page markup as the loading text.
            this.interfaceStringLoading = m_StrMgr.GetString(-1, "GEN_LOADING_WAIT");

            if (Request["TabDialog"] != null )
            {
                string cTitle = Request["TabDialog"];
                string cPageId = "";

                // An unrecognised dialog name keeps the raw query value as the title and leaves
                // the page id empty.
                switch (cTitle)
                {
                    case "AddressBook":
                        cTitle      = m_StrMgr.GetString(-1, "GEN_ABOOK_TAGDIALOG_TITLE");
                        cPageId     = "ab";
                        break;
                    case "Campaign":
                        cPageId     = "cam";
                        cTitle      = m_StrMgr.GetString(-1, "GEN_CAMPAIGN_TABDIALOG_TITLE");
                        break;
                    case "Opportunity":
                        cPageId     = "opp";
                        cTitle      = m_StrMgr.GetString(-1, "GEN_OPP_TABDIALOG_TITLE");
                        break;
                    case "CustomerCase":
                        cTitle      = m_StrMgr.GetString(-1, "GEN_CC_DIALOG_TITLE");
                        cPageId     = "cs";
                        break;
                    default:
                        break;
                }

                // True means no enabled hook applies, so the dialog content loads directly; false
                // means a hook takes over.
                if (NoHooksRegistered(cPageId) == true)
                {
                    // Decoding first and then assigning InnerText, which encodes again, makes HTML
                    // entities in the resource title show as their characters.
                    PageTitle.InnerText     = Server.HtmlDecode(cTitle);
                    // Forwards the whole query string, e.g. TabDialog=Opportunity&key=5 gives
                    // ./Opportunity.aspx?TabDialog=Opportunity&key=5.
                    string cFrameUrl        = "./" + Request["TabDialog"] + ".aspx?" + Request.QueryString.ToString();
                    // After a 100 ms timeout the script points the element with id ifrm at the
                    // frame URL and calls loadingEnded, both of which the page must provide.
                    this.Page.Controls.Add(new LiteralControl("<script>function foo(){document.getElementById('ifrm').src='"  + HttpUtility.JavaScriptStringEncode(cFrameUrl) +  "'; loadingEnded();} setTimeout ( \"foo()\", 100);</script>"));
                }
                else
                {
                    // In this branch the iframe is not loaded here; the registered hook script is
                    // emitted instead.
                    RegisterHook(cPageId);
                }
            }
            else
                Response.Write("Please provide with 'TabDialog' parameter.");
        }

        private void RegisterHook(string pageId)
        {
            // The file is read again on each call; ReadXml turns nested hook elements into child
            // tables linked to the Page table by relations.
            string cCustomHooks = Request.PhysicalApplicationPath + "/config/customhooks.xml";

            DataSet ds = new DataSet("CustomHooks");
            ds.ReadXml(cCustomHooks);

            foreach (DataRow row in ds.Tables["Page"].Rows)
            {
                if ((row["id"] as string) == pageId)
                {
                    string sHookUrl     =   "";
                    string sWidth       =   "";
                    string sHeight      =   "";

                    //depending on pase being loaded register appropriate onentryhook
                    if (Request["key"] == null || Request["key"] == "")
                    {
                        // Query values are JavaScript-encoded because they are placed inside
                        // double-quoted script string literals.
                        string sEntryType   = HttpUtility.JavaScriptStringEncode(Request["entryType"]);
                        string sMasterKey   = Request["masterKey"];
                        string sIsLead      = HttpUtility.JavaScriptStringEncode(Request["isLead"]);

                        // The master key is URL-encoded before JavaScript encoding; the hook URL,
                        // width and height from the config are inserted as they are.
                        if (ValidateHookInfo(row.GetChildRows(ds.Relations["Page_OnAddEntryHook"])[0], ref sHookUrl, ref sWidth, ref sHeight) == true)
                            this.RegisterClientScriptBlock("addEntryHookScript", string.Format("<script defer>RegisterAddEntryHookInForm ( \"{0}\", \"{1}\", \"{2}\", \"{3}\", \"{4}\", \"{5}\"  ); </script>", sEntryType, HttpUtility.JavaScriptStringEncode(Server.UrlEncode(sMasterKey)), sIsLead, sHookUrl, sWidth, sHeight));
                    }
                    else
                    {
                        // With a key present, the open-entry hook applies and receives the key,
                        // URL-encoded and then JavaScript-encoded.
                        string sEntryKey    = HttpUtility.JavaScriptStringEncode(Server.UrlEncode(Request["key"]));

                        if (ValidateHookInfo(row.GetChildRows(ds.Relations["Page_OnOpenEntryHook"])[0], ref sHookUrl, ref sWidth, ref sHeight) == true)
                            this.RegisterClientScriptBlock("openEntryHookScript", string.Format("<script defer>RegisterOpenEntryHookInForm ( \"{0}\", \"{1}\", \"{2}\", \"{3}\" ); </script>", sEntryKey, sHookUrl, sWidth, sHeight));
                    }
                }
            }
        }

        private bool NoHooksRegistered(string pageId)
        {
            // Campaign pages return early without reading the hook file.
            if (pageId == "cam")
                return true; // No hooks on campign pages

            try
            {
                string cCustomHooks = Request.PhysicalApplicationPath + "/config/customhooks.xml";
                DataSet ds = new DataSet("CustomHooks");
                ds.ReadXml(cCustomHooks);

                foreach (DataRow row in ds.Tables["Page"].Rows)
                {
                    if ((row["id"] as string) == pageId)
                    {
                        // Uses the same key test as RegisterHook, so the hook that is checked is
                        // the one that gets registered.
                        if (Request["key"] == null || Request["key"] == "")
                        {
                            return !ValidateHook(row.GetChildRows(ds.Relations["Page_OnAddEntryHook"])[0]);
                        }
                        else
                        {
                            return !ValidateHook(row.GetChildRows(ds.Relations["Page_OnOpenEntryHook"])[0]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while reading the file or finding its table or relation is only
                // traced, and the method falls through to true.
                System.Diagnostics.Trace.TraceError(e.ToString());
            }

            // Reached when no Page row has a matching id or an error occurred, so the dialog loads
            // without a hook.
            return true;
        }

        private bool ValidateHook(DataRow oHookRow)
        {
            string sHookUrl = "";
            string sWidth = "";
            string sHeight = "";

            // Discards the URL and size and keeps only the pass or fail result.
            return ValidateHookInfo(oHookRow, ref sHookUrl, ref sWidth, ref sHeight);
        }

        private bool ValidateHookInfo(DataRow oHookRow, ref string sHookUrl, ref string sWidth, ref string sHeight)
        {
            if (oHookRow == null)
                return false;

            // Enabled must read "yes" ignoring case; any other value disables the hook.
            if (oHookRow["Enabled"] == null || oHookRow["Enabled"].ToString().ToLower() != "yes")
                return false;

            if (oHookRow["Url"] != null)
                sHookUrl = oHookRow["Url"] as string;
            else
                return false;

                if (oHookRow["Width"] != null)
                    sWidth = oHookRow["Width"] as string;

                if (oHookRow["Height"] != null)
                    sHeight = oHookRow["Height"] as string;

                if (sHookUrl == "")
                    return false;

            // Missing sizes fall back to defaults, e.g. an empty Width becomes "750" and an empty
            // Height "560".
            if (sWidth == null || sWidth == "")
                sWidth = "750";

            if (sHeight == null || sHeight == "")
                sHeight = "560";

            return true;
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so m_StrMgr is set before Page_Load
            // reads strings from it.
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
        }
        #endregion
    }
}
