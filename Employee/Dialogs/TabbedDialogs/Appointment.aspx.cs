/*
 * Builds and drives the tabbed dialog that creates or edits a calendar appointment. During page
 * init it reads the string resource manager from session, builds the toolbar and loads the tabs,
 * then Page_Load reads the dialog parameters and resolves the calendar user. On the first request
 * it either builds and pre-fills a new appointment (optionally from a parent record or an IMAP
 * message) or sets the key of the one to edit. The appointment is then kept in session under
 * "CurrentAppointment". Toolbar click handlers on postbacks read it back, change one field and
 * write it back again.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Configuration;

using Valraria.Data;
using Valraria.Web;
using RenvaZa;

using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Web.UI;

using Valraria.Web.UI.WindowTabs;


using Dart.PowerTCP.Mail;
using Valraria.Employee.Dialogs;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Web.Integration;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	public partial class AppointmentDialog : MaxTabbedAppointmentDialog, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Session keys and format constants. The ".000" part of MXDATETIME_FORMAT is not a format
		/// specifier, so it is written out as is and every stored time ends in ".000".
		/// </summary>
		private const string CurrentCalendarUserSessionVariable = "__CurrentCalendarUserSessionVariable__";
		private const string CurrentDateSessionID = "CDA_CurrentDate";
		private const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";	// Include 'ms' otherwise sort order is faulty
		/// <summary>
		/// Compared against ObjectType.GetObjectType of the appointment key to set
		/// IsActivityTemplateAppoinment.
		/// </summary>
		private const int ActivityTemplateAppointmentObjectType = 19;

		/// <summary>
		/// Localized messages filled by SetInterfaceStrings during OnInit, before Page_Load runs.
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringAppointmentNotModifiable = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
		public string DescriptionDefault = "";

		protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;


		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Panel panelNotModifiable;
		protected System.Web.UI.WebControls.HiddenField CurrentAppointmentKey;

		protected System.Web.UI.HtmlControls.HtmlForm TabbedAppointmentForm;


		/// <summary>
		/// Taken from session in OnInit; every GetString call in this class needs it to be set
		/// first.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		private MaxWindowTab mainTab;
		public bool IsAlarmControlEnabled;

		/// <summary>
		/// Set only on the first (non-postback) request; decides recurring-button state and which
		/// of the Completed / Personal toggle buttons is shown.
		/// </summary>
		private bool IsActivityTemplateAppoinment;
		/// <summary>
		/// Parsed dialog parameters from ReadQueryString; most of Page_Load and
		/// PrepareNewAppointment read from it.
		/// </summary>
		private DialogParameters dp;
		private MaxToolbarDropdown ddIcons;
		private MaxToolbarToggleButton btnCompleted;
		private MaxToolbarButton btnOptions;
		private MaxToolbarButton btnRecurring;
		private MaxToolbarToggleButton btnPersonalAppt;
		/// <summary>
		/// strongly typed profile class, retrieived from profile manager
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		private void SetInterfaceStrings()
		{
			pageTitle.Text = this.m_StrResMgr.GetString(-1, "GEN_APPT_DIALOG_TITLE");
			this.interfaceStringSessionTimeout = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");

			this.interfaceStringSessionExpired = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			this.interfaceStringExpireReason = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			this.interfaceStringAppointmentNotModifiable = this.m_StrResMgr.GetString(-1, "MSG_APPOINTMENT_NOT_MODIFIABLE");

		}

		/// <summary>
		/// Returns the date kept in session under CDA_CurrentDate, or the server's DateTime.Now
		/// when that entry is absent.
		/// </summary>
		private DateTime CurrentDate
		{
			get
			{
				return Session[CurrentDateSessionID] == null ? DateTime.Now : (DateTime) Session[CurrentDateSessionID];
			}
		}

		/// <summary>
		/// ReadQueryString must run before SetCurrentCalendarUser, because the calendar user is
		/// resolved from dp.CalendarUserID.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.ActionsFooter.setOKBtnText(this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
			this.ActionsFooter.SetCloseBtnText(this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
			ReadQueryString();

			// Set current calendar user
			SetCurrentCalendarUser();

			ApptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			string title = "";
			IsForActivities = dp.IsForActivities;

			// Building or loading the appointment happens only on the first request; postbacks
			// rely on the copy kept in session.
			if (!IsPostBack)
			{
				#region new appointment
                // An empty entry key means a new appointment. With no parent key it starts blank;
                // otherwise ConstructNewAppointment seeds it from the parent record.
                if (dp.CurrentEntryKey == "")
                {
                    AppointmentMode = MaxTabbedAppointmentDialog.AppointmentDialogMode.New;

                    if (!dp.IsActivityTemplateAppointment)
                    {
                        title = m_StrResMgr.GetString(-1, "GEN_ADD_APPOINTMENT_TITLE");
                    }

                    if (dp.ParentKey == null || dp.ParentKey == "")
                    {
                        CurrentEntry = new Appointment();
                    }
                    else
                    {
                        CurrentEntry = ConstructNewAppointment(dp.ParentKey);
                    }


                    #region prepopulate the subject and description for the appointment if first 100 chars of an email is being used
                    //MyDesk 6.3 will allow you to right click an email and use it as a new appointment.  The parameter emailID is used
                    //to retrieve the email typically used for converting an email to another object within Valraria

                    if (dp.CurrentEmailId.Length > 0)
                    {
                        // Pre-fills the subject from the message subject and the description from
                        // its body, with HTML stripped when the message is HTML. Any exception is
                        // swallowed, so the dialog still opens without these values.
                        try
                        {
                            string error = "";
                            Imap imap = ImapUtility.GetImapConnection(this, this.m_StrResMgr, ref error);
                            if (imap != null && imap.Connected && dp.CurrentEmailId.ToString().Length > 0)
                            {
                                MessageStream message = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, dp.CurrentEmailId.ToString(), this).Get().Message;

                                CurrentEntry.Text.Value = message.Subject;
                                if (ImapUtility.IsMessageHtml(message))
                                {
                                    DescriptionDefault = ImapUtility.StripHtml(ImapUtility.GetMessageText(message));
                                }
                                else
                                {
                                    DescriptionDefault = ImapUtility.GetMessageText(message);
                                }

                                // The description is also kept in session under
                                // "_appDescriptionDefault", alongside the public
                                // DescriptionDefault field.
                                Session["_appDescriptionDefault"] = DescriptionDefault;
                            }
                        }
                        catch (System.Exception)
                        {
                            //cannot retrieve the email as the notes/description so just ignore so that the
                            //add appointment can still work, without any description populted.
                            //if there's a timeout being thrown, it may just be that the appointment
                            //email was recently created in MyDesk Email so the call to the database for
                            //it hadn't executed.
                        }

                    }
                    #endregion

					// Only a null result reaches this check; the two resource strings are joined
					// to form the exception message.
					if (CurrentEntry == null) {
						throw new Exception (m_StrResMgr.GetString (-1, "MSG_APPT_RECORD_CANNOT_FOUND") +
							m_StrResMgr.GetString (-1, "MSG_APPT_RECORD_CANNOT_FOUND_CAUSE"));
					}

					CurrentEntry.SetFieldLabels ();
					PrepareNewAppointment ();
				}
				#endregion

				#region edit appointment
				else
				{
					// In edit mode only the key is set here. For normal appointments the key is
					// first translated for dp.CalendarUserID; activity-template keys are used
					// unchanged.
					AppointmentMode = MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit;

					if ( ! dp.IsActivityTemplateAppointment)
					{
						title = m_StrResMgr.GetString(-1, "GEN_EDIT_APPOINTMENT_TITLE");
						// Translate the EntryKey for the userid on Personal Appt
						CurrentEntryKey = ApptAccess.TranslateKeyForUser(dp.CurrentEntryKey, dp.CalendarUserID);
					}
					else
					{
						CurrentEntryKey = dp.CurrentEntryKey;
					}
				}
				// Title stays empty for new activity-template appointments, so no title script is
				// registered for them. The title is JavaScript-encoded before it goes inside the
				// quoted string.
				if ( title != string.Empty)
				{
					this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "settitle",
						string.Format("window.parent.document.title = ('{0}');", System.Web.HttpUtility.JavaScriptStringEncode(title)), true);
				}
				#endregion

				// Check the privileges
				if (CurrentEntry != null && !CurrentEntry.IsModifiable)
				{
					// A non-modifiable appointment shows only the notice panel. The early return
					// skips the session storage, the toolbar refresh and the rest of Page_Load,
					// including the hook button and icon setup.
					panelNotModifiable.Visible = true;
					this.Content.Visible = false;
					return;
				}
				else //check if the user beong to the Calendar, update the control name to it
				{
					ConfirmCalendarUser();
				}

				//Set the flag to indicate whether it is an action plan activity.
				IsActivityTemplateAppoinment = ObjectType.GetObjectType(CurrentEntry.Key) == ActivityTemplateAppointmentObjectType;


				// Store the appointment thru round trip
				Session["CurrentAppointment"] = CurrentEntry;
				// These session entries are what the click handlers below read back on postbacks.
				Session["LastUpdatedAppointmentKey"] = CurrentEntryKey;

				// Refresh the toolbar buttons
				btnCompleted.Toggled = CurrentEntry.Completed.Value == 1;
				// The Completed button is hidden for activity-template appointments, while the
				// Personal button is shown only for them, so at most one of the two is visible.
				this.btnCompleted.Visible = !this.IsActivityTemplateAppoinment;
				ddIcons.ImageUrl = BuildIconImageUrl();

				#region UDFs
				// Drops any cached UDF session data for this key, so the dialog starts from the
				// stored values.
				Session.Remove (UDFSessionID.DefineUDFSessionID (CurrentEntryKey));
				#endregion

				btnPersonalAppt.Toggled = CurrentEntry.PersonalActivity.Value==1;
				this.btnPersonalAppt.Visible = this.IsActivityTemplateAppoinment;
			}

			// Set the javascript event handlers
			btnOptions.OnClickMethod = "return showOptionsDlg();";

			// The HookAppointment setting is matched case-insensitively against "true". When it
			// matches, a footer button is added that calls the client function
			// AppointmentHookHandler with the JS-encoded entry key, or closes the window if that
			// function is not defined.
			ReadAlarmSetting();
			string HookAppointment = ConfigurationManager.AppSettings["HookAppointment"];
			if (HookAppointment != null && HookAppointment.ToLower().CompareTo("true") == 0)
			{
				string HookAppointmentButtonLabelText = ConfigurationManager.AppSettings["HookAppointment_ButtonLabelText"];
				if (HookAppointmentButtonLabelText == null || HookAppointmentButtonLabelText == string.Empty )
				{
					// Fallback label when the setting is absent or empty.
					HookAppointmentButtonLabelText = "User Data";
				}
				ActionsFooter.AddCustomButton(
					HookAppointmentButtonLabelText,
					string.Format("if ( typeof (AppointmentHookHandler) == \"undefined\") window.close(); else AppointmentHookHandler(\"{0}\");", System.Web.HttpUtility.JavaScriptStringEncode(CurrentEntryKey)));
			}
			// Icons are refreshed on every request, because the toggle states may have changed in
			// a click handler.
			SetCompletedIcons();
			SetPersonalIcons();
			EnableToolbarButtons ();
		}

		/// <summary>
		/// Keeps the calendar user only if they are among the appointment's members; otherwise
		/// switches to the appointment owner, looked up by OwnerId.
		/// </summary>
		private void ConfirmCalendarUser()
		{
			bool bFound = false;
			foreach (AppMember appMember in  CurrentEntry.Users)
			{
				if (appMember.Key == CurrentCalendarUser.Key)
				{
					bFound = true;
					break;
				}
			}

			if (!bFound)
			{
				CurrentCalendarUser = MaxData.GetUserByID ( userAccess, CurrentEntry.OwnerId.Value );
			}
		}


		/// <summary>
		/// &amp;&amp; binds tighter than ||, so recurring is blocked for a template appointment, or
		/// for an edit whose entry is not recurring. Example: editing a recurring entry gives
		/// enabled = true and enabled2 = false, so the click runs showRecurringDlg('false'). A new
		/// appointment always passes 'true'.
		/// </summary>
		public override void EnableToolbarButtons()
		{
			bool enabled = true;
			if ( CurrentEntry != null)
			{
				enabled = ( CurrentEntry.IsRecurring.Value == 1);

			}

			//Disabled recurring for Action Plan Appointment Activities
			if (AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.New && !enabled || this.IsActivityTemplateAppoinment)
			{
				// disallow creating a new recurring pattern when there is not recurring pattern exists
				btnRecurring.Disabled = true ;
				// Disabling alone is not relied on; the click script also returns false.
				btnRecurring.OnClickMethod = "return false;";
			}
			else
			{
				bool enabled2 = AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit ? !enabled : true;
				btnRecurring.OnClickMethod = "if (!showRecurringDlg('" + enabled2.ToString ().ToLower () + "')) return false;";
			}

			//Recurring not visible for Action Plan Appointment Activities
			if(this.IsActivityTemplateAppoinment)
			{
				btnRecurring.Visible = false;
			}
		}

		/// <summary>
		/// Builds dp from the current user's id. For activities, a non-empty calendar user key is
		/// converted to a user ID, so dp.CalendarUserID holds an ID from then on.
		/// </summary>
		private void ReadQueryString()
		{
			dp = new DialogParameters (CurrentUser.UserId.Value, this, ( userAccess));
			string calendarUserKey = dp.CalendarUserID;

			if ( dp.IsForActivities && calendarUserKey != string.Empty)
			{
				dp.SetCalendarUserID(MaxData.GetUserIDByKey(this, userAccess, calendarUserKey));
			}
		}

		/// <summary>
		/// Falls back to the logged-in user when no calendar user ID was given or no user matches
		/// it.
		/// </summary>
		private void SetCurrentCalendarUser()
		{
			if (dp.CalendarUserID != string.Empty && dp.CalendarUserID != null)
			{
				User calendarUser;
				CurrentCalendarUser = calendarUser = MaxData.GetUserByID(userAccess, dp.CalendarUserID);
				if (calendarUser == null)
				{
					CurrentCalendarUser = CurrentUser;
				}
			}
			else
			{
				CurrentCalendarUser = CurrentUser;
			}
		}

		/// <summary>
		/// Returns s.ToString() for a non-null object, otherwise defaultValue.
		/// </summary>
		private string EqualTo (object s, string defaultValue)
		{
			if ( s != null)
				return s.ToString();

			return defaultValue;
		}

		/// <summary>
		/// Seeds a new appointment from the record its parent key points to, chosen by the key's
		/// object type.
		/// </summary>
		private Appointment ConstructNewAppointment( string sParentKey )
		{
            // Default subject is "Meeting", except for activities and activity templates, which
            // start with an empty subject.
            string apptText = "Meeting";
            if (this.dp.IsForActivities || dp.IsActivityTemplateAppointment)
            {
                apptText = "";
            }

			int objectType = ObjectType.GetObjectType(sParentKey);

			switch ( objectType)
			{
				// Contact-like parents are linked directly as the appointment's address-book
				// entry.
				case (byte)MnemonicObject.Contact:	// Contact
				case (byte)MnemonicObject.Company:
                case (int)MnemonicObject.Individual:
                    case (int)MnemonicObject.Household:
                        {
                            // Create a new appointment with parent being the selected item
                            // The selected item is a Contact
                            Appointment appointment = new Appointment ();
                            appointment.AbEntryKeys.Add ( sParentKey);
                            appointment.Text.Value = apptText;
                            return appointment;
                        }
				// The case's contact is linked when set; otherwise the case's own parent key is
				// used. The Opportunity branch follows the same rule.
				case ( byte)MnemonicObject.CSCase:	// csCase
					{
						// Create a new csCase, set attributes from the parent csCase object
						CSCase csCase = MaxData.getCSCaseByKey ( CscAccess, sParentKey );
						Appointment nAppt = new Appointment ( csCase);
						// Set mapping for Contact key value because contactKey is mapped in csCase also
						if ( csCase.ContactKey.Value != string.Empty)
							nAppt.AbEntryKeys.Add ( ( string)csCase.ContactKey.Value);
						else
							nAppt.AbEntryKeys.Add ( csCase.ParentKey);
						nAppt.Text.Value = apptText;
						return nAppt;
					}
				case ( byte)MnemonicObject.Opportunity:	// Opportunity
					{
						Opportunity opportunity = MaxData.getOppEntryByKey ( OppAccess, sParentKey);
						Appointment nAppt = new Appointment ( opportunity );
						// Set mapping for Contact key value because contactKey is mapped in opportunity also
						if ( opportunity.ContactKey.Value != string.Empty)
							nAppt.AbEntryKeys.Add ( ( string)opportunity.ContactKey.Value);
						else
							nAppt.AbEntryKeys.Add ( opportunity.ParentKey);
						nAppt.Text.Value = apptText;
						return nAppt;
					}
				// Campaign parents add no address-book entry here.
				case ( byte)MnemonicObject.Campaign:	// Campaign
					{
						Campaign campaign = MaxData.getCampaignEntryByKey ( CampAccess, sParentKey);
						Appointment nAppt = new Appointment ( campaign);
						nAppt.Text.Value = apptText;
						return nAppt;
					}
				// The parent key is passed to the constructor and the subject is left unset.
				case ( byte)MnemonicObject.ActivityTemplate:	// Action Plan Action
					{
						//here the appointment will be created as Action plan activities owner = "Action Plan"
						Appointment actionPlanAct = new Appointment (sParentKey);
						return actionPlanAct;
					}
				// Unknown parent types give a blank appointment, with the parent ignored.
				default:
					{
						return new Appointment();
					}
			}
		}

		/// <summary>
		/// Fills defaults on the new CurrentEntry: start time, 30-minute duration, alarm, RSVP,
		/// linked entries and the first member. Must run after CurrentCalendarUser is set.
		/// </summary>
		private void PrepareNewAppointment()
		{
			// Get date and time from query string
			DateTime currentDate;

			// dp.VarParameter is tried as the start date. If parsing fails, the next interval slot
			// after now is used, shifted by the calendar user's time-zone offset.
			try
			{
				currentDate = DateTime.Parse(dp.VarParameter);
			}
			catch
			{
				// convert from user local time to GMT
				double timeZoneOffset = TimeZoneHelper.GetTimeZoneOffset (userAccess, CurrentCalendarUser.Key, this);

				currentDate =
					DateTime.Parse (MaxData.Date2StringNextHour (CurrentCalendarUser.Calendar.IntervalMinutes.Value,
					timeZoneOffset));
			}

			// if time is midnight, change it current date with next hour
			if ( currentDate.Hour == 0 && currentDate.Minute == 0 && currentDate.Second == 0)
			{
				// A bare date at exactly 00:00:00 keeps its day but takes the time of the next
				// slot. Example: a given day at 00:00 with a next slot of 14:30 becomes that day
				// at 14:30.
				int year = currentDate.Year;
				int month = currentDate.Month;
				int day =  currentDate.Day;

				// convert from user local time to GMT
				double timeZoneOffset = TimeZoneHelper.GetTimeZoneOffset (userAccess, CurrentCalendarUser.Key, this);

				currentDate =
					DateTime.Parse (MaxData.Date2StringNextHour (CurrentUser.Calendar.IntervalMinutes.Value,
					timeZoneOffset));

				currentDate = new DateTime( year, month, day,
					currentDate.Hour, currentDate.Minute, 0);
			}

            // a time of 12:01 AM is moved back to midnight
            if (currentDate.Hour == 0 && currentDate.Minute == 1)
            {
                // This runs after the midnight check, so 00:01 becomes 00:00 and is not moved
                // again.
                currentDate = currentDate.AddMinutes(-1);
            }

			// Store values
			CurrentEntry.DateTime.Value = currentDate.ToString (MXDATETIME_FORMAT);
			// Templated entries also get a zero date offset and the start time as a short time
			// string.
			if (CurrentEntry.IsTemplated)
			{
				CurrentEntry.DateOffset.Value = 0;
				CurrentEntry.ScheduledStartTime.Value = currentDate.ToShortTimeString ();
			}
			CurrentEntry.DurationMinutes.Value = 30;

			// Set the alarm default from calendar options for current user
			int nDefLeadUnits = CurrentUser.Calendar.DefaultAlarmLeadUnits.Value;

			// DefaultLeadUnit of LeadMinutes
			int nLeadUnit = 1;
			// Converts the lead unit to minutes: 1 means hours (60), 2 days (1440), 3 weeks
			// (10080), and any other value means minutes (1). Example: value 2 with unit 1 gives
			// LeadMinutes = 120.
			if ( nDefLeadUnits == 1)
			{
				nLeadUnit = 60;
			}
			if ( nDefLeadUnits == 2 )
			{
				nLeadUnit = 1440;
			}
			if ( nDefLeadUnits == 3 )
			{
				nLeadUnit = 10080;
			}
            CurrentEntry.LeadMinutes.Value = CurrentUser.Calendar.DefaultAlarmLeadValue.Value * nLeadUnit;
			CurrentEntry.Alarm.Value = CurrentUser.Calendar.DefaultAlarmOn.Value;

			CurrentEntry.Rsvp.Value = 1;



			// Store the selected abentry or company
			if ( dp.Source == MaxTabbedAppointmentDialog.AppointmentDialogCallSource.Content)
			{
				// When opened from the content list, the selected keys are linked only if the
				// first one is an address-book, company, contact or individual key. In that case
				// every selected key is added.
				ContentModule content = new ContentModule(this, string.Empty);
				ArrayList keyList = content.GetSelectedKeysList();
				if ( keyList.Count > 0 && ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual ( keyList[0] as string))
				{
					foreach (string sKey in keyList)
					{
						AddAbEntryKey (sKey);
					}
				}
			}
			else if ( dp.Source == MaxTabbedAppointmentDialog.AppointmentDialogCallSource.Company)
			{
				// When opened from a company, the parent key itself is linked if it is of one of
				// those types.
				string sKey = dp.ParentKey;
				if ( ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual (sKey))
				{
					AddAbEntryKey (sKey);
				}
			}

			CallSource = dp.Source;

			// The first member is the calendar user, or a generic current-user key for
			// activity-template appointments.
			if (!dp.IsActivityTemplateAppointment)
				CurrentEntry.Users.Add (new AppMember (CurrentCalendarUser.Key));
			else
				CurrentEntry.Users.Add(new AppMember(ActionPlan.ComposeGenericCurrentUserKey()));
		}

		/// <summary>
		/// Skips keys already present, so entries added by ConstructNewAppointment are not
		/// duplicated.
		/// </summary>
		private void AddAbEntryKey (string key)
		{
			if ( ! CurrentEntry.AbEntryKeys.Contains (key))
				CurrentEntry.AbEntryKeys.Add (key);
		}

		/// <summary>
		/// Always enables the alarm control; no setting is read.
		/// </summary>
		private void ReadAlarmSetting()
		{
			//No more Alarm control to check for LeadVisible and AlarmVisible
			IsAlarmControlEnabled = true;
		}

		/// <summary>
		/// A null entry uses icon 0. Example: IconType 3 gives
		/// ".../images/TabbedDialogs/ahtype03.gif", and 12 gives "ahtype012.gif".
		/// </summary>
		private string BuildIconImageUrl()
		{
			int iconType;

			if (CurrentEntry == null)
				iconType = 0;
			else
				iconType = CurrentEntry.IconType.Value;

			string urlBase = Request.ApplicationPath + "/images/TabbedDialogs/";
			return string.Format(@"{0}ahtype0{1}.gif", urlBase, iconType);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            // The resource manager and interface strings are set before base.OnInit, so the
            // messages exist even if it throws.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            SetInterfaceStrings();

			try
			{
				base.OnInit(e);

			}
			catch (SessionExpireException)
			{
				// When the session has expired, only the expired panel is shown and the toolbar
				// and tabs are not built.
				this.panelExpiredSession.Visible = true;
				return;
			}

			string sDlgTabMetaFileLoc = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			string sDlgImageLocation = Request.ApplicationPath + "/images/TabbedDialogs/";
			string sDialogMetaServerDataLocation = Request.PhysicalApplicationPath + "/config/DialogTabs.xml";

			// Controls render in the order added, inside a div that the closing literal ends.
			Toolbar.Controls.Add (new LiteralControl("<div class=\"toolbar_left_part\">"));

			//options button
			btnOptions = new MaxToolbarButton(sDlgImageLocation + "toolbar_options.gif");

			btnOptions.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_OPTIONS_TOOLTIP");
			btnOptions.Text = m_StrResMgr.GetString(-1, "GEN_APPT_OPTIONS");

			Toolbar.Controls.Add (btnOptions);

			//recurring button
			btnRecurring = new MaxToolbarButton(sDlgImageLocation + "toolbar_recurring.gif");

			btnRecurring.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_RECUR_TOOLTIP");
			btnRecurring.Text = m_StrResMgr.GetString(-1, "GEN_APPT_RECUR");

			Toolbar.Controls.Add (btnRecurring);

			// Appointment name
			Toolbar.Controls.Add (new MaxToolbarSeparator());

			ddIcons = new MaxToolbarDropdown();

			ddIcons.Text = m_StrResMgr.GetString(-1, "GEN_APPT_ICON");
			ddIcons.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_ICON");
			ddIcons.CssClass = "ddmenuiconlist";
			ddIcons.ContainerCssClass = "ddmenuiconlist_container";

			// Starts with icon 0; Page_Load replaces it with the entry's own icon on the first
			// request.
			ddIcons.ImageUrl = string.Format(@"{0}ahtype0{1}.gif", sDlgImageLocation, 0);
			ddIcons.DownArrowImageUrl = Request.ApplicationPath + "/images/ddm_downarrow.gif";

			// Ten icon commands with iconid 0 to 9; each uses the same ahtype0{n}.gif pattern as
			// BuildIconImageUrl, and all share iconCommand_Click.
			for (int i=0; i<10; i++)
			{
				string imgUrl = string.Format(@"{0}ahtype0{1}.gif", sDlgImageLocation, i);
				MaxToolbarDropdownCommand cmd = new MaxToolbarDropdownCommand();
				cmd.ImageUrl = imgUrl;
				cmd.Text = "&nbsp;";
				cmd.CssClass = "iconcmd";
				cmd.Attributes.Add("iconid",i.ToString());
				cmd.Click += new EventHandler(iconCommand_Click);

				ddIcons.Controls.Add(cmd);
			}

			Toolbar.Controls.Add (ddIcons);

			// Separater
			Toolbar.Controls.Add (new MaxToolbarSeparator());
			btnCompleted = new MaxToolbarToggleButton (sDlgImageLocation + "toolbar_appComplete.gif");

			btnCompleted.Tooltip = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED_TOOLTIP");
			btnCompleted.Text = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED");

			btnCompleted.Click += new EventHandler(btnCompleted_Click);

			Toolbar.Controls.Add (btnCompleted);
			btnPersonalAppt = new MaxToolbarToggleButton (sDlgImageLocation + "toolBar_appIncomplete.gif");
			btnPersonalAppt.Tooltip = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
			btnPersonalAppt.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");

			btnPersonalAppt.Click += new EventHandler(btnPersonalAppt_Click);

			Toolbar.Controls.Add (btnPersonalAppt);
			Toolbar.Controls.Add (new LiteralControl("</div>"));

			User loggedInUser = (User) this.Session["loggedInUser"];
			// Tab layout comes from config/DialogTabs.xml, loaded with no access rights passed.
			mainTab =
				WindowTabs.LoadFromXML (DialogId, sDialogMetaServerDataLocation, sDlgTabMetaFileLoc, (MaxWindowTabAccessRight[])null);
			foreach (MaxWindowTab tab in this.WindowTabs.Controls)
			{
				// Get Strings for the Tab
				string mstring = this.m_StrResMgr.GetString(-1, "GEN_DLG_TAB_APPT_" + tab.ID.ToUpper());
				// Tab text is looked up as "GEN_DLG_TAB_APPT_" plus the upper-cased tab ID; a null
				// result keeps the text loaded from XML.
				if (mstring != null) tab.Text = mstring;
			}
		}

		/// <summary>
		/// Flips the toggle, then stores 1 or 0 in PersonalActivity on the session copy. Expects
		/// "CurrentAppointment" to be in session already.
		/// </summary>
		private void btnPersonalAppt_Click(object sender, EventArgs e)
		{
			btnPersonalAppt.Toggled = !btnPersonalAppt.Toggled;
			SetPersonalIcons();
			CurrentEntry = (Appointment) Session["CurrentAppointment"];
			CurrentEntry.PersonalActivity.Value = btnPersonalAppt.Toggled?1:0;
			Session["CurrentAppointment"] = CurrentEntry;
		}

		/// <summary>
		/// Reads the chosen icon number from the command's iconid attribute, saves it on the
		/// session copy and redraws the dropdown image from it.
		/// </summary>
		private void iconCommand_Click(object sender, EventArgs e)
		{
			MaxToolbarDropdownCommand ddCmd = (MaxToolbarDropdownCommand) sender;
			string iconUrlBase = Request.ApplicationPath + "/images/TabbedDialogs/";

			CurrentEntry = (Appointment) Session["CurrentAppointment"];
			int iconID = Convert.ToInt32(ddCmd.Attributes["iconid"]);
			CurrentEntry.IconType.Value = iconID;
			Session["CurrentAppointment"] = CurrentEntry;
			ddIcons.ImageUrl = BuildIconImageUrl();
		}

		/// <summary>
		/// SetCompleted reads the new toggle state, so the flip must happen first.
		/// </summary>
		private void btnCompleted_Click(object sender, EventArgs e)
		{
			btnCompleted.Toggled = !btnCompleted.Toggled;
			SetCompleted();
		}

		/// <summary>
		/// Chooses image, text and tooltip from the toggle state, using completed or uncompleted
		/// resources.
		/// </summary>
		private void SetCompletedIcons ()
		{
			// Set the Button Icons
			string sUrl = Request.ApplicationPath + "/images/TabbedDialogs/";

			string sText;
			string sTooltip;
			string sImage;
			if (btnCompleted.Toggled)
			{
				sImage = sUrl + "toolBar_appComplete.gif";
				sText = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED");
				sTooltip = m_StrResMgr.GetString(-1, "GEN_APPT_COMPLETED_TOOLTIP");
			}
			else
			{
				sImage = sUrl + "toolBar_appIncomplete.gif";
				sText = m_StrResMgr.GetString(-1, "GEN_APPT_UNCOMPLETED");
				sTooltip = m_StrResMgr.GetString(-1, "GEN_APPT_UNCOMPLETED_TOOLTIP");
			}

			btnCompleted.Tooltip = sTooltip;
			btnCompleted.ImageUrl = sImage;
			btnCompleted.Text = sText;

		}
		/// <summary>
		/// Only the image changes with the toggle state; text and tooltip use the same resource
		/// either way.
		/// </summary>
		private void  SetPersonalIcons()
		{
			string sUrl = Request.ApplicationPath + "/images/TabbedDialogs/";

			string sText;
			string sTooltip;
			string sImage;

			if (btnPersonalAppt.Toggled)
			{
				sImage = sUrl + "toolBar_appComplete.gif";
				sText = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
				sTooltip = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
			}
			else
			{
				sImage = sUrl + "toolBar_appIncomplete.gif";
				sText = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
				sTooltip = m_StrResMgr.GetString(-1, "GEN_ACTIONPLAN_PERSONALAPPT");
			}

			btnPersonalAppt.Tooltip = sTooltip;
			btnPersonalAppt.ImageUrl = sImage;
			btnPersonalAppt.Text = sText;

		}
		/// <summary>
		/// Updates the icons, then writes Completed as 1 or 0 into the session copy, so the value
		/// survives the round trip.
		/// </summary>
		private void SetCompleted()
		{
			SetCompletedIcons();

			// Store and protect the value for roundtrip
			CurrentEntry = (Appointment) Session["CurrentAppointment"];
			CurrentEntry.Completed.Value = btnCompleted.Toggled?1:0;
			Session["CurrentAppointment"] = CurrentEntry;
		}
		#endregion
	}
}
