/*
 * Runs a popup ASP.NET page that edits one activity of an opportunity strategy held in session
 * state, or creates a new one. OnInit loads localized labels first, because SetActivity reads the
 * same string manager. Page_Load then builds the data access objects from the session address
 * book, and SetActivity picks add or modify mode from the query string and registers the activity
 * as current. On first load PopulateForm fills the controls. OkButton_Click validates the input,
 * writes it back into the session objects, appends new activities to a strategy step, and either
 * closes the window with a return value or asks about a follow-up.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	using System;
	using Valraria.Employee;
	using Valraria.Data;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using RenvaZa;
	using SessionVars = Valraria.Employee.SessionVars;

	public class StrategyActivity : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl Title;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentIcon;
		/// <summary>
		/// View state key under which WasCompleted keeps the completion flag read on the first
		/// request, so a later postback can detect a change from open to completed.
		/// </summary>
		private const string WasCompletedViewStateKey = "__WasCompletedViewStateKey";

		private enum EditMode
		{
			Add,
			Modify
		};

		protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentRoleKey;
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}			   
		}			
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}			   
		}	

		/// <summary>
		/// Taken from Session["StringResourceManager"] in SetInterfaceStrings; SetActivity,
		/// PopulateForm, RoleChanged and OkButton_Click all depend on it being set first.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;

		// Resource Strings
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
		
		private void SetInterfaceStrings() 
		{
			// Runs from OnInit, before InitializeComponent and before Page_Load, so m_StrResMgr is
			// available to every later step of the request.
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];

		interfaceStringTaskCompleted = m_StrResMgr.GetString(-1, "MSG_STGY_TASK_COMPLETED");
		interfaceStringScheFollowUp = m_StrResMgr.GetString(-1, "MSG_STGY_SCHE_FOLLOW_UP");
		interfaceStringName = m_StrResMgr.GetString(-1, "GEN_STGY_NAME");
		interfaceStringScheDateTime = m_StrResMgr.GetString(-1, "GEN_STGY_SCHE_DATE_TIME");
		interfaceStringDate = m_StrResMgr.GetString(-1, "GEN_STGY_DATE");
		interfaceStringTime = m_StrResMgr.GetString(-1, "GEN_STGY_TIME");
		interfaceStringEffort = m_StrResMgr.GetString(-1, "GEN_STGY_EFFORT");
		interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_STGY_DETAILS");
		interfaceStringActivity = m_StrResMgr.GetString(-1, "GEN_STGY_ACTIVITY");
		interfaceStringPriority = m_StrResMgr.GetString(-1, "GEN_STGY_PRIORITY");
		interfaceStringCost = m_StrResMgr.GetString(-1, "GEN_STGY_COST");
		ActivityDone.Text = m_StrResMgr.GetString(-1, "GEN_STGY_DONE");
		interfaceStringIcon = m_StrResMgr.GetString(-1, "GEN_STGY_ICON");
		interfaceStringActivityScheRoleContact = m_StrResMgr.GetString(-1, "MSG_STGY_SCHE_ROLE_CONTACT");
		interfaceStringRole = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
		interfaceStringContact = m_StrResMgr.GetString(-1, "GEN_STGY_CONTACT");
		interfaceStringTeamMemberResponsible = m_StrResMgr.GetString(-1, "GEN_STGY_TEAM_MEMBER_RESPONSIBLE");
		OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		
		// Resolves data-binding expressions in the markup, so the interfaceString fields must all
		// be assigned before this call.
		this.DataBind();		
		}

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
	   
		// session variables
		private EditMode CurrentMode;
		private Valraria.Data.Opportunity CurrentOpportunity;
		private Valraria.Data.OpportunityActivity CurrentActivity;
		private Valraria.Data.OpportunityStrategy CurrentStrategy;
		private Valraria.Data.OptionAccess optAccess;
		private Valraria.Data.OpportunityAccess oppAccess;
		private Valraria.Data.UserAccess userAccess;
		private Valraria.Data.User CurrentUser;
		protected HtmlForm Form1;


		protected void Page_Load(object sender, System.EventArgs e)
		{		    
		    // clear out the cache since this is a popup page
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            
			// Get a copy of the logged in user's access to addressbook.
			string serverName = Valraria.Data.UserAccess.CheckLogin(this);
			Valraria.Data.AddressBookMaster ab = (AddressBookMaster)(Session["maxAb"]);
			optAccess = ab.CreateOptionAccess(serverName);
			// Passes the sorted user list cached by an earlier request into optAccess, then stores
			// whatever list it holds now, so later requests can reuse it.
			optAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
			oppAccess = ab.CreateOpportunityAccess(serverName);
			userAccess = ab.CreateUserAccess(serverName);
			CurrentUser = (Valraria.Data.User)(Session["loggedInUser"]);

			// retrieve the activity passed in
			SetActivity();

			// Enable OK only if logged in user is owner, supervisor or has full access.
			OkButton.Enabled = StrategySession.DoesCurrentUserHaveFullRights(this);

			// display the current activity's info
			if(!IsPostBack)
			{
				// Read only on the first request; on postbacks the flag comes back from view state
				// and holds the state from before the user edited anything.
				WasCompleted = CurrentActivity.ActivityTask.Completed.Value == 1;
				PopulateForm();
			}
			
			// display icons
			DisplayIcons();

			CloseButton.Attributes.Add("onclick", "window.close()");
		}

	
		/// <summary>
		/// Used to map key to the session object holding activity info
		/// </summary>
		private void SetActivity()
		{
			// CurrentActivity stays null if no strategy is in session, if the modify key is
			// missing, or if no activity matches that key.
			CurrentActivity = null;

			if(Session["___strat__CurrentStrategy"] == null)
			{
				return;
			}

			CurrentStrategy = (Valraria.Data.OpportunityStrategy) Session["___strat__CurrentStrategy"];
			CurrentOpportunity = (Valraria.Data.Opportunity) Session["___strat__CurrentOpportunity"];

			// Any mode other than the exact string "add" is treated as modify.
			CurrentMode = EditMode.Modify;	// default mode
			if(Request.QueryString["mode"] == "add")
			{
				CurrentMode = EditMode.Add;
			}

			// Get activity
			if(CurrentMode == EditMode.Modify)
			{
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_ACTIVITY");

				string activityKey = Request.QueryString["key"];
				// Written to a hidden field so the activity key travels with the form on
				// postbacks.
				currentKey.Value = activityKey;

				if(activityKey == null)
				{
					return;
				}
				
				// Check if we are appending activity to the session or updating an existing one.
				CurrentActivity = StrategySession.GetActivityByKey(this, activityKey);
				if(CurrentActivity == null)
				{
					return;
				}
			}
			else
			{
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_ACTIVITY");

				// create a new OpportunityActivity.
				CurrentActivity = new OpportunityActivity();
				// Field labels are needed by OkButton_Click, whose mandatory-field alerts include
				// FieldLabel.
				CurrentActivity.SetFieldLabels();
			}
			// Registers the found or newly created activity as the session's current one; this
			// also runs on postbacks, so each add-mode postback creates a fresh
			// OpportunityActivity.
			StrategySession.SetCurrentActivity(this, CurrentActivity);
		}
	
		/// <summary>
		/// Populates activity detail form with information from current activity.
		/// </summary>
		private void PopulateForm()
		{
			ActivityName.Text = CurrentActivity.Name.Value;
			ActivityName.MaxLength = CurrentActivity.Name.MaximumCharacters;
			
			ActivityDate.Text = MaxData.ParseMxDateToDate(CurrentActivity.ActivityTask.DateTime);
			DateTime aDateTime;
			String aActivityTime;
			// A stored value at exactly midnight leaves the time box empty and is shown as a date
			// only. OkButton_Click then parses the date alone, which gives midnight again, so the
			// value keeps the same form when saved back.
			if (CurrentActivity.ActivityTask.DateTime.ToString()!="")
			{
				aDateTime=DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentActivity.ActivityTask.DateTime));
				aActivityTime=aDateTime.ToShortTimeString();
				if (aDateTime.Hour==0 && aDateTime.Minute==0 && aDateTime.Second==0 && aDateTime.Millisecond==0)
				{
					aActivityTime="";
				}
				ActivityTime.Text = aActivityTime;
			}

			// Effort needs to be converted to the appropriate units.
			ActivityEffortUnit.Items.Clear();
			// Item values are the number of seconds in one unit, and OkButton_Click multiplies by
			// them. Months count as 28 days (28 × 86400 = 2419200).
			ActivityEffortUnit.Items.Add(
				new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_HOURS"), "3600"));
			ActivityEffortUnit.Items.Add(
				new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_DAYS"), "86400"));
			ActivityEffortUnit.Items.Add(
				new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_WEEKS"), "604800"));
			ActivityEffortUnit.Items.Add(
				new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_MONTHS"), "2419200"));
					
			// The raw seconds are written first so GetEffortUnitType can pick a unit from them.
			ActivityEffort.Text = CurrentActivity.EffortSeconds.Value.ToString();
			MaxData.RestrictInputForDouble(ActivityEffort);

			ListItem itemEffortUnit = ActivityEffortUnit.Items.FindByValue(GetEffortUnitType(ActivityEffort.Text));
					
			if (itemEffortUnit != null)
			{
				itemEffortUnit.Selected = true;
				// Divides the seconds by the chosen unit. For example, 7200 seconds gives unit
				// "3600" and shows "2"; 129600 gives "86400" and shows "1.5". If GetEffortUnitType
				// returns "1", no item has that value, so the raw seconds stay in the box.
				ActivityEffort.Text = (CurrentActivity.EffortSeconds.Value/Convert.ToDouble(GetEffortUnitType(ActivityEffort.Text))).ToString("0.##");
			}

			// The task text wins when it is non-empty; otherwise the activity description fills
			// the box.
			if(!MaxData.IsEmpty(CurrentActivity.ActivityTask.Text.Value))
			{
				ActivityText.Text = CurrentActivity.ActivityTask.Text.Value;
			}
			else
			{
				ActivityText.Text = CurrentActivity.Description.Value;
			}
			ActivityText.MaxLength = CurrentActivity.ActivityTask.Text.MaximumCharacters;

			MaxData.BindOptionList(ActivityPriority, optAccess.ReadList(CurrentActivity.ActivityTask.Priority));

			ListItem itemPri = ActivityPriority.Items.FindByValue(CurrentActivity.ActivityTask.Priority.Value);
			if(itemPri!=null)
			{
				itemPri.Selected = true;
			}
			else
			{
				// A stored priority that is missing from the option list is added at the top, so
				// it still shows and is saved back unchanged.
				ActivityPriority.Items.Insert(0, new ListItem(CurrentActivity.ActivityTask.Priority.Value, CurrentActivity.ActivityTask.Priority.Value));
			}

			ActivityCost.Text = CurrentActivity.Cost.Value.ToString("C");
			MaxData.RestrictInputForDouble(ActivityCost);

			ActivityDone.Checked = CurrentActivity.ActivityTask.Completed.Value == 1;
			currentIcon.Value = CurrentActivity.IconType.Value.ToString();

			// Populate Role dropdown list
			ActivityRole.Items.Clear();
			// The "n/a" item has an empty value, and RoleChanged uses that to hide the contact
			// list.
			ActivityRole.Items.Add(new ListItem("n/a",""));

			foreach(OpportunityRole role in CurrentStrategy.Roles)
			{
				ListItem itemTemp = new ListItem(role.Name.Value, role.Key);
				itemTemp.Selected = CurrentActivity.RoleKey.Value==role.Key;
				ActivityRole.Items.Add(itemTemp);
			}

			// Must run after the role items are built, because it reads ActivityRole.SelectedValue
			// to fill the contacts.
			RoleChanged();
			
			// Populate Team dropdown list
			if((CurrentOpportunity!=null))
			{
				MaxData.BindOptionList(ActivityTeamMember, oppAccess.ReadUserList(CurrentOpportunity.Team.Value));
				ListItem itemTM = ActivityTeamMember.Items.FindByValue(CurrentActivity.ActivityTask.Owner.Value);
				if(itemTM!=null)
				{
					itemTM.Selected = true;					
				}
				else
				{					
					// When the stored owner is not on the opportunity team, the logged-in user is
					// preselected if they are a team member.
					itemTM = ActivityTeamMember.Items.FindByValue(CurrentUser.Key);
					if(itemTM!=null)
					{
						itemTM.Selected = true;
					}
				}
			}
		}
		

		/// <summary>
		/// Populate the Contact dropdown list
		/// </summary>
		private void RoleChanged()
		{
			// populate the Contact dropdown
			string roleKey = ActivityRole.SelectedValue;
			
			// An empty key means "n/a" is selected. The contact list is hidden and its items are
			// left as they were.
			if(roleKey == "")
			{
				ActivityContact.Visible = false;
				return;
			}

			ActivityContact.Visible = true;
			ActivityContact.Items.Clear();

			OpportunityRole role;
			ListItem itemTemp;
			foreach(Valraria.Data.OpportunityRole tmp in CurrentStrategy.Roles)
			{
				role = tmp;
				// Only the role whose key matches adds its contacts; the loop still visits every
				// role.
				if(roleKey == role.Key)
				{		
					foreach(AbEntry ce in role.Contacts)
					{				
						itemTemp = new ListItem(MaxData.GetRealFullName(ce), ce.Key);
						// Preselects the contact already saved on the task.
						if(CurrentActivity.ActivityTask.ParentContactKey.Value.Equals(ce.Key))
						{
							itemTemp.Selected = true;
						}
						ActivityContact.Items.Add(itemTemp);
					}
				}
			}

			// A role with no contacts gets a disabled list holding one placeholder item with an
			// empty value, so an empty ParentContactKey is saved.
			ActivityContact.Enabled = ActivityContact.Items.Count > 0;
			ActivityContact.CssClass = "toolbar_entry_white";
			if(ActivityContact.Enabled == false)
			{
				ActivityContact.CssClass = "toolbar_entry_white_disabled";
				ActivityContact.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_STGY_NO_ASSIGNED_CONTACT"), ""));
			}
		}
		
		
		/// <summary>
		/// Displays a list of icons as checkboxes (as images).
		/// </summary>
		private void DisplayIcons()
		{
			// script to support image checkboxes:
			Page.RegisterStartupScript("icons", @"
				<script language=javascript>
					var curIcon = Form1.currentIcon.value;
					if(curIcon>-1)
					{
						SelectIcon(curIcon);
					}
					function UnselectIcon()
					{
						if(curIcon>-1) {
							eval('Form1.icon_' + curIcon).src = '../../../../images/calendar/icon'+curIcon+'_off.gif';
						}
					}
					function SelectIcon(i)
					{
						UnselectIcon();
						curIcon = i;
						eval('Form1.icon_' + curIcon).src = '../../../../images/calendar/icon'+curIcon+'_on.gif';
						Form1.currentIcon.value = curIcon;
					}
				</script>
				");

			// display icons:
			string imgType;
			// Ten icons, numbered 0 to 9. The client script swaps each one between _on and _off
			// images and stores the chosen number in currentIcon, which OkButton_Click reads with
			// int.Parse.
			for(int i=0; i<10; i++)
			{
				imgType = (currentIcon.Value == i.ToString())?("_on"):("_off");
				   
				iconImages.Controls.Add(
					new LiteralControl(
						"<img name='icon_" + 
						i + 
						"' src='../../../../images/calendar/icon" +
						i + 
						imgType + 
						".gif' onclick='SelectIcon(" + 
						i + 
						")'>&nbsp;"));
			}
		}


		/// <summary>
		/// SetInterfaceStrings must come before InitializeComponent; see m_StrResMgr.
		/// </summary>
		override protected void OnInit(System.EventArgs e)
		{
			this.SetInterfaceStrings();
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.ActivityRole.SelectedIndexChanged += new System.EventHandler(this.ActivityRole_SelectedIndexChanged);
		}

		/// <summary>
		/// Each validation failure shows an alert and returns early. Fields assigned before that
		/// point are already written to the session activity.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Gather totally temporary completed values.  These are only applicable
			// in this session, and are not saved into the database if the
			// browser is restarted.  We are setting up defaults, which may
			// not necessarily be correct for the activity selected.
			string hasCompletedTime = "1";

			if(CurrentActivity.Name.Mandatory == true && ActivityName.Text.Trim() == string.Empty)
			{
				SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MNU_STGY_MANDATORY"), CurrentActivity.Name.FieldLabel));
				return;
			}
			CurrentActivity.Name.Value = ActivityName.Text;


			// Only a default; on a parse failure the method returns before dt is used.
			DateTime dt = DateTime.Today;
			try
			{
				if (!MaxData.IsEmpty(ActivityTime.Text))
				{
					// With no time entered, the date alone is parsed, which yields midnight;
					// PopulateForm shows that as an empty time.
					dt = DateTime.Parse(ActivityDate.Text + " " + ActivityTime.Text);
				}
				else
				{
					dt = DateTime.Parse(ActivityDate.Text);
				}
			}
			catch
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE_TIME"));
				return;
			}
			CurrentActivity.ActivityTask.DateTime.Value = MaxData.ParseDateTimeToMxDateTime(dt);

			if(CurrentActivity.ActivityTask.Text.Mandatory == true && ActivityText.Text.Trim() == string.Empty)
			{
				SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_STGY_MANDATORY"), CurrentActivity.ActivityTask.Text.FieldLabel));
				return;
			}
			CurrentActivity.ActivityTask.Text.Value = ActivityText.Text;

			try
			{
				// Removes "$" from the currency text that PopulateForm wrote with the "C" format.
				// Under a dollar culture, "$1,234.50" becomes "1,234.50" and parses to 1234.5.
				CurrentActivity.Cost.Value = Double.Parse(ActivityCost.Text.Trim().Replace("$", ""));
			}
			catch
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_COST_FLD"));
				return;
			}
			CurrentActivity.ActivityTask.Completed.Value = (ActivityDone.Checked?1:0);
			// Check if we need to ask user if they want a follow up activity.
			if(CurrentMode == EditMode.Modify && WasCompleted == false &&
				CurrentActivity.ActivityTask.Completed.Value == 1)
			{
				// Only a change from open to completed in modify mode counts. New activities, and
				// ones that were already completed, keep "1".
				hasCompletedTime = "2";
			}
			CurrentActivity.IconType.Value = int.Parse(currentIcon.Value);
			CurrentActivity.ActivityTask.IconType.Value = CurrentActivity.IconType.Value;
			if(ActivityEffort.Text.Trim() == string.Empty && CurrentActivity.EffortSeconds.Mandatory == true)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_MANDATORY_EFFORT_FLD"));
				return;
			}

			try
			{
				double effort = Double.Parse(ActivityEffort.Text);
				int effortUnit = int.Parse(ActivityEffortUnit.SelectedValue);
								
				// We need to save the effort to the database in seconds.
				CurrentActivity.EffortSeconds.Value = (int)(effort*effortUnit);
			}
			catch
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_EFFORT_VAL"));
				return;
			}
			CurrentActivity.ActivityTask.Priority.Value = ActivityPriority.SelectedValue;
			CurrentActivity.RoleKey.Value = ActivityRole.SelectedValue;
			CurrentActivity.ActivityTask.ParentContactKey.Value = ActivityContact.SelectedValue;
			CurrentActivity.ActivityTask.Owner.Value = ActivityTeamMember.SelectedValue;

			if(CurrentMode == EditMode.Add)
			{
				// Need to retrieve the step key for the new activity.
				string key = Request["stepkey"];
				OpportunityStep stepFound = null;

				// Stepkey can name a step, or an activity whose step receives the new activity.
				if(Valraria.Employee.ObjectType.GetObjectType(key) == ObjectTypes.OpportunityStepObject)
				{
					// We are adding a new activity from the strategy step.
					stepFound = StrategySession.GetStepByKey(this, key);
				}
				else if(Valraria.Employee.ObjectType.GetObjectType(key) == ObjectTypes.OpportunityActivityObject)
				{
					// We are adding an activity to the current strategy.
					foreach(OpportunityStep step in CurrentStrategy.Steps)
					{
						// There is no break, so if several steps hold the key, the last one found
						// wins.
						foreach(OpportunityActivity act in step.Activities)
						{
							if(act.Key == key)
							{
								stepFound = step;
							}
						}
					}

					if(stepFound == null)
					{
						SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_UNABLE_FIND_STEP"));
						return;
					}
				}

				// Also covers a stepkey of any other object type and a step key that GetStepByKey
				// cannot resolve.
				if(stepFound == null)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_UNABLE_FIND_STEP"));
					return;
				}
				stepFound.Activities.Add(CurrentActivity);
			}
			// If task has been completed, opt to schedule a follow-up
			// to this task.
			if(("2").Equals(hasCompletedTime))
			{
				// Adds a script call at the end of the form instead of closing, so the page can
				// offer to schedule a follow-up.
				Controls.Add
					(new LiteralControl(SessionVars.ScriptEnclose("askAboutFollowUp();"))); //inserts javascript into the end of the form
			}
			else
			{
				// Passes "1" to the opener through window.returnValue and closes the popup.
				RegisterStartupScript("x", SessionVars.ScriptEnclose("window.returnValue='" + hasCompletedTime + "';window.close ();"));
			}
		}
		/// <summary>
		/// Picks the largest unit the seconds reach: 0 or non-integer text gives "1", under 86400
		/// gives "3600", under 604800 gives "86400", under 2419200 gives "604800", and anything
		/// above that gives "2419200". For example, 172800 returns "86400", and PopulateForm then
		/// shows 2.
		/// </summary>
		public string GetEffortUnitType(string sunits)
		{
			int iunits;
			try
			{
				iunits=Int32.Parse(sunits);
			}
			catch
			{
				return "1";
			}
			if(iunits == 0)
			{
				return "1";
			}
			if(iunits < 86400)
			{
				return String.Format("{0}", 3600);
			}
			if(iunits < 604800)
			{
				return String.Format("{0}", 86400);
			}
			if(iunits < 2419200)
			{
				return String.Format("{0}", 604800);
			}
			else
			{
				return String.Format("{0}", 2419200);
			}
		}
		private Boolean WasCompleted
		{
		    get 
		    {
		        // Returns false when the key is absent, for example before the first request has
		        // set it.
		        return (this.ViewState[WasCompletedViewStateKey] != null && ((Boolean) this.ViewState[WasCompletedViewStateKey]));
		    }
		    set {this.ViewState[WasCompletedViewStateKey] = value;}
		}

		private void ActivityRole_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps the selected role in a hidden field, then rebuilds the contact list for that
			// role.
			currentRoleKey.Value = ActivityRole.SelectedValue;
			RoleChanged();
		}
	}
}
