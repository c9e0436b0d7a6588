/*
 * Frames a tabbed dialog page. The TabDialog request value is checked, and known dialog names are
 * mapped to a localized title and a short page id. The page then either writes a script that loads
 * "<TabDialog>.aspx" with the same query string into the 'ifrm' frame, or registers a client hook
 * script read from config/customhooks.xml. NoHooksRegistered decides between the two paths, and
 * RegisterHook reads the same XML again to get the hook's URL and size. The string resource
 * manager comes from session in OnInit, which runs before Page_Load uses it.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Data;

using ASP;
using RenvaZa;
using System.Web.Profile;

namespace Valraria.Employee.Dialogs.TabbedDialogs 
{
    public class TabDialogFrame : System.Web.UI.Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Hides the base Profile with a typed view. The cast fails if the context's profile is not
        /// a DefaultProfile.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// Typed access to the application instance; it is a cast of the base value, not a new
        /// object.
        /// </summary>
        protected new global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Set from the "StringResourceManager" session entry in OnInit. The cast yields null when
        /// that entry is absent, and every named dialog case then calls GetString on it.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        protected void Page_Load(object sender, EventArgs e)
        {
            // No-cache, so every request rebuilds the title and frame script from the current
            // query string.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // The path check matters because the value becomes part of the iframe's src.
            if (Request["TabDialog"] != null && IsRelativeDialogPath(Request["TabDialog"]))
            {
                string sDialogName = Request["TabDialog"];

                // Stays empty for the GlobalEdit, SetupUDF and default cases, and an empty id is
                // looked up in the hook file like any other.
                string sPageId = "";
                // Unmatched names keep the raw request value as the title.
                switch (sDialogName)
                {
                    case "AddressBook":
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_AB");
                        sPageId = "ab";
                        break;

                    case "Campaign":
                        sPageId = "cam";
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_CAMP");
                        break;

                    case "Opportunity":
                        sPageId = "opp";
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_OPP");
                        break;

                    case "CustomerCase":
                        sPageId = "cs";
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_CS");
                        break;

                    case "GlobalEdit/AddrBook/AbGlobalEdit":
                    case "GlobalEdit/Opportunity/OppGlobalEdit":
                    case "GlobalEdit/CSCases/CSGlobalEdit":
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_GLOBAL_EDIT");
                        break;
                    case "SetupUDF":
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_SETUP_UDF");
                        // Registered once per page under its key. If the cookie string contains
                        // '!-', it overwrites the scrollPos cookie.
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__clearScrollPosCook", "if(document.cookie.indexOf('!-')>=0) {try{document.cookie ='scrollPos=!--10-!';}catch(e){}}", true);
                        break;

                    case "Appointment":
                        sPageId = "appt";
                        sDialogName = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_APPT");
                        // Title selection, traced. With aptemplate and no key, the add-plan title
                        // is used. With forActivities, scheduling and a key, the edit-plan title
                        // is used. With forActivities and a key but no scheduling, the edit title
                        // is used. Otherwise the generic appointment title stays. A planner
                        // appointment with a key falls through to the forActivities checks.
                        bool isPlannerAppointment  = (Request["aptemplate"]!=null);
                        bool forActivities = (Request["forActivities"] != null);
                        bool forScheduling = (Request["scheduling"] != null);
                        if (isPlannerAppointment)
                        {
                            if (Request["key"] == null)
                            {//add
                                sDialogName = m_StrResMgr.GetString(-1, "GEN_ADD_PLAN_APPOINTMENT_TITLE");
                                break;
                            }

                        }
                        if (forActivities)
                        {
                            if (forScheduling && Request["key"] != null)
                            {//edit
                                sDialogName = m_StrResMgr.GetString(-1, "GEN_EDIT_PLAN_APPOINTMENT_TITLE");
                                break;
                            }
                            if (Request["key"] != null)
                            {//edit
                                sDialogName = m_StrResMgr.GetString(-1, "GEN_EDIT_APPOINTMENT_TITLE");
                                break;
                            }
                        }
                        break;

                    case "Preferences":
                        sPageId = "pref";
                        sDialogName =  m_StrResMgr.GetString(-1, "GEN_PREF_TAB");
                        break;
                    default:
                        break;
                }

                if (NoHooksRegistered(sPageId))
                {
                    // InnerText HTML-encodes on render, so decoding first keeps entity-encoded
                    // resource text from showing twice-encoded.
                    PageTitle.InnerText = Server.HtmlDecode(sDialogName);
                    // Example: with TabDialog=Campaign and query "TabDialog=Campaign&key=5", after
                    // 100 ms the frame src becomes "Campaign.aspx?TabDialog=Campaign&key=5". Both
                    // parts are JavaScript-string-encoded because they sit inside a quoted script
                    // literal.
                    this.Page.Controls.Add(new LiteralControl("<script language=javascript>function foo(){document.getElementById('ifrm').src=\"" +
                        HttpUtility.JavaScriptStringEncode(Request["TabDialog"]) + ".aspx?" + HttpUtility.JavaScriptStringEncode(Request.QueryString.ToString()) + "\"; loadingEnded();} setTimeout ( \"foo()\", 100);</script>"));
                }
                else
                {
                    // Reached only when NoHooksRegistered found a matching page row whose add or
                    // open hook validated, so the child row used there exists.
                    RegisterHook(sPageId);
                }
            }
            else 
            {
                Response.Write("Please provide with 'TabDialog'  parameter.");
            }
        }

        /// <summary>
        /// Rejects values that are rooted after leading whitespace or control characters, or that
        /// contain any colon. Examples: " /x" returns false, "C:\x" returns false, and
        /// "GlobalEdit/AddrBook/AbGlobalEdit" returns true.
        /// </summary>
        private static bool IsRelativeDialogPath(string path)
        {
            int i = 0;
            while (i < path.Length && path[i] <= ' ')
            {
                i++;
            }
            if (i < path.Length && (path[i] == '/' || path[i] == '\\'))
            {
                return false;
            }
            return path.IndexOf(':') < 0;
        }

        /// <summary>
        /// Has no try/catch of its own. It relies on NoHooksRegistered having read the same file
        /// and relation successfully just before.
        /// </summary>
        private void RegisterHook(string pageId)
        {
            string xmlHookFilePath = Request.PhysicalApplicationPath + "/config/customhooks.xml";

            DataSet oDataSet   = new DataSet("CustomHooks");
            oDataSet.ReadXml(xmlHookFilePath);

            foreach (DataRow oPageRow in oDataSet.Tables["Page"].Rows)
            {
                if ((oPageRow["id"] as string) == pageId)
                {
                    string hookUrl = "";
                    string hookWidth = "";
                    string hookHeight= "";
                    // Same key test as NoHooksRegistered, so the same hook kind (add or open) is
                    // used for both the decision and the script.
                    if (Request["key"] == null || Request["key"] == "")
                    {
                        string entryType = Request["entryType"];
                        string masterKey = Request["masterKey"];
                        string isLead = Request["isLead"];

                        // I have to re read the OnAddEntry elements again
                        if (ValidateHookInfo(oPageRow.GetChildRows(oDataSet.Relations["Page_OnAddEntryHook"])[0],ref hookUrl, ref hookWidth, ref hookHeight ))
                        {
                            // The key names the script block, so if several rows share the page
                            // id, only the first registration under this key is kept.
                            this.RegisterClientScriptBlock("addEntryHookScript",
                                string.Format(@"<script defer>RegisterAddEntryHookInForm ( ""{0}"", ""{1}"", ""{2}"", ""{3}"", ""{4}"", ""{5}""  ); </script>",
								HttpUtility.JavaScriptStringEncode(entryType), Server.UrlEncode(masterKey), HttpUtility.JavaScriptStringEncode(isLead), hookUrl, hookWidth, hookHeight));
                        }
                    }
                    else
                    {
                        // URL-encoded because it is placed raw inside a quoted script string.
                        string entryKey = Server.UrlEncode(Request["key"]);
                        if (ValidateHookInfo(oPageRow.GetChildRows(oDataSet.Relations["Page_OnOpenEntryHook"])[0], ref hookUrl, ref hookWidth, ref hookHeight))
                        {
                            this.RegisterClientScriptBlock("openEntryHookScript",
                                string.Format(@"<script defer>RegisterOpenEntryHookInForm ( ""{0}"", ""{1}"", ""{2}"", ""{3}"" ); </script>",
								entryKey, hookUrl, hookWidth, hookHeight));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true ("no hooks") for "cam", when no row matches, or when anything throws,
        /// including a missing file, table, relation or child row; the error is traced. It returns
        /// false only when the first matching row's add or open hook validates.
        /// </summary>
        private bool NoHooksRegistered(string pageId)
        {
            if (pageId == "cam")//Curently validate for Campaign dialog is not supported.
                return true;
            try
            {
                string xmlHookFilePath = Request.PhysicalApplicationPath + "/config/customhooks.xml";

                DataSet oDataSet = new DataSet("CustomHooks");
                oDataSet.ReadXml(xmlHookFilePath);

                foreach (DataRow oPageRow in oDataSet.Tables["Page"].Rows)
                {
                    if ((oPageRow["id"] as string) == pageId)
                    {
                        if (Request["key"] == null || Request["key"] == "")
                        {
                            // No key means a new entry, so the OnAddEntry hook applies; with a key
                            // the OnOpenEntry hook applies.
                            return !ValidateHook(oPageRow.GetChildRows(oDataSet.Relations["Page_OnAddEntryHook"])[0]);
                        }
                        else
                        {
                            return !ValidateHook(oPageRow.GetChildRows(oDataSet.Relations["Page_OnOpenEntryHook"])[0]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError(e.ToString());
            }
 
            return true;
        }

        /// <summary>
        /// Runs the full validation and discards the URL and size, for callers that only need the
        /// yes/no answer.
        /// </summary>
        private bool ValidateHook(DataRow oHookRow)
        {
            string hookUrl    = "";
            string hookWidth  = "";
            string hookHeight = "";
            return ValidateHookInfo(oHookRow, ref hookUrl, ref  hookWidth, ref hookHeight);
        }

        /// <summary>
        /// Returns false for a null row, for Enabled not equal to "yes" in any letter case, or for
        /// an empty Url. Missing Width and Height fall back to 750 and 560; for example, Width ""
        /// and Height "400" give 750 and 400. The ref outputs may already be set when false is
        /// returned.
        /// </summary>
        private bool ValidateHookInfo(DataRow oHookRow, ref string sHookUrl, ref string sWidth, ref string sHeight)
        {
            //Enabled validate
            if (oHookRow == null)
            {
                return false;
            }
            
            if (oHookRow["Enabled"] == null || oHookRow["Enabled"].ToString().ToLower() != "yes")
            {
                return false;
            }

            //Url validate
            if (oHookRow["Url"] != null)
            {
                sHookUrl = oHookRow["Url"] as string;
            }
            else 
            {
                return false;
            }

            //Width validate
            if (oHookRow["Width"] != null)
            {
                    sWidth = oHookRow["Width"] as string;
            }
            
            //Height validate
            if (oHookRow["Height"] != null)
            {
                sHeight = oHookRow["Height"] as string;
            }

            if (sHookUrl == "")
            {
                return false;
            }

            if (sWidth == null || sWidth == "")
            {
                sWidth = "750";
            }
            if (sHeight == null || sHeight == "")
            {
                sHeight = "560";
            }
            return true;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// The session read comes before base.OnInit, so m_StrResMgr is ready before Page_Load
        /// runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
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
