/*
 * Code-behind for a popup that creates or edits a hotlist task. The task is either an ordinary
 * dated task or an action-plan template task whose date is an offset from the plan start.
 * Page_Load runs DoGeneralSettingsOnLoad to read session objects and request options, then, on
 * first load only, PopulateForm builds the task through GetTask and copies its fields into the
 * controls, with GetParentName supplying the related-to caption. On OK, SaveInput calls
 * GetTask(true) again, copies the posted controls onto the task and runs CCheck. It then updates
 * or inserts through the task access object, or keeps action-plan and strategy tasks in session
 * lists. The opener reads window.returnValue: '1' after a save, '0' on cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using Valraria;
using Valraria.Employee;
using Valraria.Employee.Dialogs;
using Valraria.Employee.Dialogs.Activity;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Employee.StaticClasses;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using ValrariaOP = Valraria.OutlookPortal;
using Valraria.Web.UI.DataBinds;
using RenvaZa;
using Dart.PowerTCP.Mail;
using Dart.PowerTCP.Mail.Protocol;

namespace Valraria.Employee.Dialogs.Hotlist
{
    public class HotlistForm : System.Web.UI.Page, IRequiresSessionState
    {	
		/// <summary>
		/// Set from session in OnInit, before any other handler runs, and used for every localized
		/// label, title and message on the page.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Returned by UserAccess.CheckLogin and passed to every access object the address book
        /// master creates, so it must be set before any of them exist.
        /// </summary>
        private string LoginString = "";
		/// <summary>
		/// Upper-cased "src" value. In GetTask, "HOTLIST" suppresses the default "To-do" text and
		/// "PHONETIMER" clears it.
		/// </summary>
		private string CallSource;
        /// <summary>
        /// Either the Key query value, or the parent key of the task found through masterKey. Its
        /// object type picks the branch of GetTask that reads or builds the task.
        /// </summary>
        private string CurrentKey = "";
        /// <summary>
        /// Raw masterKey value. GetTask uses it only when CurrentKey is still empty, treating it as
        /// an appointment key.
        /// </summary>
        private string MasterKey = "";
		/// <summary>
		/// "new" or "modify"; it defaults to "modify" when the Mode value is absent. Any other
		/// value takes the non-modify branches throughout.
		/// </summary>
		private string CurrentDialogMode = "";
		/// <summary>
		/// Prefilled activity text for non-modify mode. It is set from the email subject in
		/// DoGeneralSettingsOnLoad, or from GetTask's "To-do" default only when still empty, so an
		/// email subject wins.
		/// </summary>
		private string defaultActivityText = "";
		/// <summary>
		/// Key of the user whose hotlist is being edited. When the request gives none it becomes
		/// the logged-in user's key, and ReadOnlyMode is first computed against it.
		/// </summary>
		private string forUser = "";
		private const string IsFollowUpViewStateKey = "VS_IsFollowUpViewStateKey";
		//Task Type Related
		private const string TaskType_PersonalTask = "PPPP";
		/// <summary>
		/// Names longer than this in the related-to caption are cut and "..." appended. For
		/// example, a 45-character name becomes 40 characters plus "...", 43 in all.
		/// </summary>
		private const int CHECKBOX_TEXT_LEN = 40;

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentIcon;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CCRequired;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CanAskAboutConflict;
		protected System.Web.UI.HtmlControls.HtmlInputHidden AssignedToHiddenField;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ActionPlanTaskFlag;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label DateLabel;
		protected System.Web.UI.WebControls.TextBox DateTextBox;
		protected System.Web.UI.WebControls.PlaceHolder phCalendar;
		protected System.Web.UI.WebControls.Label TimeLabel;
		protected Valraria.Web.UI.MaxComboBox TimeTextBox;
		protected System.Web.UI.WebControls.PlaceHolder ShowTaskStartTimePlaceholder;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label lblScheAct;
		protected System.Web.UI.WebControls.TextBox ScheduleActivityUnitText;
		protected System.Web.UI.WebControls.DropDownList ScheduleActivityUnitTypeList;
		protected System.Web.UI.WebControls.DropDownList ScheduleActivityPositionList;
		protected System.Web.UI.WebControls.Label Label9;
		protected Valraria.Web.UI.MaxComboBox ScheduleStartTimeText;
		protected System.Web.UI.WebControls.PlaceHolder ShowSchedulingTimePlaceholder;
		protected System.Web.UI.WebControls.CheckBox chkSetAlarm;
		protected System.Web.UI.WebControls.TextBox taskAlarmUnits;
		protected System.Web.UI.WebControls.DropDownList taskAlarmUnitType;
		protected System.Web.UI.WebControls.Label lblPriorToTask;
		protected System.Web.UI.WebControls.PlaceHolder SetAlarmPlaceholder;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox ActivityTextbox;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList PriorityCombo;
		protected System.Web.UI.WebControls.CheckBox CompletedCheck;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.PlaceHolder iconImages;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox AssignedToTextBox;
		protected System.Web.UI.WebControls.Button AssignTo;
		protected System.Web.UI.WebControls.PlaceHolder AssignedToPlaceholder;
		protected System.Web.UI.WebControls.CheckBox PersonalTaskCheckbox;
		protected System.Web.UI.WebControls.RadioButtonList RelatedToRadio;
		protected System.Web.UI.WebControls.Button OpenButton;
		protected System.Web.UI.WebControls.Label lblMandatoryFld;
		protected System.Web.UI.WebControls.Label NonModifiableLabel;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// The access objects are created in DoGeneralSettingsOnLoad and stay null if it fails
        /// early, so the methods that use them run only after it has succeeded.
        /// </summary>
        private Valraria.Data.AddressBookMaster addressBookMaster;
        private Valraria.Data.AbEntryAccess    abAccess;
        private Valraria.Data.ActionPlanAccess apAccess;
        private Valraria.Data.TaskAccess       taskAccess;
        private Valraria.Data.AppointmentAccess appAccess;
        private Valraria.Data.OptionAccess     optionAccess;
        private Valraria.Data.CSCaseAccess     csCaseAccess;
        private Valraria.Data.OpportunityAccess oppAccess;
        private Valraria.Data.UserAccess userAccess;
        /// <summary>
        /// True when forUser, or later the task owner, is not in the list of users whose hotlist
        /// the logged-in user may see or modify. It removes icon click handlers and, in modify
        /// mode, disables editing.
        /// </summary>
        private bool ReadOnlyMode;
        private Valraria.Data.User aUser;
		/// <summary>
		/// Set when the forActivities request value is present. It stops fromDialog detection, the
		/// "To-do" default and the personal-task option in the related-to list.
		/// </summary>
		private bool IsTaskForActivities;
		/// <summary>
		/// True when a fromDialog request value is present outside activities mode. It hides the
		/// Open button and restricts when the personal-task option is offered.
		/// </summary>
		private bool CallerIsDialog;
		/// <summary>
		/// Set at the end of GetTask from the object type of the task key, so it reads false until
		/// GetTask has run in the current request. The early returns in GetTask leave it unchanged.
		/// </summary>
		private bool IsActionPlanTask;
		/// <summary>
		/// Set by GetAlarmSetting; it controls the alarm placeholder's visibility and whether
		/// SaveInput copies the alarm fields.
		/// </summary>
		private bool IsAlarmControlEnabled;

        /// <summary>
        /// Runs on every request whose setup succeeds, postbacks included. Label9 and TimeLabel
        /// share one text, and lblScheAct gets a colon appended.
        /// </summary>
        private void SetInterfaceStrings()
        {
			DateLabel.Text	  = m_StrResMgr.GetString(-1, "FLD_APPT_DATE");
			Label9.Text	= TimeLabel.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_TIME");
			lblPriorToTask.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_PRIOR_TO_TASK");
			Label6.Text = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_DETAILS");
			Label3.Text	= m_StrResMgr.GetString(-1, "FLD_HOTLIST_ACTIVITY");
			Label4.Text	= m_StrResMgr.GetString(-1, "FLD_APPT_PRIORITY");
			Label1.Text = m_StrResMgr.GetString(-1, "FLD_APPT_ICON");
			Label2.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_ASSIGN_TO");
			lblMandatoryFld.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_MANDATORY_FLD");
			NonModifiableLabel.Text = m_StrResMgr.GetString(-1, "MSG_HOTLIST_MODIFY_NOT_ALLOWED");
			lblScheAct.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_SCHEACTIVITY") + ":";

			btnCancel.Text		  = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			CompletedCheck.Text	  = m_StrResMgr.GetString(-1, "GEN_HOTLIST_COMPLETED");
			btnOk.Text            = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			chkSetAlarm.Text      = m_StrResMgr.GetString(-1,"GEN_HOTLIST_SET_ALARM");
            OpenButton.Text		  = m_StrResMgr.GetString(-1, "GEN_HOTLIST_OPEN_ABOOK_ENTRY");
        }

		/// <summary>
		/// Kept in ViewState and read as false when the entry was never written.
		/// DoGeneralSettingsOnLoad reassigns it from the followUp request value on every request.
		/// </summary>
		protected bool IsFollowUp
		{
			get{ return ViewState[IsFollowUpViewStateKey] == null ? false : Convert.ToBoolean(ViewState[IsFollowUpViewStateKey]); }
			set{ ViewState[IsFollowUpViewStateKey] = value; }
		}

        /// <summary>
        /// Reads the session and request state the rest of the page depends on. It returns false
        /// after registering a close or alert script when anything throws, and Page_Load then skips
        /// populating the form.
        /// </summary>
        private bool DoGeneralSettingsOnLoad() 
        {
			try
			{
				// An UnauthorizedAccessException anywhere in this try block goes to the first
				// catch below, which closes the window with "2".
				LoginString = UserAccess.CheckLogin(this);
				// Requires Session["PortalRootName"] to be present; a missing entry throws and
				// takes the general catch below.
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				
				addressBookMaster   = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				abAccess            = addressBookMaster.CreateAbEntryAccess(LoginString);
				apAccess            = addressBookMaster.CreateActionPlanAccess(LoginString);
				appAccess           = addressBookMaster.CreateAppointmentAccess(LoginString);
				oppAccess           = addressBookMaster.CreateOpportunityAccess(LoginString);
				taskAccess          = addressBookMaster.CreateTaskAccess(LoginString);
				userAccess          = addressBookMaster.CreateUserAccess(LoginString);

				// The sorted user list is seeded from the session cache and written back
				// afterwards, so later requests can reuse it.
				optionAccess		= addressBookMaster.CreateOptionAccess(LoginString); 
				optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
                
                csCaseAccess        = addressBookMaster.CreateCSCaseAccess(LoginString);
				// The case access object is given the portal culture before GetParentName reads
				// cases through it.
				csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

				aUser				= (Valraria.Data.User)Session["loggedInUser"];
				CallSource			= "";

				if (Request.QueryString["src"] != null)
					CallSource = Request.QueryString["src"].ToString().ToUpper();

				if (Request.QueryString["Mode"] != null)
					CurrentDialogMode = Request.QueryString["Mode"].ToString();
				else
					CurrentDialogMode = "modify";
					
				if( Request.QueryString["Key"] != null )
				{
					// A '+' inside a key arrives as a space when sent unencoded in a query string,
					// so spaces and the "&plus;" token are both turned back into '+'.
					CurrentKey = Request.QueryString["Key"].ToString().Replace("&plus;", "+").Replace(" ", "+");
				}
				else if (Request.QueryString["masterKey"] != null)
				{
					// The master key is kept even when no task matches it; CurrentKey then stays
					// empty and GetTask tries the key as an appointment.
					string strMasterKey = Request.QueryString["masterKey"];
					MasterKey = strMasterKey;
					if (strMasterKey != "")
					{
						// Only the first matching task is used, and its parent key becomes the key
						// the dialog works from.
						Valraria.Data.TaskList theTaskList = taskAccess.ReadList(Search.KEY(strMasterKey));
						if (theTaskList.Count>0)
						{
							Valraria.Data.Task T = theTaskList[0];
							CurrentKey = T.ParentKey.Value;
						}
					} 
				}	
				
				if( Request.QueryString["forUser"] != null )
				{
					forUser = Request.QueryString["forUser"].ToString();
				}
				
				//another mode to create activities that has different settings
				if(Request["forActivities"] != null)
				{
					// The "Current User" text is written only on first load, so a name chosen
					// later survives postbacks.
					IsTaskForActivities = true;

					if(!IsPostBack)
						AssignedToTextBox.Text = "Current User";
				}
                
                //to process activity text from emailCenter
                if (Request["currentEmailId"] != null)
                {
                    // Opens the IMAP connection, finds the message by id, fetches it and uses its
                    // subject as the default activity text. Any exception is swallowed and the
                    // text stays empty.
                    try
                    {
                        string emailId = Request["currentEmailId"].ToString();
                        string errorString="";
                        Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorString);
                        if (imap != null && imap.Connected && emailId.Length>0)
                        {
                            ImapMessage message = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, emailId.ToString(), this);
                            message.Get();
                            
                            defaultActivityText = message.Message.Subject.ToString();
                        }
                    }
                    catch (Exception ex){
                        // do nothing
                    }
                }  

				if (!IsTaskForActivities)
					CallerIsDialog = (Request["fromDialog"] != null);

				// Reassigned on every request, so the ViewState copy always matches the current
				// request.
				IsFollowUp = (Request["followUp"] != null);
				if (forUser == "")
					forUser = aUser.Key;

				//don't allow changing anything if this is not our task or our tech rep doesn't allow us to see it
				bool bIsUsersTask=false;
				// The task is editable only when forUser's key exactly matches the FieldValue of
				// one option in this list.
				Valraria.Data.OptionList userList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);
				foreach (Valraria.Data.Option Opt in userList)
					if (Opt.FieldValue.CompareTo(forUser)==0)
					{
						bIsUsersTask =true;
						break;
					}

				ReadOnlyMode = !bIsUsersTask;
			}
            catch (UnauthorizedAccessException ex)
			{
				// "2" is the value handed to the window-closing helper for a failed login.
				JavaScript.CloseWindow(this, "2");
				return false;
			}
			catch(Exception ex)
			{
				// Shows the exception message, sets returnValue to '0' and closes the popup from a
				// startup script.
				string strJavaScript = "alert(\"Exception: " + ex.Message + "\");" + "window.returnValue = '0';window.close();"; 
		        Page.RegisterStartupScript("", SessionVars.ScriptEnclose(strJavaScript));
				return false;
			}

			//ScheduleActivity Dropdownlist on ActionPlanTask related
			if (!IsPostBack)
			{
				// The item values are the unit codes stored in DateOffsetUnit: 0 days, 1 weeks, 2
				// months. PopulateForm selects them by index, so the order must match the codes.
				ScheduleActivityUnitTypeList.Items.Clear();
				ScheduleActivityUnitTypeList.Items.Add(new ListItem("Day(s)","0"));
				ScheduleActivityUnitTypeList.Items.Add(new ListItem("Week(s)","1"));
				ScheduleActivityUnitTypeList.Items.Add(new ListItem("Month(s)","2"));

				// Position "1" (before) makes SaveInput store a negative offset, and a negative
				// stored offset selects index 1 in PopulateForm.
				ScheduleActivityPositionList.Items.Clear();
				ScheduleActivityPositionList.Items.Add(new ListItem("After Plan Start Date","0"));
				ScheduleActivityPositionList.Items.Add(new ListItem("Before Plan Start Date","1"));
			}
			// Restricts the offset box to integers on every request; together with MaxLength 2,
			// values run from 0 to 99.
			MaxData.RestrictInputForInteger(this.ScheduleActivityUnitText, false);
			ScheduleActivityUnitText.MaxLength = 2; //至多99
			
            return true;
        }

		/// <summary>
		/// Setup and population run only when DoGeneralSettingsOnLoad succeeds. The button guard
		/// and the postback time sync run in either case.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) 
		{
			if (DoGeneralSettingsOnLoad())
			{
				SetInterfaceStrings();
				PopulateForm();
				DisplayIcons();
				
				// The Open button is enabled only for users holding the address-book read right.
				OpenButton.Enabled = aUser.Rights.AbEntryRead.Value;
				// The calendar picker is shown only while the date box is enabled, which
				// PopulateForm sets from the task's date modifiability.
				phCalendar.Visible = DateTextBox.Enabled;
			}

			//prevent users from Dbl clicking
			btnOk.Attributes.Add("onclick","return !HasAlreadyClicked();");

			if (IsPostBack)
			{
                // PopulateForm returns early on postback, so the time box's enabled state is
                // re-derived here from the date box's restored state.
                TimeTextBox.Enabled = DateTextBox.Enabled;
			}
		}

		/// <summary>
		/// Picks the window title and the schedule-date label, in this order: action-plan template
		/// (new or edit), scheduled action-plan task (titled with the plan name), new task, and
		/// otherwise edit.
		/// </summary>
		private void SetDialogTitle(Task task)
		{
			string dlgTitle = "";
			string scheduledDateLabel = "";

			// for setting ActionPlanTaskFlag.Value
			if (IsActionPlanTask) 
			{
				if (CurrentDialogMode == "new")
				{
					//GEN_ACTIONPLAN_DIALOGTITLE_ADDPLAN=Add a new On-going schedule for the 'Action Plan'
					dlgTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_DIALOGTITLE_ADDPLAN");
				}
				else
				{
					//GEN_HOTLIST_DIALOGTITLE_MODPLAN=Edit the 'ongoing schedule' of 'Action Plan'
					dlgTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_DIALOGTITLE_MODPLAN");
				}
				//GEN_SCHE_DATE_TIME=Schedule Date && Time
				scheduledDateLabel = m_StrResMgr.GetString(-1, "GEN_SCHE_DATE_TIME");
			}
			else if(task.IsScheduledActionPlanTask) 
			{
				// The plan is looked up by the task's action plan key. When nothing is found, the
				// title stays empty and only the label is set.
				ActionPlanAccess apAccess = addressBookMaster.CreateActionPlanAccess(LoginString);	
				ActionPlanList apList = apAccess.ReadList(task.GetActionPlanKey());
				if(apList.Count > 0)
				{
					//ACT=Action {@{Action Plan Name} 
					dlgTitle = String.Format(m_StrResMgr.GetString(-1,"GEN_HOTLIST_DIALOGTITLE_ACTIONPLAN"),apList[0].Name.Value);
				}
				scheduledDateLabel = m_StrResMgr.GetString(-1,"GEN_APPT_SCHED_DATE_TIME");
			}
			else if(CurrentDialogMode=="new")
			{
				//GEN_HOTLIST_TASK_ALT_PAGE_TITLE=Create a New Hotlist Task
				dlgTitle = m_StrResMgr.GetString(-1,"GEN_HOTLIST_TASK_ALT_PAGE_TITLE");

				scheduledDateLabel = m_StrResMgr.GetString(-1,"GEN_APPT_SCHED_DATE_TIME");
			}
			else
			{
				//GEN_HOTLIST_TASK_PAGE_TITLE=Edit a Hotlist Task
				dlgTitle = m_StrResMgr.GetString(-1,"GEN_HOTLIST_TASK_PAGE_TITLE");
				scheduledDateLabel = m_StrResMgr.GetString(-1,"GEN_APPT_SCHED_DATE_TIME");
			}

			pageTitle.InnerText = dlgTitle;
			// The scheduled-date label is shared by both the action-plan and ordinary date rows.
			Label5.Text = Label7.Text = scheduledDateLabel;
		}

		/// <summary>
		/// Fills the controls from the task on first load only. On postback the controls keep their
		/// posted or view-state values, and SaveInput reads them from there.
		/// </summary>
		private void PopulateForm() 
        {
            if(IsPostBack) return;

            // Must run before the alarm placeholder's visibility is set further down.
            GetAlarmSetting();

            Valraria.Data.Task aTask = GetTask(false); 
			SetDialogTitle(aTask);

			// A null task means GetTask caught an MxException and already alerted; the title has
			// still been set.
			if (aTask == null) return;
			
			// Re-checks editability against the task's actual owner. It is skipped for an empty
			// owner, the generic current-user owner and action-plan templates, and it can only
			// turn ReadOnlyMode on.
			if (!ReadOnlyMode && aTask.Owner.Value != string.Empty && !Valraria.Data.ActionPlan.IsGenericCurrentUser(aTask.Owner.Value) && !IsActionPlanTask)
			{
				bool bIsUsersTask=false;
				Valraria.Data.OptionList userList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);
				foreach (Valraria.Data.Option Opt in userList)
					if (Opt.FieldValue.CompareTo(aTask.Owner.Value)==0)
					{
						bIsUsersTask =true;
						break;
					}

				ReadOnlyMode = !bIsUsersTask;
			}

            // Modify mode shows the stored date, or blank when none is stored; any other mode
            // starts at today.
            if (CurrentDialogMode == "modify")
            {
                if (aTask.DateTime.DateValue.ToString() != string.Empty)
                    DateTextBox.Text = DateTime.Parse(aTask.DateTime.DateValue.ToString()).ToShortDateString();
                else
                    DateTextBox.Text = string.Empty;
            }
            else
            {
                DateTextBox.Text = DateTime.Today.ToShortDateString();
            }

            // A task whose date is not modifiable gets a disabled date box, which also hides the
            // calendar picker in Page_Load.
            DateTextBox.Enabled = aTask.DateTime.Modifiable;


			// Action-plan templates show the offset and schedule-time row, the personal checkbox
			// and the plan flag. Ordinary tasks show the date-time row, the related-to list and
			// the completed checkbox.
			ShowSchedulingTimePlaceholder.Visible = IsActionPlanTask;
			ShowTaskStartTimePlaceholder.Visible = !IsActionPlanTask;

			//check if it is Action Plan Task , only actionplan related set visible
			PersonalTaskCheckbox.Visible = IsActionPlanTask;
			RelatedToRadio.Visible = !IsActionPlanTask;
			CompletedCheck.Visible = !IsActionPlanTask;

			ActionPlanTaskFlag.Value = IsActionPlanTask ? "1" : "0";

			//CreateActionPlan Related
			PersonalTaskCheckbox.TextAlign = TextAlign.Right;
			PersonalTaskCheckbox.Text      = m_StrResMgr.GetString(-1,"MSG_ALARM_PersonalHotlistTask");
			PersonalTaskCheckbox.Checked   = (aTask.PersonalActivity.Value == 1);
			
			// Fills both time combos from midnight in steps of the user's calendar interval until
			// the day rolls over. An interval of 30 gives 48 entries from 12:00 AM to 11:30 PM; 60
			// gives 24. The same ListItem object is added to both lists.
			int nDefaultInterVal = aUser.Calendar.IntervalMinutes.Value;
			DateTime currentDateTime = new DateTime(1900,1,1,0,0,0);

			ListItem timeItem;
			do 
			{
				timeItem = new ListItem(currentDateTime.ToShortTimeString(), currentDateTime.ToShortTimeString());
				TimeTextBox.Items.Add(timeItem);
				ScheduleStartTimeText.Items.Add (timeItem);
				currentDateTime = currentDateTime.AddMinutes(nDefaultInterVal);
			}
			while (currentDateTime.Day<2);

            if (IsActionPlanTask==false)
            {
			    //tweak if time not empty - show time entry
			    if (aTask.DateTime.TimeValue.ToString() != string.Empty)
                    TimeTextBox.Value = DateTime.Parse(aTask.DateTime.TimeValue.ToString()).ToShortTimeString();
                else
                    TimeTextBox.Value = string.Empty;

                // Midnight is shown as no time, matching SaveInput, which stores "00:00:00" for a
                // blank time. The literal only matches where the short time pattern renders
                // midnight as "12:00 AM".
                if (TimeTextBox.Value == "12:00 AM")
                {
                    TimeTextBox.Value = "";
                }
            }
            //CreateActionPlan Related
			else
            {
				// The offset's sign is shown through the position list rather than the number. A
				// stored -3 shows as 3 with "Before Plan Start Date" selected.
				ScheduleActivityUnitText.Text = Math.Abs(aTask.DateOffset.Value).ToString();
				
				if (aTask.ScheduledTime.Value != string.Empty)
				{
					// A scheduled time containing "00:00:00" is shown as blank; any other value is
					// shown as a short time.
					bool bHasValue = aTask.ScheduledTime.Value.Contains("00:00:00");
					ScheduleStartTimeText.Value = (bHasValue) ? "" : DateTime.Parse(aTask.ScheduledTime.Value).ToShortTimeString();
				}

				if (!IsPostBack)
				{
					// The unit code is used directly as the list index, so codes 0 to 2 must match
					// the item order built in DoGeneralSettingsOnLoad.
					ScheduleActivityUnitTypeList.SelectedIndex = aTask.DateOffsetUnit.Value;
					ScheduleActivityPositionList.SelectedIndex = (aTask.DateOffset.Value >= 0) ? 0 : 1;
				}
            }

			// Outside modify mode the time starts blank, overriding anything set above.
			if (CurrentDialogMode != "modify")
				TimeTextBox.Value = "";

			TimeTextBox.Enabled = aTask.DateTime.Modifiable;
				
			//alarm fields
			bool setAlarm = (aTask.Alarm.Value == 1);
			// Fields are enabled and styled from the stored alarm flag. chkSetAlarm_CheckedChanged
			// applies the same two states when the box is toggled.
			SetAlarmPlaceholder.Visible = IsAlarmControlEnabled;
			taskAlarmUnits.Text = aTask.LeadMinutes.Value.ToString();
			chkSetAlarm.Checked = setAlarm;

			taskAlarmUnits.MaxLength = 3; //至多999分
			if (setAlarm)
			{
				taskAlarmUnits.CssClass = "toolbar_entry_white";
				taskAlarmUnitType.CssClass = "toolbar_entry_white";
				taskAlarmUnits.Enabled = true;
				taskAlarmUnitType.Enabled = true;
			}
			else
			{
				taskAlarmUnits.CssClass = "toolbar_entry_white_disabled";
				taskAlarmUnitType.CssClass = "toolbar_entry_white_disabled";
				taskAlarmUnits.Enabled = false;
				taskAlarmUnitType.Enabled = false;
			}

			// Each unit's value is its length in minutes: 1, 60, 1440 and 10080. SaveInput
			// multiplies the typed count by the selected value.
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1,"MNU_HOTLIST_MINUTE"), "1" ));
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1,"MNU_HOTLIST_HOUR"), "60"));
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1,"MNU_HOTLIST_DAY"), "1440"));
			taskAlarmUnitType.Items.Add(new ListItem(m_StrResMgr.GetString(-1,"MNU_HOTLIST_WEEK"), "10080"));

			// The lead-minute text is passed to MaxData.GetUnitType, and when an item with that
			// value exists, it is selected and the minutes are divided by it. For example, 120
			// minutes with unit 60 shows as 2. With no match, the raw minute count remains.
			ListItem unitType = taskAlarmUnitType.Items.FindByValue(MaxData.GetUnitType(taskAlarmUnits.Text));
			if (unitType != null)
			{
				unitType.Selected = true;

				taskAlarmUnits.Text = (aTask.LeadMinutes.Value / Convert.ToInt32(MaxData.GetUnitType(taskAlarmUnits.Text))).ToString(); 
			}

			//activity
			ActivityTextbox.Text = defaultActivityText;
			// Modify mode replaces the default text with the task's stored text.
			if (CurrentDialogMode == "modify")
				ActivityTextbox.Text = aTask.Text.Value.ToString();

			//priority
			Valraria.Data.OptionList theList = optionAccess.ReadList(aTask.Priority);
			// Binds the option list for the task's priority field, using DisplayValue as the text
			// and FieldValue as the value.
			ListBind(PriorityCombo, theList);

			bool found = false;
			// Indexes the combo by the list's count, which is the same count just bound. When no
			// item matches the stored priority, the value is inserted as the first entry so it is
			// still shown.
			for( int i=0; i < theList.Count; i++ )
			{
				if( PriorityCombo.Items[i].Value == aTask.Priority.Value)
				{
					PriorityCombo.Items[i].Selected = true;
					PriorityCombo.SelectedIndex = i;
					found = true;
					break;
				}
			}
			if( found == false )
				PriorityCombo.Items.Insert(0, new ListItem(aTask.Priority.Value, aTask.Priority.Value));            

			//if completed=1, show it checked
			CompletedCheck.Checked = (aTask.Completed.Value != 0);

			//icons from dlgform.js
			currentIcon.Value = aTask.IconType.Value.ToString();

			// An MxOptionListDefinedException from this block is reported with a localized alert,
			// and the rest of the form is still filled.
			try
			{
				theList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optionAccess);
				
				// For a task with no owner, the hidden field's value wins if set. Otherwise an
				// action-plan template gets the generic current-user key and any other task gets
				// the logged-in user, and the chosen key is written back to the task owner.
				if (aTask.Owner.Value.Equals(string.Empty))
				{
					if (AssignedToHiddenField.Value != string.Empty)
					{
						AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, AssignedToHiddenField.Value);
					}
					else
					{
						// "Current User" with the generic key lets the plan assign the task to
						// whoever later runs it.
						if (IsActionPlanTask)
						{
							AssignedToTextBox.Text = "Current User";
							AssignedToHiddenField.Value = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();
						}
						else
						{
							AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, aUser.Key);
							AssignedToHiddenField.Value = aUser.Key;
						}
						aTask.Owner.Value = AssignedToHiddenField.Value;
					}
				}
				else
				{
					AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, aTask.Owner.Value);
					AssignedToHiddenField.Value = aTask.Owner.Value;
                }
			}
			catch(MxOptionListDefinedException) 
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_OPTION_LIST_UNDEFINED" ));
			}
						
			// related to
			RelatedToRadio.Items.Clear();

			// A task with no parent, no parent contact and no action-plan schedule is personal. It
			// gets one disabled item selected at index 0 and no Open button.
			if (MaxData.IsEmpty(aTask.ParentKey.Value) && MaxData.IsEmpty(aTask.ParentContactKey.Value) && !aTask.IsScheduledActionPlanTask)
			{
				RelatedToRadio.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_PERSONAL_TASK"), ""));
				RelatedToRadio.Enabled = false;
				RelatedToRadio.SelectedIndex = 0;
				OpenButton.Visible = false;
			}
			else 
			{
				OpenButton.Visible = false; // closes a loophole with modify ab entry from hotlist
				
				string strParentName = string.Empty;
				
				// The caption comes from GetParentName. When that returns an empty string, the
				// HTML-encoded Parent text is used instead.
				if (aTask.ParentKey.Value != "" || aTask.Parent.Value!="")//check if it is abentryname or newtask name
				{
					strParentName = GetParentName(aTask.ParentKey.Value, aTask.ParentContactKey.Value);
					if (strParentName == "")
					{
						//clear parentname (name of company when ACTION -> abentry when done)
						strParentName = Server.HtmlEncode(aTask.Parent.Value);
					}
				}

				if (strParentName != null) 
					RelatedToRadio.Items.Add(new ListItem(strParentName, ""));

				RelatedToRadio.SelectedIndex = 0;

				// The personal-task choice is offered when the parent is not a case, opportunity
				// or group entry, or for a new task not opened from a dialog. Address-book parents
				// in a new task opened from a dialog do not get it.
				if (!IsTaskForActivities)
				{
					//if it was created from Activities tab
					if ( (IsValidPartnerToSwitchToPersonal(aTask.ParentKey.Value))
						|| (CurrentDialogMode == "new" && !CallerIsDialog))//Hotlist jump is ok.
					{
						if (!(IsPartnerAbEntry(aTask.ParentKey.Value) && CurrentDialogMode=="new" && CallerIsDialog))
						{	
							RelatedToRadio.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_HOTLIST_PERSONAL_TASK"), TaskType_PersonalTask));
 
							// For a new task opened outside a dialog with no parent key, the
							// personal choice is preselected as the last item.
							if (CurrentDialogMode == "new" && !CallerIsDialog && MaxData.IsEmpty(aTask.ParentKey.Value))
							{
								RelatedToRadio.SelectedIndex = RelatedToRadio.Items.Count-1;
							}
						}
					}
				}

				//don't includes open when called from dialogs
				if (CallerIsDialog)
					OpenButton.Visible = false;

				// Makes the popup 50 pixels taller to fit the related-to section; any script error
				// is ignored.
				if (!IsPostBack)
					RegisterStartupScript("addHeight", SessionVars.ScriptEnclose("try { window.resizeTo(window.outerWidth, window.outerHeight+50); } catch(e) { }"));
			}
			// The parent key is URL-encoded into the openABEntryWindow call. GetParentName may
			// have made the button visible again for company, individual and contact parents.
			if (OpenButton.Visible) 
				OpenButton.Attributes.Add("onclick", "openABEntryWindow('" + Server.UrlEncode(aTask.ParentKey.Value) + "')");
			
			{

                bool allAllowed = false;

                // In modify mode, editing needs both a modifiable task and ReadOnlyMode off, and
                // the OK button follows that result.
                if (CurrentDialogMode == "modify") 
				{
					allAllowed = aTask.IsModifiable && !ReadOnlyMode;
					
					btnOk.Enabled = allAllowed;   //shows its property
					if (!allAllowed) 
					{
						// Only direct children of Form1 whose runtime type name is exactly one of
						// these four are disabled. Controls nested in placeholders, or of other
						// types such as the time combos, keep their current state.
						foreach (System.Web.UI.Control eachControl in this.Page.FindControl("Form1").Controls)
						{					
							if (eachControl.GetType().Name == "TextBox")
								((System.Web.UI.WebControls.TextBox)eachControl).Enabled = false;
						
							if (eachControl.GetType().Name == "DropDownList")
								((System.Web.UI.WebControls.DropDownList)eachControl).Enabled = false;

							if (eachControl.GetType().Name == "RadioButtonList")
								((System.Web.UI.WebControls.RadioButtonList)eachControl).Enabled = false;

							if (eachControl.GetType().Name == "CheckBox")
								((System.Web.UI.WebControls.CheckBox)eachControl).Enabled = false;
						}
					}					

					//they can't modify ownership 
					AssignedToTextBox.ReadOnly = true;
					// The owner box stays read-only in modify mode, and a new owner can be picked
					// only through AssignTo while editing is allowed.
					AssignTo.Enabled = allAllowed;
				}
			}
        }

		/// <summary>
		/// True for every object type except case, opportunity and group entry.
		/// </summary>
		private bool IsValidPartnerToSwitchToPersonal(string sParentKey)
		{
			//CSCase/Opportunity/GroupEntry not valid
			return (ObjectType.GetObjectType(sParentKey) != (int)MxObjType.CSCase &&
				ObjectType.GetObjectType(sParentKey) != (int)MxObjType.Opportunity &&
				ObjectType.GetObjectType(sParentKey) != (int)MxObjType.GroupEntry);
		}

		/// <summary>
		/// True for the four address-book object types: entry, company, contact and individual.
		/// </summary>
		private bool IsPartnerAbEntry(string sParentKey)
		{
			return (ObjectType.GetObjectType(sParentKey) == (int)MxObjType.AbEntry ||
				ObjectType.GetObjectType(sParentKey) == (int)MxObjType.Company ||
				ObjectType.GetObjectType(sParentKey) == (int)MxObjType.Contact ||
				ObjectType.GetObjectType(sParentKey) == (int)MxObjType.Individual);
		}

		/// <summary>
		/// Sets the flag to true on every call; both PopulateForm and SaveInput call it before
		/// reading the flag.
		/// </summary>
		private void GetAlarmSetting()
		{
			IsAlarmControlEnabled = true;
		}

		// Ensures that the parent name is never blank when opening task
		private string GetParentName(string parentKey)
		{
			// Passes a null contact key and is used by the AbEntry case to resolve the entry again
			// through its own key.
			return GetParentName(parentKey, null);
		}

		/// <summary>
		/// Builds the related-to caption as HTML, since the radio list renders item text as markup.
		/// The case and opportunity captions contain br and font tags around HtmlEncoded data, and
		/// several branches set OpenButton.Visible.
		/// </summary>
		private string GetParentName(string parentKey, string parentContactKey)
		{
			string strReturn;
			// Holds the section label used in the "not found" message. Each case overwrites it
			// before its lookups, so the catch names the kind of parent that failed.
			string theParentName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_PARENT");
			
			try
			{
				// see if the parent is the ab entry
				string theContactName = "";
				string theCompanyName = "";			

				int nObjectType = ObjectType.GetObjectType(parentKey);
				switch (nObjectType)
				{
					// An address-book entry that cannot be read returns the private-entry text.
					// Otherwise the name is rebuilt by calling the one-argument overload with the
					// entry's own key.
					case (int)MxObjType.AbEntry:
					{
						theParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
						string strName = string.Empty;
						Valraria.Data.AbEntry abEntry = MaxData.getEntryByKey(abAccess, parentKey);
						if (abEntry == null)
						{
							// Cannot find abEntry; might be private entry
							strName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_PRIVATE_ENTRY");
							return strName;
						}

						strReturn = GetParentName(abEntry.Key);
						return strReturn;
					}
										
					// Companies and individuals show "last, first - company", cut to 40
					// characters, prefixed with the task-with text and HTML-encoded. The Open
					// button is shown when a name was found.
					case (int)MxObjType.Company:
					case (int)MxObjType.Individual:
					{
						//get name
						theParentName   = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");						
						theContactName  = MaxData.getEntryNameLastFirstDashCompany(addressBookMaster, LoginString, MaxData.getEntryByKey(abAccess, parentKey)); 
						
						if (theContactName != null)
						{
							OpenButton.Visible = true;

							if( theContactName.Length > CHECKBOX_TEXT_LEN)
									theContactName = theContactName.Substring(0,CHECKBOX_TEXT_LEN)+"...";

							theContactName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_TASK_WITH")+theContactName;
						}
						//returns name
						theContactName  = Server.HtmlEncode(theContactName);
						strReturn       = theContactName;
						break;
					}
					
					// Starts from the unidentified-contact text. A found contact becomes "name -
					// company", cut to 40 characters before the prefix is added.
					case (int)MxObjType.Contact: 
					{
						theParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
						theContactName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_UNIDENTIFIED_CONTACT");
						Valraria.Data.Contact theContact = (Valraria.Data.Contact) MaxData.getEntryByKey(abAccess, parentKey);
						if (theContact != null)
						{
							string theName = MaxData.getEntryName(theContact); 
							string theCompany = MaxData.findParentNameOfContact(abAccess, theContact);
							theContactName = string.Format("{0} - {1}", theName, theCompany)  ;
							if( theContactName.Length > CHECKBOX_TEXT_LEN)
								theContactName = theContactName.Substring(0,CHECKBOX_TEXT_LEN)+"...";

							OpenButton.Visible = true;
						}
						theContactName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_TASK_WITH") +  Server.HtmlEncode(theContactName);
						break;
					}
					// Case captions take up to four lines: who the task is with, the case's parent
					// entry, the subject and the deadline.
					case (int)MxObjType.CSCase:
					{
						theParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_CS_CASE");
						string theCsName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_NONE_INDICATED");
						Valraria.Data.CSCase theCS = MaxData.getCSCaseByKey(csCaseAccess, parentKey);
						string CSName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, theCS.ParentKey));
						// The "with" name uses the case's own contact. If that throws, it tries
						// parentContactKey, then falls back to the case's parent entry name; a
						// case with no contact uses that parent name directly.
						if (theCS.ContactKey.Value != string.Empty)
						{
							try
							{
								string ContactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, theCS.ContactKey.Value));
								theCompanyName = MaxData.findParentNameOfContact(abAccess, (Valraria.Data.Contact)MaxData.getEntryByKey(abAccess, theCS.ContactKey.Value));
								theCsName = ContactName  + " - " + theCompanyName;
							}
							catch
							{
								try
								{
									string ContactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, parentContactKey));
									theCompanyName = MaxData.findParentNameOfContact(abAccess, (Valraria.Data.Contact)MaxData.getEntryByKey(abAccess, parentContactKey));
									theCsName = ContactName  + " - " + theCompanyName;
								}
								catch
								{
									theCsName = CSName;
								}
							}
						}
						else
						{
							theCsName = CSName;
						}
						// The three lines are cut at different lengths: 40 for the with-name, 50
						// for the parent name and 54 for the subject, each followed by "...".
						if( theCsName.Length > CHECKBOX_TEXT_LEN)
							theCsName = theCsName.Substring(0,CHECKBOX_TEXT_LEN)+"...";
						if( CSName.Length > 50)
							CSName =CSName.Substring(0,50)+"...";

						string Subject = theCS.Subject.Value;
						if( Subject.Length > 54)
							Subject =Subject.Substring(0,54)+"...";

						theContactName = m_StrResMgr.GetString(-1,"GEN_HOTLIST_TASK_WITH") +  Server.HtmlEncode(theCsName) + "<br>";
						theContactName += m_StrResMgr.GetString(-1,"GEN_HOTLIST_CARE_FOR") +  "<font color=#004b8c>" + Server.HtmlEncode(CSName) + "</font>" + "<br>";
						theContactName += m_StrResMgr.GetString(-1,"GEN_HOTLIST_SUBJECT") +  "<font color=#004b8c>" + Server.HtmlEncode(Subject) + "</font>" +"<br> ";
						theContactName += m_StrResMgr.GetString(-1,"GEN_HOTLIST_FOLLOWUP_DEADLINE") +  "<font color=#004b8c>" + MaxData.ParseMxDateToLongDate(theCS.DeadlineDate) + "</font> ";

						break;
					}
					// The opportunity caption follows the case pattern with the same contact
					// fallbacks. The parent name is cut at 43 characters, the objective at 50, and
					// the objective line is added only when the objective is not empty.
					case (int)MxObjType.Opportunity:
					{
						theParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_OPPT");
						string theOppsName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_NONE_INDICATED");
						Valraria.Data.Opportunity theOpps = MaxData.getOppEntryByKey(oppAccess, parentKey);
						string OppsName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, theOpps.ParentKey));
						theOppsName = OppsName;
						if (theOpps.ContactKey.Value != string.Empty)
						{
							try
							{
								string ContactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, theOpps.ContactKey.Value));
								theCompanyName = MaxData.findParentNameOfContact(abAccess, (Valraria.Data.Contact)MaxData.getEntryByKey(abAccess, theOpps.ContactKey.Value));
								theOppsName = ContactName  + " - " + theCompanyName;
							}
							catch
							{
								try
								{
									string ContactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, parentContactKey));
									theCompanyName = MaxData.findParentNameOfContact(abAccess, (Valraria.Data.Contact)MaxData.getEntryByKey(abAccess, parentContactKey));
									theOppsName = ContactName  + " - " + theCompanyName;
								}
								catch
								{
									theOppsName = OppsName;
								}
							}
						}
						if( theOppsName.Length > CHECKBOX_TEXT_LEN)
                            theOppsName = theOppsName.Substring(0, CHECKBOX_TEXT_LEN) + "...";
						if( OppsName.Length > 43)
                            OppsName = OppsName.Substring(0, 43) + "...";

						string oppsObjective = theOpps.Objective.Value;
						if( oppsObjective.Length > 50)
                            oppsObjective = oppsObjective.Substring(0, 50) + "...";
						theContactName =m_StrResMgr.GetString(-1,"GEN_HOTLIST_TASK_WITH")+  Server.HtmlEncode(theOppsName) + "<br>";
						theContactName +=m_StrResMgr.GetString(-1,"GEN_HOTLIST_OPPT_FOR")+ "<font color=#004b8c>" + Server.HtmlEncode(OppsName) + "</font>" + "<br>";
						if(oppsObjective !="")
						{
							theContactName += m_StrResMgr.GetString(-1,"GEN_HOTLIST_OBJECTIVE")+ "<font color=#004b8c>" + Server.HtmlEncode(oppsObjective)+ "</font>";
						}
						break;
					}

					// The caption is the parent entry name of the opportunity held in session
					// under the strategy key; it stays empty when none is stored.
					case (int)MxObjType.Activity:
					case (int)MxObjType.StrategyStep:
						{
							theParentName = m_StrResMgr.GetString(-1, "GEN_HOTLIST_TASK_ACT");
							Valraria.Data.Opportunity theOpps = (Valraria.Data.Opportunity) Session["___strat__CurrentOpportunity"];
	
							if (theOpps != null)
							{
								theContactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, theOpps.ParentKey));
								theContactName = Server.HtmlEncode(theContactName);
							}

							break;
						}
					// Any other object type returns an empty string, which makes PopulateForm fall
					// back to the task's Parent text.
					default:
					{
						break;
					}
				}
				strReturn = theContactName;
			}
			catch
			{
				// Any exception in the lookups returns the formatted not-found text naming the
				// current section label.
				strReturn = string.Format(m_StrResMgr.GetString(-1, "GEN_HOTLIST_NOT_FOUND"), theParentName);
			}

			return strReturn;
		}


        /// <summary>
        /// Assigns the hotlist task to the selected user in the combobox.
        /// </summary>
        protected void AssignUser(Object sender, EventArgs e) 
        {           
            // Acts only when a key is waiting in Session["NewTaskUser"]. The key moves into the
            // hidden field, its display name is shown, and the session entry is removed so it is
            // used once.
            if( Session["NewTaskUser"] != null )
            {       
				//get the new owner--server was making a hole...
				AssignedToHiddenField.Value = Session["NewTaskUser"] as string;
                AssignedToTextBox.Text = MaxData.GetUserDisplayNameByKey(this,userAccess,AssignedToHiddenField.Value);
                Session.Remove( "NewTaskUser" );

				//just incase update the original id
				GetTask(false);

				//we'll check if the person to be assigned is a different user to create a javascript confirm dialog for them
				if (forUser != AssignedToHiddenField.Value && !IsActionPlanTask)
				{
					//let's get the full name
					Valraria.Data.User aUser = MaxData.GetUserByKey(userAccess, AssignedToHiddenField.Value);

					//write confirmation message
					string sMsg = string.Format(m_StrResMgr.GetString(-1, "MSG_HOTLIST_NEWUSER_WARNING"), aUser.DisplayName);
					// When the new owner differs from forUser on an ordinary task, OK asks for
					// confirmation with the localized warning naming that user; otherwise OK
					// returns true.
					btnOk.Attributes.Add("onclick", string.Format("return confirm(\"{0}\");", sMsg));
				}
				else
					btnOk.Attributes.Add("onclick", "return true;");
			}
        }

		//add task route
        private Valraria.Data.Task GetTask(bool bOnSave)
        {
            // Returns the task the dialog works on, read from storage, from session or built new
            // depending on mode and key type. It also sets IsActionPlanTask, and returns null
            // after alerting on an MxException.
            try
            {
				//Hotlist new task from ParentContactEntry Dialog tab -no Personal Option
				//so,it doesnt get task from db retrive,ordering only create new one
				if (bOnSave && RelatedToRadio.SelectedValue == TaskType_PersonalTask && CurrentDialogMode != "modify")
				{
					// Saving a new task marked personal starts from a blank task, so nothing from
					// the parent key is carried over.
					Valraria.Data.Task newPersonalTask = new Valraria.Data.Task();
					newPersonalTask.SetFieldLabels();
					return newPersonalTask;
				}

				// This local shadows the field. It is copied into the field at the end only when
				// the field is still empty, so an email subject set earlier takes precedence.
				Valraria.Data.Task aTask=null;
                string defaultActivityText = "";
                
				// Editing an existing, non-follow-up task reads it by key type. Plain tasks come
				// from the task table; action-plan template tasks come from the session's working
				// list first, then from the plan template.
				if (CurrentKey != "" && CurrentDialogMode == "modify" && !IsFollowUp)
                {
					Valraria.Data.TaskList list = new Valraria.Data.TaskList();

					int theObjectType = ObjectType.GetObjectType(CurrentKey);

					if (theObjectType == (int)MxObjType.Task) 
					{
						list = taskAccess.ReadList(Search.KEY(CurrentKey));
					} 
					else if(theObjectType == (int)MxObjType.ActionPlanTask) 
					{
						//check if it is in temp task list,bcs ap template has already created
						Valraria.Data.TaskList actionPlanTasks = null;
						bool bFound = false;
						// The session list holds template tasks already edited or added in this
						// plan session, so edits not yet saved to the plan are shown rather than
						// the stored template.
						if (Session["!_CurrentActionPlanTasks"] != null)
							actionPlanTasks = (Valraria.Data.TaskList)Session["!_CurrentActionPlanTasks"];

						if (actionPlanTasks != null)
						{
							foreach(Valraria.Data.Task task in actionPlanTasks)
							{
								if (CurrentKey.CompareTo(task.Key) == 0)
								{
									list.Add(task);
									bFound = true;
									break;								
								}
							}
						}

						if (!bFound)
							list = apAccess.ReadTemplateTaskList(CurrentKey);
					}
                
                    // The first task in the list becomes the dialog's task.
                    aTask = list.Item(0);
                }
                else if (IsFollowUp)
                {
					// Follow-ups come from the strategy session; when none is found, a localized
					// exception is thrown.
					aTask = StrategySession.GetFollowUpByKey(this, CurrentKey);
					if (aTask == null)
						throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_UNABLE_FIND_FOLLOWUP")); // 'Followup not found'
				}
				else
				{
					// With no key but a master key, an appointment with exactly one address-book
					// entry yields a task for that entry. With more than one entry, a bare task is
					// returned at once, skipping the labels, owner, alarm defaults and the
					// IsActionPlanTask update below.
					if (CurrentKey == "" && !MasterKey.Equals(string.Empty))
					{
						Valraria.Data.MxKey key = new MxKey(MasterKey);

						if (key.IsForObject("Appointment"))
						{
							var access = addressBookMaster.CreateAppointmentAccess(LoginString);
							var list   = access.ReadListSpecial(MasterKey, "", "", "", "", false, 0);
						
							if (list.Count > 0)
							{
                                //appointment with participants sometimes crash
								if (list[0].AbEntryKeys.Count > 1)
								{
									return (aTask = new Valraria.Data.Task());
								}
								else if (list[0].AbEntryKeys.Count > 0) 
								{
									aTask = new Valraria.Data.Task(list[0].AbEntryKeys[0].ToString(), "");
									aTask.SetFieldLabels();
								}
							}
						} 
					}
					if ( CurrentKey != "" )
					{
						int nObjectType = ObjectType.GetObjectType(CurrentKey);
						// Strategy steps and activities build a task for the parent entry of the
						// opportunity held in session under the strategy key.
						if ( nObjectType == (int)MxObjType.StrategyStep || nObjectType == (int)MxObjType.Activity)
						{
							Valraria.Data.Opportunity theOpp = (Valraria.Data.Opportunity)Session["___strat__CurrentOpportunity"];					
							aTask = new Valraria.Data.Task(theOpp.ParentKey);
							
							//default hotlist text added
							if (!IsTaskForActivities)
								defaultActivityText = "To-do";

							aTask.SetFieldLabels();
						}
						else if ( nObjectType == (int)MxObjType.ActionPlan )
						{
							// A new template task on an action plan is owned by the generic
							// current user. Its scheduled time comes from
							// MaxData.Date2StringNextHour, using the user's calendar interval and
							// time-zone offset.
							aTask = new Valraria.Data.Task(CurrentKey);
							
							//default from apTemplate but to change lateron
							aTask.Owner.Value = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();

							double difference =  TimeZoneHelper.GetTimeZoneOffset(this.userAccess, aUser.Key, this);

							aTask.ScheduledTime.Value = MaxData.Date2StringNextHour(aUser.Calendar.IntervalMinutes.Value, difference);
						}
						else 
						{
							// Opportunities and cases with a contact build a task carrying that
							// contact key; every other type, or one without a contact, builds a
							// task with an empty contact key.
							bool found = false;

							// Search for contact if opportunity is selected, otherwise set the contact key to "" 
							if ( nObjectType ==(int)MxObjType.Opportunity)
							{
								Valraria.Data.OpportunityList list = oppAccess.ReadList(Search.KEY(CurrentKey));
								if (list.Count > 0)
									if (list[0].ContactKey.Value.Length > 0)
									{
										aTask = new Valraria.Data.Task(CurrentKey, list[0].ContactKey.Value);
										found = true;
									}
							}
							else if ( nObjectType == (int)MxObjType.CSCase )
							{
								Valraria.Data.CSCaseList caseList = csCaseAccess.ReadList(Search.KEY(CurrentKey));
								if (caseList.Count > 0)
									if (caseList[0].ContactKey.Value.Length > 0)
									{
										aTask = new Valraria.Data.Task(CurrentKey, caseList[0].ContactKey.Value);
										found = true;
									}
							}
							if( found == false ) 
								aTask = new Valraria.Data.Task(CurrentKey, "");

							//default hotlist text added
							if (!IsTaskForActivities && CallSource!="HOTLIST")
								defaultActivityText = "To-do";
							// Phone-timer calls clear the default text even after the line above
							// set it.
							if (CallSource.Equals("PHONETIMER"))
								defaultActivityText = "";

							aTask.SetFieldLabels();
						}
					}
					else if (aTask == null)
					{
						// With neither key nor a matching appointment, a blank task is built.
						aTask = new Valraria.Data.Task();
						aTask.SetFieldLabels();
					}

					///////default for new appt
					//default owner to current user
					if (string.IsNullOrEmpty(aTask.Owner.Value))
						aTask.Owner.Value = forUser;

					//------------------------for alarm control------------------
					int nLeadUnits = aUser.Calendar.DefaultAlarmLeadUnits.Value;
					// Converts the user's default alarm lead into minutes. Units 1, 2 and 3 mean
					// hours, days and weeks; any other code counts minutes. For example, value 2
					// with unit 1 gives 120 minutes.
					int nMinutes = 1;
					if( nLeadUnits == 1 ) 
						nMinutes = 60;

					if( nLeadUnits == 2 )
						nMinutes = 1440;

					if( nLeadUnits == 3 )
						nMinutes = 10080;
	
					// New tasks get the default lead but start with the alarm off.
					aTask.LeadMinutes.Value = aUser.Calendar.DefaultAlarmLeadValue.Value * nMinutes;
					aTask.Alarm.Value       = 0;
				}

				// Decided from the returned task's key, so template tasks read from the plan or
				// session set it, and blank tasks do not.
				IsActionPlanTask = (ObjectType.GetObjectType(aTask.Key) == (int)MxObjType.ActionPlanTask);

				if (defaultActivityText != string.Empty && this.defaultActivityText == string.Empty)
					this.defaultActivityText = defaultActivityText;

				return aTask;
            } 
            catch (MxException mxe)
            {
                // Shows the MxException's message and detail, and returns null; callers treat null
                // as nothing to show or save.
                SessionVars.Alert(this, "GetTask() failed. " + mxe.ErrorMessage + mxe.ErrorDetail);
                return null;
            }
        }

        private bool SaveInput() 
        {
            // Rebuilds the task for this postback, since nothing from the first load is kept apart
            // from control values.
            Valraria.Data.Task aTask = GetTask(true);

			if (aTask == null)
				return false;

            // An unmodifiable task throws only in modify mode; for a new task this check is
            // passed.
            if (!aTask.IsModifiable)
                if (CurrentDialogMode == "modify")
					throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_UNABLE_MODIFY_TASK")); // 'Ownership has changed, you are unable to modify Hotlist task.'

			if (IsActionPlanTask == false)
			{
				try
				{
					// The date is written only while its box is enabled. A parse failure focuses
					// the box, alerts and rethrows, so btnOk_Click's catch also reports it.
					if (DateTextBox.Enabled) 
						aTask.DateTime.DateValue = MaxData.ParseStringToMxDate(DateTextBox.Text);
				}
				catch (Exception e)
				{
					JavaScript.SetFocusOn(this, DateTextBox.ClientID);
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_DATE"));
					throw(e);
				}

				try
				{
					if (TimeTextBox.Enabled && aTask.DateTime.Modifiable)
                    {
						// The time is stored as "HH:mm:00", and a blank box stores midnight, which
						// PopulateForm shows as blank again.
						if(TimeTextBox.Value.Length > 0)
							aTask.DateTime.TimeValue = DateTime.Parse(TimeTextBox.Value).ToString("HH:mm:00");
						else
							aTask.DateTime.TimeValue = "00:00:00";
                    }
				}
				catch (Exception e)
				{
					JavaScript.SetFocusOn(this, TimeTextBox.ClientID);
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_TIME"));
					throw(e);
				}
            }
			//CreateActionPlan Related
			else
			{
				try
				{
					
					//ParentTaskKey is Zero
					int unitValue = int.Parse(ScheduleActivityUnitText.Text);
					if (ScheduleActivityPositionList.SelectedValue == "1")
						unitValue = unitValue * -1;

					aTask.DateOffset.Value = unitValue;
				}
				catch(Exception e)
				{
					JavaScript.SetFocusOn(this, ScheduleActivityUnitText.ClientID);
					SessionVars.Alert(this, "Invalid Date unit.");
					throw (e);
				}
			
				// The unit list's value, 0 to 2, is stored as the offset unit.
				aTask.DateOffsetUnit.Value = int.Parse(ScheduleActivityUnitTypeList.SelectedValue);

				try
				{
					// The time is parsed on a fixed date so only its time of day matters; a blank
					// box parses as midnight.
					DateTime dt = DateTime.Parse(new DateTime(2000,1,1).ToShortDateString() + " " + ScheduleStartTimeText.Value);
					aTask.ScheduledTime.Value = MaxData.ParseDateTimeToMxDateTime(dt, false);
				}
				catch (Exception e)
				{
					JavaScript.SetFocusOn(this, ScheduleStartTimeText.ClientID);
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_TIME"));
					throw(e);
				}

				aTask.PersonalActivity.Value = PersonalTaskCheckbox.Checked ? 1 : 0;
			}

			GetAlarmSetting();

			// The typed count is validated only when the alarm is checked, with focus, an alert
			// and an exception on failure. An unchecked alarm keeps the task's previous lead
			// minutes.
			if (IsAlarmControlEnabled || IsActionPlanTask)
			{
				if (this.chkSetAlarm.Checked)
				{
					try
					{
						Convert.ToInt32(this.taskAlarmUnits.Text);
					}
					catch
					{
						JavaScript.SetFocusOn(this, taskAlarmUnits.ClientID);
						SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_ALARM"));
						throw new Exception(m_StrResMgr.GetString(-1, "MSG_HOTLIST_INVALID_ALARM"));
					}
				}

				aTask.Alarm.Value = chkSetAlarm.Checked ? 1 : 0;

				if( chkSetAlarm.Checked )
				{
					// Lead minutes are the count times the unit's minutes; for example, 2 with the
					// hour unit stores 120.
					int nMinutes = Convert.ToInt32(this.taskAlarmUnits.Text) * Convert.ToInt32(taskAlarmUnitType.SelectedValue);
					aTask.LeadMinutes.Value = nMinutes;
				}
			}
			else
			{
				//default to 0
				aTask.LeadMinutes.Value = 0; 
			}

			//Description
			string activityText = this.ActivityTextbox.Text;
			// Text outside the task field's character limits fails with a message naming both
			// limits.
			if (activityText.Length > aTask.Text.MaximumCharacters || (activityText.Length) < aTask.Text.MinimumCharacters) 
			{
				JavaScript.SetFocusOn(this, ActivityTextbox.ClientID);
				throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_INVALID_ACT_TEXT"), aTask.Text.MinimumCharacters, aTask.Text.MaximumCharacters));  // GEN_INVALID_DESCRIPTION_TEXT=Please enter a valid hotlist description note (from {0} to {1} characters)
			}
			// The description, priority, completed flag, icon and owner are copied straight from
			// the controls. The owner comes from the hidden field that PopulateForm and AssignUser
			// keep up to date.
			aTask.Text.Value = activityText;

			//priority level
			if (PriorityCombo.SelectedItem != null)
				aTask.Priority.Value = PriorityCombo.SelectedValue;

			//Completed
			aTask.Completed.Value = this.CompletedCheck.Checked ? 1 : 0;

			//icon 
			if( currentIcon.Value != null)
				aTask.IconType.Value = int.Parse(currentIcon.Value);

			//Get Userkey
			aTask.Owner.Value = AssignedToHiddenField.Value;

			//not applicable for actionplan template
			if(!CCheck(aTask))
				return false;

			// Modify mode stores the change. Follow-ups return without any update here, personal
			// tasks lose their parent contact, and templates are written back into the session
			// list instead of the database.
			if( CurrentDialogMode == "modify")
			{
                //FOLLOW UP Task
                if (IsFollowUp)
                    return true;

				//check if task is type personal
				if(RelatedToRadio.SelectedValue == TaskType_PersonalTask)
					aTask.ParentContactKey.Value = "";

				// Template edits replace the entry with the same key in the session list, or start
				// a new list holding just this task. A key missing from an existing list leaves
				// that list unchanged.
				if (ObjectType.GetObjectType(aTask.Key) == (int)MxObjType.ActionPlanTask && IsActionPlanTask) 	// 'ActionPlanTask'
				{
					//modify temp AP
					Valraria.Data.TaskList actionPlanTasks;

					if (Session["!_CurrentActionPlanTasks"] == null)
					{
						actionPlanTasks = new Valraria.Data.TaskList();
						actionPlanTasks.Add(aTask);
					}
					else
					{
						actionPlanTasks = (Valraria.Data.TaskList)Session["!_CurrentActionPlanTasks"];

						int i=0;
						foreach(Valraria.Data.Task task in actionPlanTasks)
						{
							if (task.Key == aTask.Key)
							{
								actionPlanTasks[i] = aTask;
								break;
							}
							i++;
						}
					}

					Session["!_CurrentActionPlanTasks"] = actionPlanTasks;
				}
				else
				{
					taskAccess.Update(aTask);
				}

				// The saved key is left in session under LastUpdatedAppointmentKey.
				Session["LastUpdatedAppointmentKey"] = aTask.Key;
			}
			else
			{
				// New follow-ups on strategy steps or activities are appended to the parent step's
				// FollowUpTasks rather than inserted; nothing is added when no step is found.
				if (ObjectType.GetObjectType(CurrentKey) == (int)MxObjType.StrategyStep)	// 'Opportunity'
				{
					//The creation of hotlist for Opportunity will be done in the Opportunity.aspx.cs
					Valraria.Data.OpportunityStep oppStep = StrategySession.GetParentStepByActivityKey(this, CurrentKey);
					if (oppStep != null)
						oppStep.FollowUpTasks.Add(aTask);
				}
                else if (ObjectType.GetObjectType(CurrentKey) == (int)MxObjType.Activity)	// 'Opportunity'
				{
					//The creation of hotlist for Opportunity will be done in the Opportunity.aspx.cs
					Valraria.Data.OpportunityStep oppStep = StrategySession.GetParentStepByFollowUpKey(this, CurrentKey);
					if (oppStep != null)
						oppStep.FollowUpTasks.Add(aTask);
				}

				else if (ObjectType.GetObjectType(aTask.Key) == (int)MxObjType.ActionPlanTask)
				{
					// New template tasks are appended to the session's working list, which is
					// created on first use.
					Valraria.Data.TaskList actionPlanTasks;

					if (Session["!_CurrentActionPlanTasks"] == null)
					{
						actionPlanTasks = new Valraria.Data.TaskList();
					}
					else
					{
						actionPlanTasks = (Valraria.Data.TaskList)Session["!_CurrentActionPlanTasks"];
					}

					actionPlanTasks.Add(aTask);

					Session["!_CurrentActionPlanTasks"] = actionPlanTasks;
					Session["newlyAddedEntryKey"] = aTask.Key;
				}
				else
				{
					// Ordinary new tasks are inserted, and their key is left in session for the
					// caller.
					taskAccess.Insert(aTask);
					Session["newlyAddedEntryKey"] = aTask.Key;
				}
			}
			return true;
        }
        
        /// <summary>
        /// Returns false after registering a confirmation script when the task's time clashes with
        /// the user's existing tasks or appointments, which stops the save for this postback. Users
        /// who ignore conflicts, and template tasks, pass straight through.
        /// </summary>
        private bool CCheck(Valraria.Data.Task currentTask) 
        {
			//if user doesn't want to check conflict always
			if (aUser.Calendar.IgnoreConflictChecking.Value == 1 || IsActionPlanTask)
				return true;

            // The hidden CCRequired field lets the page skip the check on a resubmission.
            if (IsConflictCheckRequired()) 
            {
                ArrayList conflictList = null;
                ConflictCheck conflictCheck = new ConflictCheck();
                // The check covers only the logged-in user, passed as a one-item list.
                using (ListBox list = new ListBox()) 
                {
                    list.Items.Add (new ListItem(aUser.DisplayName, aUser.Key));
                    conflictCheck.PrepareCheckForTasks(this, userAccess, appAccess, taskAccess, currentTask, list.Items);
                }

                // The task's stored date and time are converted to a DateTime for the comparison.
                DateTime theTime = DateTime.Parse(MaxData.ParseMxDateToDateTime(currentTask.DateTime));
				if ( conflictCheck.IsThereAConflict(theTime, out conflictList) )
				{
					string confirmStr = "";
					// Builds one confirm per conflict, shown only while canAskAboutConflict()
					// returns true, and a declined confirm calls cancelUpdate(). Line breaks are
					// removed from the text, and backslashes and quotes are escaped so it fits
					// inside the JavaScript string.
					for (int i=0; i<conflictList.Count; i++) 
					{
						ConflictRecord  theRecord = (ConflictRecord) conflictList[i];
					
						confirmStr  +=  " if ( (s=canAskAboutConflict()) == true ) {\n";
						string sObjectType = (theRecord.ObjectType.ToUpper().Equals("TASK")) ? "another Hotlist task" : "an appointment";
						string sActivityText = theRecord.ActivityText.Replace("\r\n","").Replace("\\", "\\\\").Replace("\"", "\\\"");
						confirmStr  +=  string.Format("res = confirm(\"This task conflicts with {0} on {1} [{2}]. \\r\\nWould you like to create this task anyway?\");",  sObjectType ,theRecord.DateString.Replace("\r\n","") , sActivityText); 
						confirmStr  +=  " if ( res ) { /* do nothing */ } else { cancelUpdate(); }\n";
						confirmStr  += "} \n";
					}
					string outputStr = "{ \n" +   " " + confirmStr + "\n}\n";
					// ccheck_Action() runs after all the prompts.
					outputStr += "ccheck_Action(); \n\n";
						
					this.Page.RegisterStartupScript("ccheck", SessionVars.ScriptEnclose(outputStr)); 
					return false;
						
				}
            }
            return true;
        }

        private bool IsConflictCheckRequired() 
        {
			// Any value other than exactly "No", including an empty value, requires the check.
			return (CCRequired.Value != "No");
        }

        protected void btnOk_Click(Object sender, EventArgs e)
        {
			try
			{
				// A successful save writes a closing script with returnValue '1' and ends the
				// response. SaveInput returning false leaves the page as posted with any
				// registered scripts.
				if (SaveInput())
				{
					TimeTextBox.Visible = false; // required for safari
					string sReturn = @"
					<script type=""text/javascript"">
						window.returnValue = '1';
						window.close();
					</script>";
					// Clearing first makes the script the whole response, and End stops the rest
					// of page processing.
					Response.Clear();
					Response.Write(sReturn);
					Response.End();
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Response.End above ends the request: nothing to report.
			}
			catch (Exception ex)
			{
				// Any other failure from the save is shown as an alert with its message, and the
				// dialog stays open.
				SessionVars.Alert(this, ex.Message);
			}
        }

        protected void btnCancel_Click(Object sender, EventArgs e)
        {
            // Closes the popup with returnValue '0' through a startup script, without touching the
            // task.
            string ReturnString = @"
					<script language=javascript>
						window.returnValue = '0';
						window.close();
					</script>";
            this.Page.RegisterStartupScript("", ReturnString);
        }

        private void ListBind(ListControl lBox, object theList)
        {		
            lBox.DataSource = theList;
            // Field names are chosen by exact runtime type: DisplayValue and FieldValue for
            // OptionList, and DisplayName and Key for AppMemberList. Any other type binds with no
            // field names set.
            if (theList.GetType() == typeof(OptionList))
            {
                lBox.DataTextField  = "DisplayValue";
                lBox.DataValueField = "FieldValue";
            }
            if (theList.GetType() == typeof(AppMemberList))
            {
                lBox.DataValueField = "Key";
				lBox.DataTextField  = "DisplayName"; 
            }
            lBox.DataBind();
        }

		/// <summary>
		/// Emits the client-side selection script and ten clickable icon images, icon0 to icon9.
		/// The chosen index is kept in the currentIcon hidden field, which SaveInput reads.
		/// </summary>
		private void DisplayIcons()
		{
			// The script marks the stored icon on load, and each click swaps the old image to
			// _off, the new one to _on and updates the hidden field.
			Page.RegisterStartupScript("icons", @"
				<script language=""javascript"">
					var curIcon = Form1.currentIcon.value;
					if(curIcon>-1 && curIcon != '')
					{
						SelectIcon(curIcon);
					}
					function UnselectIcon()
					{
						if(curIcon>-1 && curIcon != '') {
							eval('Form1.icon_' + curIcon).src = '../../images/calendar/icon'+curIcon+'_off.gif';
						}
					}
					function SelectIcon(i)
					{
						UnselectIcon();
						curIcon = i;
						eval('Form1.icon_' + curIcon).src = '../../images/calendar/icon'+curIcon+'_on.gif';
						Form1.currentIcon.value = curIcon;
					}
				</script>
				");
			// Show the icons
			for (int i=0; i < 10; i++)
			{
				// The icon matching the hidden field's value is drawn in its _on state.
				string iconStatus = currentIcon.Value == i.ToString() ? "_on" : "_off";
				string clickEvent = string.Format(" onclick='SelectIcon({0})'", i);
				// Read-only mode drops the click handler, so the icon cannot be changed.
				if (ReadOnlyMode) clickEvent = "";

				iconImages.Controls.Add(new LiteralControl(string.Format("<img name='icon_{0}' src='../../images/calendar/icon{0}{1}.gif'{2}>&nbsp;", i, iconStatus, clickEvent)));
			}
		}


        /// <summary>
        /// Toggles the enabled state and styling of the alarm count and unit fields to follow the
        /// checkbox, matching the two states PopulateForm applies.
        /// </summary>
        protected void chkSetAlarm_CheckedChanged(object sender, System.EventArgs e)
        {
            bool bChecked = chkSetAlarm.Checked;
            if (bChecked)
            {
                taskAlarmUnits.CssClass = "toolbar_entry_white";
                taskAlarmUnitType.CssClass = "toolbar_entry_white";
                taskAlarmUnits.Enabled = true;
                taskAlarmUnitType.Enabled = true;
            }
            else
            {
                taskAlarmUnits.CssClass = "toolbar_entry_white_disabled";
                taskAlarmUnitType.CssClass = "toolbar_entry_white_disabled";
                taskAlarmUnits.Enabled = false;
                taskAlarmUnitType.Enabled = false;
            }
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
			// The resource manager is taken from session before the base init, so it is available
			// to every later handler.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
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
