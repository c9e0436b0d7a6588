/*
 * An ASP.NET dialog page that shows one activity of an opportunity strategy held in session,
 * either a new activity (query mode=add) or an existing one found by its query key. OnInit takes
 * the string resource manager from session, and Page_Load then resolves the login and builds
 * option and user access objects from the session address book master. SetActivity picks the
 * activity on every request and registers it through StrategySession. PopulateForm fills the
 * controls on the first request only, then makes them read-only and hides the OK button.
 * OkButton_Click validates the posted values, writes them into the activity, attaches a new
 * activity to its step, and closes the window with return value '1'.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy {

    /// <summary>
    /// Summary description for StrategyActivity.
    /// </summary>
    public class StrategyActivity : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden currentIcon;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden currentRoleKey;
        
        protected System.Web.UI.WebControls.TextBox ActivityName;
        
        protected System.Web.UI.WebControls.TextBox ActivityDate;
        
        protected System.Web.UI.WebControls.TextBox ActivityTime;
        
        protected System.Web.UI.WebControls.TextBox ActivityEffort;
        
        protected System.Web.UI.WebControls.DropDownList ActivityEffortUnit;
        
        protected System.Web.UI.WebControls.TextBox ActivityText;
        
        protected System.Web.UI.WebControls.DropDownList ActivityPriority;
        
        protected System.Web.UI.WebControls.TextBox ActivityCost;
        
        protected System.Web.UI.WebControls.CheckBox ActivityDone;
        
        protected System.Web.UI.WebControls.PlaceHolder iconImages;
        
        protected System.Web.UI.WebControls.DropDownList ActivityRole;
        
        protected System.Web.UI.WebControls.DropDownList ActivityContact;
        
        protected System.Web.UI.WebControls.DropDownList ActivityTeamMember;
        
        protected System.Web.UI.WebControls.Button OkButton;
        
        protected System.Web.UI.WebControls.Button CloseButton;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Holds an int cast of Modes. SetActivity sets it to Modify unless the query string mode
        /// is exactly "add".
        /// </summary>
        private int CurrentMode;

        private Valraria.Data.Opportunity CurrentOpportunity;

        private Valraria.Data.OpportunityActivity CurrentActivity;

        private Valraria.Data.OpportunityStrategy CurrentStrategy;

        /// <summary>
        /// Created per request in Page_Load. Used to read the priority option list in PopulateForm.
        /// </summary>
        private Valraria.Data.OptionAccess optAccess;

        private Valraria.Data.UserAccess uAccess;

        // localize strings through string resource
        private RenvaZa.StrResourceMgr m_StrMgr;

        private enum Modes {
            
            Add = 0,
            
            Modify = 1,
        }
        
        // String variables
        protected string interfaceStringTaskCompleted = "";

        protected string interfaceStringScheFollowUp = "";

        protected string interfaceStringName = "";

        protected string interfaceStringScheDateTime = "";

        protected string interfaceStringDate = "";

        protected string interfaceStringTime = "";

        protected string interfaceStringEffort = "";

        protected string interfaceStringDetails = "";

        protected string interfaceStringActivity = "";

        protected string interfaceStringPriority = "";

        protected string interfaceStringCost = "";

        protected string interfaceStringIcon = "";

        protected string interfaceStringActivityScheRoleContact = "";

        protected string interfaceStringRole = "";

        protected string interfaceStringContact = "";

        protected string interfaceStringTeamMemberResponsible = "";

        /// <summary>
        /// Loads localized labels into the protected string fields and sets the Done checkbox and
        /// both button captions. These plain fields are not kept in view state, so this runs on
        /// postbacks too.
        /// </summary>
        private void SetInterfaceStrings() {
            interfaceStringTaskCompleted = m_StrMgr.GetString(-1, "MSG_STGY_TASK_COMPLETED");
            interfaceStringScheFollowUp = m_StrMgr.GetString(-1, "MSG_STGY_SCHE_FOLLOW_UP");
            interfaceStringName = m_StrMgr.GetString(-1, "GEN_STGY_NAME");
            interfaceStringScheDateTime = m_StrMgr.GetString(-1, "GEN_STGY_SCHE_DATE_TIME");
            interfaceStringDate = m_StrMgr.GetString(-1, "GEN_STGY_DATE");
            interfaceStringTime = m_StrMgr.GetString(-1, "GEN_STGY_TIME");
            interfaceStringEffort = m_StrMgr.GetString(-1, "GEN_STGY_EFFORT");
            interfaceStringDetails = m_StrMgr.GetString(-1, "GEN_STGY_DETAILS");
            interfaceStringActivity = m_StrMgr.GetString(-1, "GEN_STGY_ACTIVITY");
            interfaceStringPriority = m_StrMgr.GetString(-1, "GEN_STGY_PRIORITY");
            interfaceStringCost = m_StrMgr.GetString(-1, "GEN_STGY_COST");
            ActivityDone.Text = m_StrMgr.GetString(-1, "GEN_STGY_DONE");
            interfaceStringIcon = m_StrMgr.GetString(-1, "GEN_STGY_ICON");
            interfaceStringActivityScheRoleContact = m_StrMgr.GetString(-1, "MSG_STGY_SCHE_ROLE_CONTACT");
            interfaceStringRole = m_StrMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
            interfaceStringContact = m_StrMgr.GetString(-1, "GEN_STGY_CONTACT");
            interfaceStringTeamMemberResponsible = m_StrMgr.GetString(-1, "GEN_STGY_TEAM_MEMBER_RESPONSIBLE");
            OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        }

        /// <summary>
        /// The order matters. The labels and access objects must exist before SetActivity, and
        /// SetActivity must run on every request so OkButton_Click has CurrentActivity on postback.
        /// PopulateForm runs only on the first request, so it does not overwrite posted values.
        /// DisplayIcons runs every time because its dynamically added image literals are not
        /// recreated by view state.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            SetInterfaceStrings();
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            string sUserKey = Valraria.External.UserAccess.CheckLogin(this);
            // Depends on the session already holding the address book master under "maxAb". The
            // user key from CheckLogin selects whose option and user access is created.
            Valraria.Data.AddressBookMaster oAbM = ((Valraria.Data.AddressBookMaster)(this.Session["maxAb"]));
            optAccess = oAbM.CreateOptionAccess(sUserKey);
            uAccess = oAbM.CreateUserAccess(sUserKey);
            SetActivity();
            if ((this.IsPostBack != true)) {
                PopulateForm();
            }
            DisplayIcons();
            // Closing is handled entirely in the browser, so the Close button never needs server
            // logic.
            CloseButton.Attributes.Add("onclick", "window.close()");
        }

        /// <summary>
        /// CurrentActivity stays null when no strategy is in session, or when Modify mode lacks a
        /// key or the key matches no activity. In those cases nothing is passed to StrategySession.
        /// </summary>
        private void SetActivity() {
            CurrentActivity = null;
            if ((this.Session["___strat__CurrentStrategy"] == null)) {
                return;
            }
            CurrentStrategy = ((Valraria.Data.OpportunityStrategy)(this.Session["___strat__CurrentStrategy"]));
            CurrentOpportunity = ((Valraria.Data.Opportunity)(this.Session["___strat__CurrentOpportunity"]));
            CurrentMode = ((int)(Modes.Modify));
            if ((Request.QueryString["mode"] == "add")) {
                CurrentMode = ((int)(Modes.Add));
            }
            // Modify loads the activity by the "key" query value. Add creates a blank activity and
            // sets its field labels, which are used later in the mandatory-field alerts.
            if ((CurrentMode == ((int)(Modes.Modify)))) {
                pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_MODIFY_ACTIVITY");
                string sKey = Request.QueryString["key"];
                if ((sKey == null)) {
                    return;
                }
                CurrentActivity = StrategySession.GetActivityByKey(this, sKey);
                if ((CurrentActivity == null)) {
                    return;
                }
            }
            else {
                pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_ADD_ACT");
                CurrentActivity = new Valraria.Data.OpportunityActivity();
                CurrentActivity.SetFieldLabels();
            }
            // Only reached when an activity was resolved. It makes that activity the session's
            // current one for other code using StrategySession.
            StrategySession.SetCurrentActivity(this, CurrentActivity);
        }

        /// <summary>
        /// Copies the activity into the controls, then locks every input with the disabled style.
        /// This leaves only the Close button usable on the first render.
        /// </summary>
        private void PopulateForm() {
            ActivityName.Text = CurrentActivity.Name.Value;
            ActivityName.MaxLength = CurrentActivity.Name.MaximumCharacters;
            // The date box gets only the date part. The time box is filled only when the stored
            // value is not empty.
            ActivityDate.Text = Valraria.External.MaxData.ParseMxDateToDate(CurrentActivity.ActivityTask.DateTime);
            if ((CurrentActivity.ActivityTask.DateTime.ToString() != "")) {
                System.DateTime drtDate = System.DateTime.Parse(Valraria.External.MaxData.ParseMxDateToDateTime(CurrentActivity.ActivityTask.DateTime));
                string sTime = drtDate.ToShortTimeString();
                // An exact midnight value counts as no time. For example, 00:00:00.000 leaves the
                // time box blank, while 14:30 shows the short time string for the current culture.
                if (((drtDate.Hour == 0) 
                            && ((drtDate.Minute == 0) 
                            && ((drtDate.Second == 0) 
                            && (drtDate.Millisecond == 0))))) {
                    sTime = "";
                }
                ActivityTime.Text = sTime;
            }
            // Each effort unit's list value is its length in seconds: hour 3600, day 86400, week
            // 604800, and month 2419200, which is 28 days. OkButton_Click multiplies by this
            // value.
            ActivityEffortUnit.Items.Clear();
            ActivityEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrMgr.GetString(-1, "MNU_CS_SEARCH_HOUR"), System.Convert.ToString(3600)));
            ActivityEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrMgr.GetString(-1, "MNU_CS_SEARCH_DAY"), System.Convert.ToString(86400)));
            ActivityEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrMgr.GetString(-1, "GEN_TIME_WEEKS"), System.Convert.ToString(604800)));
            ActivityEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrMgr.GetString(-1, "MNU_CS_SEARCH_MONTH"), System.Convert.ToString(2419200)));
            // The box first holds raw seconds so GetEffortUnitType can choose a unit. The value is
            // then divided by that unit. For example, 7200 gives the unit 3600 and the text "2",
            // and 90000 gives 86400 and "1.04". For zero or unparsable text the unit is "1", which
            // matches no list item, so the raw seconds stay in the box.
            ActivityEffort.Text = CurrentActivity.EffortSeconds.Value.ToString();
            Valraria.External.MaxData.RestrictInputForDouble(this.ActivityEffort);
            System.Web.UI.WebControls.ListItem oListItem = ActivityEffortUnit.Items.FindByValue(GetEffortUnitType(ActivityEffort.Text));
            if ((oListItem != null)) {
                oListItem.Selected = true;
                ActivityEffort.Text = ((CurrentActivity.EffortSeconds.Value / System.Convert.ToDouble(GetEffortUnitType(ActivityEffort.Text))).ToString("0.##"));
            }
            // Uses the task text when it is present and falls back to the activity description
            // when it is empty.
            if ((CurrentActivity.ActivityTask.Text.Value != "")) {
                ActivityText.Text = CurrentActivity.ActivityTask.Text.Value;
            }
            else {
                ActivityText.Text = CurrentActivity.Description.Value;
            }
            ActivityText.MaxLength = CurrentActivity.ActivityTask.Text.MaximumCharacters;
            // If the stored priority is not among the bound options, it is inserted at the top so
            // the existing value still appears among the choices.
            Valraria.External.MaxData.BindOptionList(this.ActivityPriority, optAccess.ReadList(CurrentActivity.ActivityTask.Priority));
            System.Web.UI.WebControls.ListItem oPriorityFound = ActivityPriority.Items.FindByValue(CurrentActivity.ActivityTask.Priority.Value);
            if ((null != oPriorityFound)) {
                oPriorityFound.Selected = true;
            }
            else {
                ActivityPriority.Items.Insert(0, new System.Web.UI.WebControls.ListItem(CurrentActivity.ActivityTask.Priority.Value, CurrentActivity.ActivityTask.Priority.Value));
            }
            // Formatted as currency in the current culture. OkButton_Click strips only "$" before
            // parsing it back.
            ActivityCost.Text = CurrentActivity.Cost.Value.ToString("C");
            Valraria.External.MaxData.RestrictInputForDouble(this.ActivityCost);
            // A Completed value of 1 means done, and any other value leaves the box unchecked.
            ActivityDone.Checked = (CurrentActivity.ActivityTask.Completed.Value == 1);
            // The hidden field carries the icon index to the startup script from DisplayIcons and
            // back on postback.
            currentIcon.Value = CurrentActivity.IconType.Value.ToString();
            // The "n/a" entry has an empty value, which RoleChanged treats as no role and responds
            // to by hiding the contact list. A role is preselected when its key equals the
            // activity's RoleKey.
            ActivityRole.Items.Clear();
            ActivityRole.Items.Add(new System.Web.UI.WebControls.ListItem("n/a", ""));
            foreach (Valraria.Data.OpportunityRole oRole in CurrentStrategy.Roles) {
                System.Web.UI.WebControls.ListItem oItem = new System.Web.UI.WebControls.ListItem(oRole.Name.Value, oRole.Key);
                oItem.Selected = (CurrentActivity.RoleKey.Value == oRole.Key);
                ActivityRole.Items.Add(oItem);
            }
            // Run after the role selection is set, so the contact list matches the preselected
            // role.
            RoleChanged();
            ActivityName.ReadOnly = true;
            ActivityDate.ReadOnly = true;
            ActivityTime.ReadOnly = true;
            ActivityEffort.ReadOnly = true;
            ActivityEffortUnit.Enabled = false;
            ActivityText.ReadOnly = true;
            ActivityPriority.Enabled = false;
            ActivityCost.ReadOnly = true;
            ActivityRole.Enabled = false;
            ActivityContact.Enabled = false;
            ActivityTeamMember.Enabled = false;
            ActivityDone.Enabled = false;

            ActivityName.CssClass = "toolbar_entry_white_disabled";
            ActivityDate.CssClass = "toolbar_entry_white_disabled";
            ActivityTime.CssClass = "toolbar_entry_white_disabled";
            ActivityEffort.CssClass = "toolbar_entry_white_disabled";
            ActivityEffortUnit.CssClass = "toolbar_entry_white_disabled";
            ActivityText.CssClass = "toolbar_entry_white_disabled";
            ActivityPriority.CssClass = "toolbar_entry_white_disabled";
            ActivityCost.CssClass = "toolbar_entry_white_disabled";
            ActivityRole.CssClass = "toolbar_entry_white_disabled";
            ActivityContact.CssClass = "toolbar_entry_white_disabled";
            ActivityTeamMember.CssClass = "toolbar_entry_white_disabled";

            OkButton.Visible = false;
            OkButton.Enabled = false;
            CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        }

        /// <summary>
        /// Rebuilds the contact list from the strategy's roles using the selected role key. The
        /// only contacts added are those of the role whose key matches.
        /// </summary>
        private void RoleChanged() {
            string sRoleKey = ActivityRole.SelectedValue;
            if ((sRoleKey == "")) {
                ActivityContact.Visible = false;
                return;
            }
            else {
                ActivityContact.Visible = true;
            }
            ActivityContact.Items.Clear();
            foreach (Valraria.Data.OpportunityRole oRole in CurrentStrategy.Roles) {
                if ((sRoleKey == oRole.Key)) {
                    foreach (Valraria.Data.AbEntry oContact in oRole.Contacts) {
                        System.Web.UI.WebControls.ListItem oItem = new System.Web.UI.WebControls.ListItem(Valraria.External.MaxData.GetRealFullName(oContact), oContact.Key);
                        ActivityContact.Items.Add(oItem);
                    }
                }
            }
            // With no contacts the list is disabled and receives one placeholder item with an
            // empty value. Saving then stores an empty contact key.
            ActivityContact.Enabled = (ActivityContact.Items.Count > 0);
            ActivityContact.CssClass = "toolbar_entry_white";
            if ((ActivityContact.Enabled == false)) {
                ActivityContact.CssClass = "toolbar_entry_white_disabled";
                ActivityContact.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrMgr.GetString(-1, "GEN_STGY_NO_ASSIGNED_CONTACT"), ""));
            }
        }

        /// <summary>
        /// The registered script reads the hidden currentIcon value, and -1 means none is selected.
        /// SelectIcon switches the previous image to its _off file and the new one to its _on file,
        /// then writes the index back to the hidden field so the choice posts back.
        /// </summary>
        private void DisplayIcons() {
            this.Page.RegisterStartupScript("icons", "\r\n" +
                    "\t\t\t\t<script language=javascript>\r\n" +
                    "\t\t\t\t\tvar curIcon = Form1.currentIcon.value;\r\n" +
                    "\t\t\t\t\tif(curIcon>-1)\r\n" +
                    "\t\t\t\t\t{\r\n" +
                    "\t\t\t\t\t\tSelectIcon(curIcon);\r\n" +
                    "\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\tfunction UnselectIcon()\r\n" +
                    "\t\t\t\t\t{\r\n" +
                    "\t\t\t\t\t\tif(curIcon>-1) {\r\n" +
                    "\t\t\t\t\t\t\teval(\'Form1.icon_\' + curIcon).src = \'../../../../images/calendar/icon\'+curIcon+\'_off.gif\';\r\n" +
                    "\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\tfunction SelectIcon(i)\r\n" +
                    "\t\t\t\t\t{\r\n" +
                    "\t\t\t\t\t\tUnselectIcon();\r\n" +
                    "\t\t\t\t\t\tcurIcon = i;\r\n" +
                    "\t\t\t\t\t\teval(\'Form1.icon_\' + curIcon).src = \'../../../../images/calendar/icon\'+curIcon+\'_on.gif\';\r\n" +
                    "\t\t\t\t\t\tForm1.currentIcon.value = curIcon;\r\n" +
                    "\t\t\t\t\t}\r\n" +
                    "\t\t\t\t</script>\r\n" +
                    "\t\t\t\t");
            string sOn;
            // Emits images named icon_0 through icon_9, the names the script builds with
            // 'Form1.icon_' plus an index. For example, when currentIcon is "3" only icon3_on.gif
            // is used and the rest use _off.
            for (int i = 0; (i < 10); i = (i + 1)) {
                sOn = "_off";
                if ((currentIcon.Value == i.ToString())) {
                    sOn = "_on";
                }
                this.iconImages.Controls.Add(new System.Web.UI.LiteralControl(("<img name=\'icon_" 
                                + (i + ("\' src=\'../../../../images/calendar/icon" 
                                + (i + (sOn + ".gif\'>&nbsp;")))))));
            }
        }

        /// <summary>
        /// The string manager must be set here because Page_Load calls SetInterfaceStrings and
        /// SetActivity, which both call GetString.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            // localize strings
            m_StrMgr = ((RenvaZa.StrResourceMgr)(Session["StringResourceManager"]));
            // Required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Connects the OK button and the role list change event to their handlers.
        /// </summary>
        private void InitializeComponent() {
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.ActivityRole.SelectedIndexChanged += new System.EventHandler(this.ActivityRole_SelectedIndexChanged);
        }

        /// <summary>
        /// Validates in a fixed order: name, date and time, text, cost, then effort. Each failure
        /// shows an alert and stops. On success it copies the control values into CurrentActivity,
        /// the object from SetActivity that StrategySession holds for this session.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e) {
            // Blocks the save only when the name field is mandatory and the trimmed input is
            // empty. The alert for this case is at the matching else branch.
            if (!((CurrentActivity.Name.Mandatory)
                        && (ActivityName.Text.Trim() == string.Empty))) {
                CurrentActivity.Name.Value = ActivityName.Text;
                System.DateTime sDateTime = System.DateTime.Today;
                try {
                    if ((ActivityTime.Text != "")) {
                        // The date and time are joined with a space and parsed together. An empty
                        // or unreadable date throws, and the catch turns that into an alert.
                        sDateTime = System.DateTime.Parse((ActivityDate.Text + (" " + ActivityTime.Text)));
                    }
                    else {
                        sDateTime = System.DateTime.Parse(ActivityDate.Text);
                    }
                }
                catch {
                    Valraria.External.SessionVars.Alert(this, "Unable to validate the date/time. Please check the input. ");
                    return;
                }
                CurrentActivity.ActivityTask.DateTime.Value = Valraria.External.MaxData.ParseDateTimeToMxDateTime(sDateTime);
                if (!((CurrentActivity.ActivityTask.Text.Mandatory)
                            && (ActivityText.Text.Trim() == string.Empty))) {
                    CurrentActivity.ActivityTask.Text.Value = ActivityText.Text;
                    try {
                        // Removes whitespace and "$" first, so "$12.50" becomes 12.5.
                        CurrentActivity.Cost.Value = double.Parse(ActivityCost.Text.Trim().Replace("$", ""));
                    }
                    catch {
                        Valraria.External.SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_STGY_INVALID_COST_NUM"));
                        return;
                    }
                    // Stored as 1 or 0, the same encoding PopulateForm checks for the checkbox.
                    CurrentActivity.ActivityTask.Completed.Value = (ActivityDone.Checked ? 1 : 0);
                    
                    CurrentActivity.IconType.Value = int.Parse(currentIcon.Value);
                    
                    if ((ActivityEffort.Text.Trim() == string.Empty) 
                                && (CurrentActivity.EffortSeconds.Mandatory)) {
                        Valraria.External.SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_STGY_EMPTY_EFFORT_FLD"));
                        return;
                    }
                    else {
                        try {
                            // Multiplies by the unit's seconds from the dropdown value and
                            // truncates to int. For example, 1.5 with the day unit 86400 gives
                            // 129600 seconds.
                            double numTime = double.Parse(ActivityEffort.Text);
                            int actUnit = int.Parse(ActivityEffortUnit.SelectedValue);
                            CurrentActivity.EffortSeconds.Value = ((int)((numTime * actUnit)));
                        }
                        catch {
                            Valraria.External.SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_STGY_INVALID_EFFORT_NUM"));
                            return;
                        }
                        CurrentActivity.ActivityTask.Priority.Value = ActivityPriority.SelectedValue;
                        CurrentActivity.RoleKey.Value = ActivityRole.SelectedValue;
                        // When the contact list was hidden or held only the placeholder, this
                        // stores an empty contact key.
                        CurrentActivity.ActivityTask.ParentContactKey.Value = ActivityContact.SelectedValue;
                        // A new activity must be attached to a step. When GetObjectType returns 16
                        // for the stepkey, it is looked up directly as a step. When it returns 17,
                        // it is matched against activity keys across all strategy steps, and the
                        // step that contains that activity is used.
                        if ((CurrentMode == ((int)(Modes.Add)))) {
                            string sStepKey = Request["stepkey"];
                            Valraria.Data.OpportunityStep oStep = null;
                            if ((Valraria.External.ObjectType.GetObjectType(sStepKey) == 16)) {
                                oStep = StrategySession.GetStepByKey(this, sStepKey);
                            }
                            else {
                                if ((Valraria.External.ObjectType.GetObjectType(sStepKey) == 17)) {
                                    // The search does not stop at a match, so if several steps
                                    // held the key the last one would win.
                                    foreach (Valraria.Data.OpportunityStep oStepFind in CurrentStrategy.Steps) {
                                        foreach (Valraria.Data.OpportunityActivity oActivity in oStepFind.Activities) {
                                            if ((oActivity.Key == sStepKey)) {
                                                oStep = oStepFind;
                                            }
                                        }
                                    }
                                    if ((oStep == null)) {
                                        Valraria.External.SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_STGY_UNABLE_FIND_STEP"));
                                        return;
                                    }
                                }
                            }
                            oStep.Activities.Add(CurrentActivity);
                        }
                        // Sets the dialog's returnValue to '1' and closes the window once the save
                        // is done.
                        RegisterStartupScript("x", Valraria.External.SessionVars.ScriptEnclose("window.returnValue='1';window.close ();"));
                    }
                }
                else {
                    // The message is built from the field's label, which is set by SetFieldLabels
                    // for new activities.
                    Valraria.External.SessionVars.Alert(this, CurrentActivity.ActivityTask.Text.FieldLabel + " is mandatory and cannot be empty.");
                }
            }
            else {
                Valraria.External.SessionVars.Alert(this, CurrentActivity.Name.FieldLabel + " is mandatory and cannot be empty.");
            }
        }

        /// <summary>
        /// Chooses the display unit from a number of seconds: below a day it returns hours, below a
        /// week days, below 28 days weeks, and otherwise months. For example, 172800 returns
        /// "86400" and 1209600 returns "604800". Zero or text that int.Parse rejects returns "1".
        /// </summary>
        public string GetEffortUnitType(string sunits) {
            int nunits;
            try {
                nunits = int.Parse(sunits);
            }
            catch {
                return "1";
            }
            if ((nunits == 0)) {
                return "1";
            }
            if ((nunits < 86400)) {
                return string.Format("{0}", 3600);
            }
            if ((nunits < 604800)) {
                return string.Format("{0}", 86400);
            }
            if ((nunits < 2419200)) {
                return string.Format("{0}", 604800);
            }
            return string.Format("{0}", 2419200);
        }

        /// <summary>
        /// Stores the new role key in the hidden field, then rebuilds the contact list for that
        /// role.
        /// </summary>
        private void ActivityRole_SelectedIndexChanged(object sender, System.EventArgs e) {
            currentRoleKey.Value = ActivityRole.SelectedValue;
            RoleChanged();
        }
    }
}
