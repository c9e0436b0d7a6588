/*
 * A tab inside a global edit dialog that collects mailing rules, detail field rules and update
 * scope to apply to many address book entries. Labels and list items are filled from a string
 * resource manager kept in session, and some options depend on system user-defined fields looked
 * up from the dialog. On every load it emits client script that ties the two update-option radio
 * buttons to setUSO. On a window switch, LoadData restores the saved control values, and saving is
 * left to the base class.
 */
using System;
using System.Data;
using System.Text;
using Valraria.Employee;
using Valraria.Enumerators;
using Valraria.IAPI;
using Valraria.Web.UI;
using SessionVarsDef = Valraria.Employee.SessionVars;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs {
    /// <summary>
    /// Control fields are declared here and bound to the markup by ID; the item indexes used below
    /// (0, 1, 2) assume the lists are declared in the markup with that many items in that order.
    /// </summary>
    public class AbGlobalEditRules : MaxAbGlobalEditContentControl {

        #region Controls

        protected System.Web.UI.WebControls.Label lblMailingRules;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divMailingRules;
        protected System.Web.UI.WebControls.Label lblUpdateOpts;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divUpdateOptions;
        protected System.Web.UI.WebControls.Label lblRecvMail;
        protected System.Web.UI.WebControls.DropDownList ddlRecvMail;
        protected System.Web.UI.WebControls.Label lblUseAbName;
        protected System.Web.UI.WebControls.DropDownList ddlUseAbName;
        protected System.Web.UI.WebControls.RadioButtonList rblUpdateOpts;
        protected System.Web.UI.WebControls.Label lblDetailRules;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divDetailRules;
        protected System.Web.UI.WebControls.Label lblDoNot;
        protected System.Web.UI.WebControls.RadioButtonList rblDoNot;
        protected System.Web.UI.WebControls.Label lblCategory;
        protected System.Web.UI.WebControls.RadioButtonList rblCategory;
        protected System.Web.UI.WebControls.Label lblMaxEx;
        protected System.Web.UI.WebControls.RadioButtonList rblMxEx;
        protected System.Web.UI.WebControls.Panel panMxEx;
        protected System.Web.UI.WebControls.Label lblUdf;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divUdf;
        protected System.Web.UI.WebControls.RadioButtonList rblUdf;
        protected System.Web.UI.WebControls.Label lblApplyTo;

        #endregion

        /// <summary>
        /// Fetched from session on every load; if the session entry is missing, the cast yields
        /// null and the first GetString call throws.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Hides the inherited member with a typed view of the same context object.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax) Context.ApplicationInstance; }
        }

        /// <summary>
        /// Field 60031 is read below without a null check on its definition, while field 59900 gets
        /// one.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            // Register the client ID of the RadioButtonList so we can manipulate the list with script
            Response.Write(SessionVarsDef.ClientIDDeclaration(this.rblUpdateOpts));
            // The client ID declaration written above defines rblUpdateOpts in script, and a
            // RadioButtonList renders each radio as that ID plus "_index", so "_0" and "_1"
            // address the first and second buttons.
            AddScript(
                "GBI(rblUpdateOpts+\"_0\").onclick = function() {setUSO(true);}");
            AddScript(
                "GBI(rblUpdateOpts+\"_1\").onclick = function() {setUSO(false);}");

            // Texts and enabled states are set only on the first request or a window switch;
            // ordinary postbacks keep what view state restored.
            if (!IsPostBack || TabDialog.IsWindowSwitch) {

                //No Change
                if (UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).definition.Mandatory)
                    rblDoNot.Items[2].Enabled = false;

                //No Change
                if (UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).definition.Mandatory)
                    rblCategory.Items[2].Enabled = false;

                //Add Text and disable NoChange if mandatory
                MyUdf mUdf = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 59900);
                // With no definition the whole panel for field 59900 is hidden; otherwise a
                // mandatory field loses its third option, as with 60031 and 60030 above.
                if (mUdf.definition == null)
                    panMxEx.Visible = false;
                else if (mUdf.definition.Mandatory)
                    rblMxEx.Items[2].Enabled = false;

                // We're going to copy this text around over and over, so store it in a variable
                string tabAdName = "Address Book entries";

                //Set language string values
                ddlRecvMail.Items[0].Text = ddlUseAbName.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NOT_CHANGE");
                // Chained assignment gives both drop-down lists the same text at each index.
                ddlRecvMail.Items[1].Text = ddlUseAbName.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_YES");
                ddlRecvMail.Items[2].Text = ddlUseAbName.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NO");

                lblUdf.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UDF_DETAILS");
                lblUpdateOpts.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UPDATE_OPTIONS");
                lblDetailRules.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_DETAILS");
                lblMailingRules.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_MAILING");

                lblRecvMail.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_MAILING_RECV");
                lblUseAbName.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_MAILING_USE");

                // If the resource were "Only selected {0}", this yields "Only selected Address
                // Book entries".
                rblUpdateOpts.Items[0].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ONLY_SEL_ITEMS"), tabAdName);
                rblUpdateOpts.Items[1].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ALL_ITEMS_IN_LIST"), tabAdName);

                rblUdf.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
                rblUdf.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");

                //These get the name from the UDF List; so they can be any language
                lblDoNot.Text = UdfManager.GetMyUdfByID(
                    TabDialog.SystemUDFs,
                    60031).Name;
                lblCategory.Text = UdfManager.GetMyUdfByID(
                    TabDialog.SystemUDFs,
                    60030).Name;
                lblMaxEx.Text = UdfManager.GetMyUdfByID(
                    TabDialog.SystemUDFs,
                    59900).Name;

                // All three radio lists share the same three texts, index by index.
                rblDoNot.Items[0].Text = rblCategory.Items[0].Text = rblMxEx.Items[0].Text =
                    m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
                rblDoNot.Items[1].Text = rblCategory.Items[1].Text = rblMxEx.Items[1].Text =
                    m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
                rblDoNot.Items[2].Text = rblCategory.Items[2].Text = rblMxEx.Items[2].Text =
                    m_StrResMgr.GetString(-1, "GEN_REMOVE_TBL_FLD_VAL");

                lblApplyTo.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_APPLY_TO");
            }

            // Runs after the texts are set, so restored selections apply to fully populated lists.
            if (TabDialog.IsWindowSwitch) {
                LoadData();
            }
        }

        /// <summary>
        /// Wraps the script in try/catch so a failing handler shows an alert instead of breaking
        /// later scripts. The script text is URL-encoded so its quotes cannot end the alert's
        /// string literal. Adding it as a literal control renders it after the tab's existing
        /// content.
        /// </summary>
        private void AddScript(string script) {
            Controls.Add(
                new System.Web.UI.LiteralControl(
                    SessionVarsDef.ScriptEnclose(
                        "try {" +
                            script +
                        "} catch (e) { alert(\"error in script: " +
                            Server.UrlEncode(script) + "\");}")));
        }

        /// <summary>
        /// Adds nothing of its own and returns the base result unchanged.
        /// </summary>
        public override bool SaveData() {
            return base.SaveData();
        }

        /// <summary>
        /// Called only from Page_Load on a window switch; each call puts back a value previously
        /// kept for that control by the base class.
        /// </summary>
        private void LoadData() {

            RestoreCtrlValue(rblUpdateOpts);

            RestoreCtrlValue(rblDoNot);

            RestoreCtrlValue(rblCategory);
            RestoreCtrlValue(rblMxEx);
            RestoreCtrlValue(rblUdf);

            RestoreCtrlValue(ddlRecvMail);
            RestoreCtrlValue(ddlUseAbName);

        }
    }
}
