/*
 * Adds a new calendar task or edits an existing one on a mobile page for the signed-in user.
 * Page_Load reads the "key" request value: a key of activity type that reads a stored task puts
 * the page in edit mode, and any other key is kept as the parent entry of a new task. The first
 * load fills the form, builds the parent choice and stores the referrer. Postbacks go to
 * ManageActions, which finds the pressed Ok or Cancel button among the posted form keys. Ok runs
 * SaveInput, which validates, copies the form into CurrentTask, inserts or updates it through
 * TaskAccess and redirects to the task details, or else shows the error on the panel.
 */
using System;
using RenvaZa;
using Valraria.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.MobileControls;
using System.Web.UI.HtmlControls;
using Valraria.Wireless.PanelControls.Task;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// Page used to manage EditTask page (ADD or EDIT)
	/// </summary>
	public class EditTask : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		#region UI and Utils

		#region Constants and private data members
		/// <summary>
		/// Session key under which DisplayForm stores the referrer's path and query on the first
		/// load; Cancel reads it back to leave the editor.
		/// </summary>
		private const string BackUrl = "EditTaskBackUrl";
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
		protected System.Web.UI.MobileControls.Panel detailsTaskPanel;
		protected System.Web.UI.MobileControls.Form Form1;
		/// <summary>
		/// Starts true and turns false only when Page_Load finds a stored task for the key, so an
		/// unreadable or unknown key leaves the page adding a new task.
		/// </summary>
		private bool NewTaskMode = true;
		private OptionAccess optAccess;
		private TaskAccess taskAccess;
		private AddressBookMaster	abMaster;					// Handle to abMaster
		private string LoginString; // handle for string required to access the DB
		private Valraria.Wireless.PanelControls.Task.PanelControls pcs;	// Panel Controls
		private Task CurrentTask;	// Store the contact selected... 
		private User CurrentUser;
		private StrResourceMgr m_StrMgr;
		/// <summary>
		/// Key of the task being edited, or of the entry that a new task is attached to; null when
		/// no key was read or the activity key matched no task.
		/// </summary>
		private Encodable CurrentKey;
		/// <summary>
		/// Back-link page name read on each load; SaveInput compares it with "blCalTaskDetails"
		/// before redirecting.
		/// </summary>
		private string blLastPage = "";
		#endregion

		#region Properties
		protected System.Web.Profile.DefaultProfile Profile {
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		#endregion
		
		#region Interface strings needed to pack the XHTML page
		protected string interfaceStringDate = "";
		protected string interfaceStringTime = "";
		protected string interfaceStringActivity = "";
		protected string interfaceStringPriority = "";
		protected string interfaceStringCompleted = "";
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";
		
		/// <summary>
		/// Fills the localized labels used by the page markup, then calls DataBind so those
		/// bindings pick up the new values; it needs the string manager already stored in session.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];
			interfaceStringDate = m_StrMgr.GetString(-1, "GEN_CAL_DATE");
			interfaceStringTime = m_StrMgr.GetString(-1, "GEN_CAL_TIME");
			interfaceStringActivity = m_StrMgr.GetString(-1, "GEN_CAL_ACTIVITY"); 
			interfaceStringPriority = m_StrMgr.GetString(-1, "GEN_CAL_PRIORITY"); 
			interfaceStringCompleted = m_StrMgr.GetString(-1, "GEN_CAL_COMPLETED"); 
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
			DataBind();
		}

		#endregion
		
		#endregion

		#region Init & Controls events
		/// <summary>
		/// The order matters: CheckAccess supplies abMaster, which creates both access objects, and
		/// the mode must be settled before the header text and the form are built.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
			abMaster = (AddressBookMaster)SessionManagement.CheckAccess(this);
			SetInterfaceStrings();
			blLastPage = BackLinkManagement.GetLastPage(this);
			BackLinkManagement.SetSubst(this);
			
			m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];
			LoginString = SessionManagement.LoginString(this);
			optAccess = abMaster.CreateOptionAccess(LoginString);
			taskAccess = abMaster.CreateTaskAccess(LoginString);
			CurrentUser = SessionManagement.CurrentUser(this);
			try {
				// If reading the key throws, the catch below swallows it and the fields keep their
				// defaults: new-task mode with no CurrentTask or CurrentKey.
				CurrentKey = new Encodable(this, "key");
				// key is a task
				if( ObjectType.GetObjectType(CurrentKey.Value)==ObjectType.TYPE_ACTIVITY )
				{
					CurrentTask = GetTaskByKey(CurrentKey.Value);
					NewTaskMode = (CurrentTask == null);
					// No task of that key: a new personal task, as the key is no entry's.
					if( CurrentTask == null )
					{
						CurrentTask = new Valraria.Data.Task();
						CurrentKey = null;
					}
				} 
				else 
				{
					CurrentTask = new Valraria.Data.Task();
					//Task mode = new!
				}
			}
			catch
			{
				//taskKey is invalid.	
			}
			// Wraps the controls of detailsTaskPanel; every later step reads and writes the form
			// through this object.
			pcs = new Valraria.Wireless.PanelControls.Task.PanelControls(detailsTaskPanel);
			if( NewTaskMode )
				pcs.Header.Text = m_StrMgr.GetString(-1, "FLD_CAL_NEW_TASK");
			else
                pcs.Header.Text = m_StrMgr.GetString(-1, "FLD_CAL_EDIT_TASK");
			
			if (!IsPostBack)
				DisplayForm();
			else
				ManageActions();
		}
		#endregion

		#region Display and Handle events
		/// <summary>
		/// Runs only on the first, non-postback load, so the stored referrer is the page that
		/// opened the editor.
		/// </summary>
		private void DisplayForm()
		{
			if( Request != null && Request.UrlReferrer != null )
			{
				Session.Add(BackUrl, Request.UrlReferrer.PathAndQuery);
			}

			// The lists must be filled before PrefillForm, which picks entries in them by index;
			// the user's calendar interval is handed over with them.
			pcs.PrefillLists(taskAccess, optAccess, CurrentUser.Calendar.IntervalMinutes.Value, m_StrMgr);
			
			if( !NewTaskMode )
				PrefillForm();

			pcs.Activity.Cols = 20;
			SetParentLabel();			
		}

		private void PrefillForm()
		{
			// Both parts come from the task's stored date and time strings; a string that does not
			// parse throws out of the page load.
			DateTime myDate = DateTime.Parse(CurrentTask.DateTime.DateValue);
			DateTime myTime = DateTime.Parse(CurrentTask.DateTime.TimeValue);
			if( CurrentTask.DateTime.Modifiable )
			{
				// Special consideration for AM/PM selection. It goes like this:
				// AM = 1, PM = 2;
				int ampmIndex = (myTime.Hour > 11) ? 2 : 1;	 
				// do adjustment to hours to translate it to AM/PM format
				int hours = (ampmIndex == 2 ) ? (myTime.Hour-12) : (myTime.Hour);
			
				// Yeah, we have a year selection process over here, kind of ugly. Ideally
				// we would store all the years (whole decade) in the control, but since we
            // already specify the year there is no point in bloating the viewstate
            // with data we cannot see.
            if (myDate.Year < 2000 || myDate.Year - 2000 >= pcs.DateYear.Items.Count)
            {
               // A year before 2000, or one past the end of the list, is added as a new item made
               // from year minus 2000 and selected; otherwise the index is year minus 2000, so
               // 2010 selects index 10.
               pcs.DateYear.Items.Add((myDate.Year - 2000).ToString(m_StrMgr.GetString(-1, "GEN_STR_FROMAT_00")));
               pcs.DateYear.SelectedIndex = pcs.DateYear.Items.Count - 1;
            }
            else
               pcs.DateYear.SelectedIndex = myDate.Year - 2000;
            // Month and day indexes are the value minus one, so March 5 selects month index 2 and
            // day index 4.
            pcs.DateMonth.SelectedIndex = myDate.Month - 1;
            pcs.DateDay.SelectedIndex = myDate.Day - 1;
            // Trace for 15:30: ampmIndex 2 and hours 3, giving hour index 3, minute index 31 and
            // AM/PM index 2. For 00:00, hours 0 becomes index 12, with minute index 1 and AM index
            // 1, which matches the check below.
            pcs.FromHour.SelectedIndex = ((hours == 0) ? (12) : (hours));
            pcs.FromMinute.SelectedIndex = myTime.Minute + 1;
            pcs.FromAmPm.SelectedIndex = ampmIndex;

            // special check for non-existend time (12:01 AM)
            if (12 == pcs.FromHour.SelectedIndex && 1 == pcs.FromMinute.SelectedIndex &&
					1 == pcs.FromAmPm.SelectedIndex)
				{
					// Moving all three lists to their first items shows a stored midnight as no
					// time chosen; SaveInput adds no time when the hour or minute value is empty.
					pcs.FromHour.SelectedIndex = 0;
					pcs.FromMinute.SelectedIndex = 0;
					pcs.FromAmPm.SelectedIndex = 0;
				}
            
			}
			else
			{
				// When the date is not modifiable, the pickers are hidden and the date and time
				// are shown as read-only text instead.
				pcs.DateYear.Visible = false;
				pcs.DateMonth.Visible = false;
				pcs.DateDay.Visible = false;
				pcs.FromHour.Visible = false;
				pcs.FromMinute.Visible = false;
				pcs.FromAmPm.Visible = false;
				pcs.Date.Visible = true;
				pcs.Date.Text = Common.WriteDate(this, CurrentTask.DateTime.Value);
				pcs.Time.Visible = true;
				pcs.Time.Text = myTime.ToShortTimeString();				
			}
			pcs.Activity.TextValue = CurrentTask.Text.Value;
			
			// The first priority item whose value equals the task's priority is selected; if none
			// matches, the selection is left unchanged.
			foreach (MobileListItem item in pcs.Priority.Items )
			{
				if( item.Value == CurrentTask.Priority.Value)					
				{
					item.Selected = true;
					break;
				}
			}			
			// Index 0 stands for completed (value 1) and index 1 for anything else; SaveInput
			// turns the selection back into 1 only for the value "Yes".
			pcs.Completion.SelectedIndex = ( CurrentTask.Completed.Value == 1? 0 : 1 );
		}
		
		/// <summary>
		/// Method for setting the parent entry for the task
		/// </summary>
		private void SetParentLabel()
		{
			// A parent choice is built for a new task that came with an entry key, or for a stored
			// task that has a parent key or a parent contact key; any other case shows only the
			// personal-task label.
			if( (CurrentKey != null || !NewTaskMode) && (NewTaskMode || (0 != CurrentTask.ParentKey.Value.Length || 
				0 != CurrentTask.ParentContactKey.Value.Length)) )
			{
				string taskLabel = m_StrMgr.GetString(-1, "GEN_CAL_TASK_WITH");
				
				AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
				string myParentKey = CurrentKey.Value;
				if (!NewTaskMode )
				{
					// When editing, CurrentKey is the task's own key, so the task is read again to
					// find its parent; with no parent key the task key stays and the activity
					// branch below is taken.
					Valraria.Data.TaskList thisList = taskAccess.ReadList(Search.KEY(CurrentKey.Value));
					Valraria.Data.Task thisTask = thisList.Item(0);
					if( !(string.IsNullOrEmpty(thisTask.ParentKey.Value)))
					{
						myParentKey = thisTask.ParentKey.Value;
					}
				}

				// The parent key's object type decides the label: activity adds the task's Parent
				// text, cases and opportunities fill their own panel fields, and address book
				// entries add name, parent and phone.
				switch( ObjectType.GetObjectType( myParentKey ) )
				{
				case ObjectType.TYPE_ACTIVITY:
					taskLabel += CurrentTask.Parent.Value;					
					break;
				// The case's contact line falls back in three steps: the case's contact with its
				// parent entry, then the task's parent contact with its parent, and last the
				// case's ParentName.
				case ObjectType.TYPE_CASE:
					CSCaseAccess csCaseAccess = abMaster.CreateCSCaseAccess(LoginString);
					CSCase mycscase_mcp = MaxData.getCSCaseByKey(csCaseAccess, myParentKey);
						
					pcs.CSCaseContact.Visible = true;
					if (!string.IsNullOrEmpty(mycscase_mcp.ContactKey.Value))
					{
						try
						{
							Contact mycontact_mcp = (Contact)MaxData.getEntryByKey(abEntryAccess, mycscase_mcp.ContactKey.Value);
							AbEntry myparent_mcp = MaxData.getEntryByKey(abEntryAccess, mycontact_mcp.ParentKey.Value);							
							pcs.CSCaseContact.Text = mycontact_mcp.FullName + " - " + MaxData.getEntryName(myparent_mcp);
						}
						catch
						{
							try
							{
								Contact mycontact_mcp = (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentTask.ParentContactKey.Value);
								AbEntry myparent_mcp = MaxData.getEntryByKey(abEntryAccess, mycontact_mcp.ParentKey.Value);							
								pcs.CSCaseContact.Text = mycontact_mcp.FullName + " - " + MaxData.getEntryName(myparent_mcp);
							}
							catch
							{
								pcs.CSCaseContact.Text = mycscase_mcp.ParentName.Value;
							}
						}
					}
					else
					{
						pcs.CSCaseContact.Text = mycscase_mcp.ParentName.Value;
					}
					pcs.CSCaseLabel.Visible = true;
					pcs.CSCaseLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR");
					pcs.CSCaseParent.Visible = true;
					pcs.CSCaseParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, mycscase_mcp.ParentKey));
					pcs.CSCaseSubjectLabel.Visible = true;
					pcs.CSCaseSubjectLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT");
					pcs.CSCaseSubject.Visible = true;
					pcs.CSCaseSubject.Text = mycscase_mcp.Subject.Value;
					if (0 < mycscase_mcp.DeadlineDate.Value.Length)
					{
						pcs.CSCaseDeadlineLabel.Visible = true;
						pcs.CSCaseDeadlineLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE");
						pcs.CSCaseDeadline.Visible = true;
						pcs.CSCaseDeadline.Text = "";
						try
						{
							DateTime myDeadline = DateTime.Parse(mycscase_mcp.DeadlineDate.Value);
							pcs.CSCaseDeadline.Text = myDeadline.ToShortDateString() + " " + myDeadline.ToShortTimeString();
						}
						catch (Exception)
						{
							pcs.CSCaseDeadline.Text = "";
						}
					}
					break;
				// Same three-step fallback as the case branch, but the first step shows the
				// opportunity's ContactName rather than the contact's full name.
				case ObjectType.TYPE_OPPORTUNITY:
					OpportunityAccess oppAccess_mcp = abMaster.CreateOpportunityAccess(LoginString);
					Opportunity myoppty_mcp = MaxData.getOppEntryByKey(oppAccess_mcp, myParentKey);
					pcs.OppContact.Visible = true;
					if (!string.IsNullOrEmpty(myoppty_mcp.ContactKey.Value))
					{
						try
						{
							Contact mycontact_mcp = (Contact)MaxData.getEntryByKey(abEntryAccess, myoppty_mcp.ContactKey.Value);
							AbEntry myparent_mcp = MaxData.getEntryByKey(abEntryAccess, mycontact_mcp.ParentKey.Value);
							pcs.OppContact.Text = myoppty_mcp.ContactName + " - " + MaxData.getEntryName(myparent_mcp);
						}
						catch
						{
							try
							{
								Contact mycontact_mcp = (Contact)MaxData.getEntryByKey(abEntryAccess, CurrentTask.ParentContactKey.Value);
								AbEntry myparent_mcp = MaxData.getEntryByKey(abEntryAccess, mycontact_mcp.ParentKey.Value);
								pcs.OppContact.Text = mycontact_mcp.FullName + " - " + MaxData.getEntryName(myparent_mcp);
							}
							catch
							{
								pcs.OppContact.Text = myoppty_mcp.ParentName.Value;
							}
						}
					}
					else
					{
						pcs.OppContact.Text = myoppty_mcp.ParentName.Value;
					}
					pcs.OppLabel.Visible = true;
					pcs.OppLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR"); 
					pcs.OppParent.Visible = true;
					pcs.OppParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, myoppty_mcp.ParentKey));
					pcs.OppObjectiveLabel.Visible = true;
					pcs.OppObjectiveLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE"); 
					pcs.OppObjective.Visible = true;
					pcs.OppObjective.Text = myoppty_mcp.Objective.Value;
					break;
				case ObjectType.TYPE_CONTACT:
				case ObjectType.TYPE_COMPANY:
				case ObjectType.TYPE_ENTRY_OTHER:
				case ObjectType.TYPE_HOUSEHOLD:
					// For a contact the label also gets its Parent text, and for any entry its
					// first phone number when that is not empty.
					AbEntry myentry = MaxData.getEntryByKey(abEntryAccess, myParentKey);
					taskLabel += myentry.FullName;
					if( MaxData.IsContact(myentry) )
						taskLabel += ", " + ((Contact)myentry).Parent.Value;
					if( myentry.Phone1.Value != "" )
						taskLabel += ", " + myentry.Phone1.Value;
					break;
				}
				
				// option to make task personal
				if (IsValidPartnerToSwitchToPersonal(CurrentTask.ParentKey.Value)|| 
					CurrentTask.ParentKey.Value == "" && CurrentTask.ParentContactKey.Value == "")
				{
					// "personal" is offered only when the parent is not a case, opportunity or
					// marketing event, or when the task has neither parent key nor parent contact
					// key.
					pcs.ParentLink.Items.Add(new MobileListItem(
						m_StrMgr.GetString(-1, "GEN_CAL_PERSONAL_TASK"), "personal"));
				}
				// The entry item is always added last, so the selection below always picks it:
				// index 1 when "personal" comes first, otherwise index 0.
				pcs.ParentLink.Items.Add(new MobileListItem(taskLabel, "entry"));
				
				if ( pcs.ParentLink.Items.Count > 1 )
					pcs.ParentLink.Items[1].Selected = true;
				else
					pcs.ParentLink.Items[0].Selected = true;
			}
			else
			{
				// With no parent choice, the list stays empty and SaveInput skips the personal
				// check.
				pcs.ParentLabel.Text = m_StrMgr.GetString(-1, "GEN_CAL_PERSONAL_TASK");
			}
		}

		/// <summary>
		/// checks whether the contact can be switched to the personal task
		/// (a task that has no contact)
		/// <param name="sParentKey">the parent key of the task</param>
		/// <returns>true if it is valid to switch the task to personal; otherwise, false</returns>
		/// </summary>
		private bool IsValidPartnerToSwitchToPersonal(string sParentKey)
		{
			// Returns false for case, opportunity and marketing event keys, so such tasks cannot
			// be made personal; every other type, including an unknown one, returns true.
			return !(ObjectType.GetObjectType(sParentKey) == ObjectType.TYPE_CASE ||
					ObjectType.GetObjectType(sParentKey) == ObjectType.TYPE_OPPORTUNITY ||
					ObjectType.GetObjectType(sParentKey) == ObjectType.TYPE_MARKETING_EVENT);
		}

		
		/// <summary>
		/// Method for handling Actions (press buttons etc.)
		/// </summary>
		private void ManageActions()
		{
			// Every posted key is checked against both buttons. Colons are turned into underscores
			// so that the posted names can match the ClientID suffixes.
			string[] keys = Request.Form.AllKeys;
			for( int i = 0; i<keys.Length; i++ )
			{
				string key = keys[i];
				if (key.Replace(":", "_").EndsWith(pcs.Ok.ClientID))
				{
					if( Request.Form[key] != null )
						SaveInput();
				}
				if (key.Replace(":", "_").EndsWith(pcs.Cancel.ClientID))
				{
					if( Request.Form[key] != null)
					{
						BackLinkManagement.ClearSubst(this);
						// BackUrl is set only on the first, non-postback load, so Cancel returns
						// to the page that opened the editor, not to this page itself; without a
						// referrer it returns to the portal's navigation page.
						RedirectToMobilePage(Session[BackUrl] as string ?? UrlManagement.NavigationPageUrl(this));
					}
				}
			}
		}

		/// <summary>
		/// ValidateInput runs first because, for a new task, it replaces CurrentTask, and all the
		/// values below must be written into that replacement.
		/// </summary>
		private void SaveInput()
		{
			try
			{ 
				ValidateInput();

				if( CurrentTask.DateTime.Modifiable )
				{
					int Month = pcs.DateMonth.SelectedIndex +1;
					String AmPm = ( pcs.FromAmPm.SelectedIndex == 2 ? 
						m_StrMgr.GetString(-1, "GEN_TXT_PM") : 
						m_StrMgr.GetString(-1, "GEN_TXT_AM"));
					// The two-digit year value is prefixed with "20", so "09" gives 2009; the date
					// is rebuilt from the selected year, month and day.
					String dateStr = (new DateTime(int.Parse("20"+pcs.DateYear.Selection.Value), Month, 
						int.Parse(pcs.DateDay.Selection.Value)).ToShortDateString());
					String timeStr = "";
					if( pcs.FromHour.Selection.Value.Length != 0 && 0 != pcs.FromMinute.Selection.Value.Length )
						timeStr = pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " "+ AmPm;
					// TrimEnd removes the trailing space when no time was chosen, so a date-only
					// string is parsed.
					CurrentTask.DateTime.Value = MaxData.ParseStringToMxDateTime((dateStr + " " + timeStr).TrimEnd());						
					if( timeStr.Length > 0 )
						DateTime.Parse(timeStr);
				}
				CurrentTask.Completed.Value = ( pcs.Completion.Selection.Value == "Yes" ? 1 : 0 );
				if (pcs.Priority.Selection != null)
					CurrentTask.Priority.Value = pcs.Priority.Selection.Value;				
				CurrentTask.Text.Value = pcs.Activity.TextValue;				
				
				// Choosing "personal" clears the parent contact key here; ValidateInput already
				// built a new task without the parent key.
				if( pcs.ParentLink.Items.Count > 0 )
				{
					if( pcs.ParentLink.Selection.Value == "personal" )
					{
						CurrentTask.ParentContactKey.Value = "";
					}
				}
				if( NewTaskMode)
					taskAccess.Insert(CurrentTask);
				else
					taskAccess.Update(CurrentTask);								
				// The back-link substitution is cleared only when the last page was the task
				// details page.
				if (blLastPage == "blCalTaskDetails")
				{
					BackLinkManagement.ClearSubst(this);
				}
				// Redirects to the details of the saved task, using the key it has after the
				// insert or update.
				RedirectToMobilePage(UrlManagement.TaskDetailsUrl(CurrentTask.Key));
			}	
			catch( Exception ex)
			{
				// Every exception, including the validation messages below, ends here: its message
				// follows the localized prefix and the form stays on the page for a retry.
				pcs.ErrorMessage.Text = m_StrMgr.GetString(-1, "GEN_CAL_ERR_WITH_SPACE") + ex.Message;
			}		
		}

		/// <summary>
		/// Throws with a localized message on the first broken rule; SaveInput shows that message.
		/// </summary>
		private void ValidateInput()
		{
			if( NewTaskMode )
			{
				if( CurrentKey != null && (pcs.ParentLink.Selection.Value != "personal") )
				{
					// A new task is created under the entry key unless the user chose "personal"
					// or no key was given.
					CurrentTask = new Valraria.Data.Task(CurrentKey.Value);
				}
				else
				{
					CurrentTask = new Valraria.Data.Task();
				}
			}
			String AmPm = ( pcs.FromAmPm.SelectedIndex == 2 ? 
				m_StrMgr.GetString(-1, "GEN_TXT_PM") : 
				m_StrMgr.GetString(-1, "GEN_TXT_AM"));
			String time = "";
			if( pcs.FromHour.Selection.Value.Length != 0 && 0 != pcs.FromMinute.Selection.Value.Length )
				time = pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + AmPm;
			int Month = pcs.DateMonth.SelectedIndex +1;
			if( time.Length > 0 )
				DateTime.Parse(pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + AmPm);
			String strDate;
			try
			{
				// An impossible date, such as February 30, makes the DateTime constructor throw,
				// and that is replaced with the localized invalid-date message.
				strDate = (new DateTime(int.Parse("20"+pcs.DateYear.Selection.Value), Month, 
					int.Parse(pcs.DateDay.Selection.Value)).ToShortDateString());
			}
			catch
			{
				throw new Exception(m_StrMgr.GetString(-1, "MSG_CAL_INVALID_DATE"));
			}
			// Check just that act text is not empty if it is mandatory
			if( pcs.Activity.TextValue == "" && CurrentTask.Text.Mandatory)
			{
				throw new Exception(m_StrMgr.GetString(-1, "MSG_CAL_ACT_TXT_EMPTY"));
			}
			// And len of it
			if( pcs.Activity.TextValue.Length > CurrentTask.Text.MaximumCharacters)
			{
				throw new Exception(string.Format(m_StrMgr.GetString(-1, "MSG_CAL_ACT_TXT_TOO_LONG"), CurrentTask.Text.MaximumCharacters));
			}
			if( pcs.Activity.TextValue.Length < CurrentTask.Text.MinimumCharacters)
			{
				throw new Exception(string.Format(m_StrMgr.GetString(-1, "MSG_CAL_ACT_TXT_TOO_SHORT"), CurrentTask.Text.MinimumCharacters));
			}
		}
		
		/// <summary>
		/// An empty key returns null without a query; otherwise the first task found for the key is
		/// returned, or null when none is found.
		/// </summary>
		private Task GetTaskByKey(string key)
		{
			if( key != "" )
			{
				TaskList taskList = taskAccess.ReadList(Search.KEY(key));	
				if( taskList.Count > 0 )
					return taskList.Item(0);
			}
			return null;
		}

		#endregion
		
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so any handlers it wired would be in place
		/// when the base class raises Init.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// The Designer needs this method.  Do not change it.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		
	    #endregion
	}
}
