/*
 * An ASP.NET dialog page that adds or edits a standing, a name and a score, under a strategy role
 * or success factor. Page_Load reads the parent label, parent key and mode from the request and
 * resolves the parent through DefineParent. On first load it fills the textboxes from the existing
 * standing or from a new blank one, and writes a window.close script when the parent or standing
 * can't be found. OkButton_Click checks the inputs and writes them into the standings list held in
 * session, then emits a script calling ok(). OnInit must set the resource manager before Page_Load
 * uses it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RenvaZa;
using Valraria.Data;
using Valraria.External;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
    public class StrategyStanding : System.Web.UI.Page
    {
        protected HtmlGenericControl Title;
        protected Label ParentNameLabel;
        protected TextBox ParentName;
        protected TextBox StandingName;
        protected TextBox StandingScore;
        protected Button OkButton;
        protected Button CancelButton;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        OpportunityRole CurrentRole;
        OpportunitySuccessFactor CurrentSuccessFactor;
        OpportunityStanding CurrentStanding;
        string ParentKey; // role or success factor.
        string StandingKey;
        /// <summary>
        /// Defaults to edit; Page_Load switches it to "add" on every request, including postbacks,
        /// so the click handler sees the right mode.
        /// </summary>
        string CurrentMode = "edit";
        protected string interfaceStringStandingDetails = "";
        protected string interfaceStringStanding = "";
        protected string interfaceStringScore = "";

        /// <summary>
        /// Read from session in OnInit; every interface string on the page comes from it.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// easy access to the profile object without needing to cast Context.Profile each time.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        /// <summary>
        /// easy access to the ApplicationInstance, cast as global_asax (the class of global.asax)
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        private void SetInterfaceStrings()
        {
            interfaceStringStandingDetails = m_StrResMgr.GetString(-1, "MSG_STGY_STANDING_DETAILS");
            interfaceStringStanding = m_StrResMgr.GetString(-1, "GEN_STGY_STANDING");
            interfaceStringScore = m_StrResMgr.GetString(-1, "GEN_STGY_SCORE");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs before any early return, so the buttons get their labels on every request.
            SetInterfaceStrings();
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            string text = Request.QueryString["parentName"];
            // "role" and "success factor" in any letter case are swapped for localized labels. Any
            // other name is HTML-encoded because Label text is rendered as markup.
            if (text.ToUpper() == "ROLE") text = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
            else if (text.ToUpper() == "SUCCESS FACTOR") text = m_StrResMgr.GetString(-1, "GEN_STGY_SUCC_FACTOR");
            else text = HttpUtility.HtmlEncode(text);
            ParentNameLabel.Text = text;

            DefineParent(Request.QueryString["parentKey"]); // figures out what Role/SuccessFactor is.

            // Only the exact lowercase value "add" selects add mode; any other value, or none,
            // means edit.
            if (Request["mode"] == "add")
            {
                CurrentMode = "add";
                Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_STANDING");
            }
            else Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_STANDING");

            // Fields are filled only on first load, so on postback the values the user typed are
            // kept.
            if (!IsPostBack)
            {
                // Without the strategy in session the parent is unknown, and the dialog closes.
                if (CurrentRole == null && CurrentSuccessFactor == null)
                {
                    this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("window.close();")));
                    return;
                }
                ParentName.Text = GetParentName();

                if (CurrentMode != "add")
                {
                    StandingKey = Request["key"];
                    CurrentStanding = StrategySession.GetStandingByKey(this, StandingKey);
                    // No key, or one that matches no standing, closes the dialog.
                    if (CurrentStanding == null)
                    {
                        this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("window.close();")));
                        return;
                    }
                }
                else
                {
                    CurrentStanding = new OpportunityStanding();
                    // A fresh standing supplies the values shown for a new entry.
                    CurrentStanding.SetFieldLabels();
                }

                StandingName.Text = CurrentStanding.Name.Value;
                // Limits typing in the browser to the capacity of the standing's name field.
                StandingName.MaxLength = CurrentStanding.Name.MaximumCharacters;
                // The score is formatted for the portal's culture.
                StandingScore.Text = CurrentStanding.Score.ToFriendlyString(Valraria.External.MaxData.GetPortalCultureString(this));
            }

            // Cancel is handled by the client-side cancel() function; no server Click handler is
            // wired for it.
            CancelButton.Attributes.Add("onclick", "cancel()");
        }

        private void DefineParent(string pKey)
        {
            ParentKey = pKey;

            // A key whose object type is 15 is looked up as a role; any other key is looked up as
            // a success factor.
            if (Valraria.External.ObjectType.GetObjectType(pKey) == 15) // Role
                CurrentRole = StrategySession.GetRoleByKey(this, pKey);
            else
                CurrentSuccessFactor = StrategySession.GetSuccessFactorByKey(this, pKey);
        }

        private string GetParentName()
        {
            // Role takes precedence. Page_Load calls this only after checking that at least one
            // parent is non-null.
            if (CurrentRole != null)
            {
                return CurrentRole.Name.Value;
            }
            else return CurrentSuccessFactor.Name.Value;
        }


        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            // OnInit runs before Page_Load, which needs the manager in SetInterfaceStrings.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            OkButton.Click += new System.EventHandler(this.OkButton_Click);
        }
        #endregion

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Holds the checked values until they are copied into the list or added to it.
            OpportunityStanding standingWithInfo = new OpportunityStanding(); // temp
            string message = "";

            // Read again because fields set on the first load don't survive into this postback.
            StandingKey = Request["key"];

            // Whitespace-only names are rejected, but the stored name is the untrimmed text.
            if (StandingName.Text.Trim() == "")
            {
                message = "Standing name cannot be blank.";
                SessionVars.Alert(this, message);
                return;
            }

            standingWithInfo.Name.Value = StandingName.Text;
            try
            {
                // Text that int.Parse rejects, such as "abc" or "7.5", lands in the catch and
                // shows the alert.
                standingWithInfo.Score.Value = int.Parse(StandingScore.Text);
            }
            catch
            {
                message = "Invalid score. Has to be a number between 0 and 99.";
                SessionVars.Alert(this, message);
                return;
            }

            if (CurrentMode == "add")
            {
                ((OpportunityStandingList)Session["___strat__StandingsBeingEdited"]).Add(standingWithInfo);
            }
            else // Mode == "edit"
            {
                // Every standing whose key matches is updated. If none matches, the list stays
                // unchanged and ok() is still sent.
                foreach (OpportunityStanding standing in (OpportunityStandingList)Session["___strat__StandingsBeingEdited"])
                {
                    if (standing.Key == StandingKey)
                    {
                        standing.Name.Value = standingWithInfo.Name.Value;
                        standing.Score.Value = standingWithInfo.Score.Value;
                    }
                }
            }

            // Tells the client script that the session list now holds the change.
            this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("ok()")));
        }
    }
}
