/*
 * Sets the text of shortcut links in an options panel from a string resource manager kept in
 * session, and hides two options depending on a config setting and the logged-in user's rights.
 * All of this happens in OnInit, which reads the session entries "StringResourceManager" and
 * "loggedInUser", so both must be set before the control initializes.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using RenvaZa;
using Valraria.Data;

namespace Valraria.Employee.Panels
{
    public class OptionsPanel : Panel
    {
        protected HtmlAnchor lblPref;
        protected HtmlAnchor lblPersonalize;
        protected HtmlAnchor lblSetup;
        protected HtmlGenericControl SetupOption;
        protected HtmlAnchor lblActionPlanLibrary;
        protected HtmlGenericControl ActionPlanLibraryOption;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {
            // Get the string resource manager from the session
            StrResourceMgr strResourceMgr = (StrResourceMgr)Session["StringResourceManager"];
            lblPref.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_PREF");
            lblPersonalize.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_PERSONALIZE");
            lblSetup.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_SETUP");
            bool enableWord = false;
            // A missing setting leaves enableWord false, which hides the option.
            string appSetting = (string)ConfigurationManager.AppSettings["EnableWordIntegration"];
                        
            if (appSetting != null)
            {
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException for any other text.
                enableWord = Convert.ToBoolean(appSetting as string);
            }
            // The "display: none" style keeps the element in the rendered markup but hides it in
            // the browser.
            if (enableWord != true)
            {
                // Disable Integrate with Microsoft Word option
                SetupOption.Style.Add("display", "none");
            }
            lblActionPlanLibrary.InnerText = strResourceMgr.GetString(-1, "GEN_SHORTCUT_ACTION_PLAN_LIBRARY");
            User loggedInUser = (User)Session["loggedInUser"];
            // The library option stays visible only when this right's value is true.
            if(loggedInUser.Rights.ActionPlanLibRead.Value !=true)
            {
                ActionPlanLibraryOption.Style.Add("display", "none");
            }
        }

        /// <summary>
        /// This hides the inherited member and casts it to the site's application type. The cast
        /// throws InvalidCastException if the instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
            }
        }
    }
}
