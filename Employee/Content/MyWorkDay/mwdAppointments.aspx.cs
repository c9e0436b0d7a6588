/*
 * Shows the signed-in user's appointments for one day in a grid and lets the user toggle whether
 * each one is completed. Page_Load runs three steps in order. LoadSettings reads the login, the
 * address book and the user from session and settles the shown date. CompleteAppt flips the
 * completed flag of an appointment posted back through a hidden field. LoadAppointments reads the
 * day's list, adding unfinished earlier items when carry-forward is on, then binds it through
 * CreateDataView. That method sorts the items, builds each row's HTML and gathers the client-side
 * arrays the checkbox script reads.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee.Comparers;

namespace Valraria.Employee.Content.MyWorkDay
{
	/// <summary>
	/// Summary description for mwdAppointments.
	/// </summary>
	public class mwdAppointments : Page, IRequiresSessionState
	{
		protected HtmlGenericControl pageTitle;
		/// <summary>
		/// Holds the URL-encoded key of the appointment to toggle; CompleteAppt reads it and sets
		/// it back to empty on every pass.
		/// </summary>
		protected HtmlInputHidden appToComplete;
		/// <summary>
		/// Read with Convert.ToBoolean, so it must hold text such as "True" or "False"; other text
		/// throws inside the try in CompleteAppt and the update does not happen.
		/// </summary>
		protected HtmlInputHidden forAllUsers;
		protected HtmlInputHidden forAllOccurences;
		protected Label Label1;
		protected DataGrid apptsGrid;
		protected HtmlForm Form1;

		#region private members
		private string LoginString;
		private AddressBookMaster m_maxAb;
		private User CurrentUser;
		/// <summary>
		/// Day whose appointments are listed; LoadSettings takes it from the query string, then the
		/// session, then today.
		/// </summary>
		private DateTime CurDate;
		#endregion

		#region set globalization strings
		/// <summary>
		/// Filled in OnInit and used again by LoadAppointments to pick the heading text.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;
		private void SetInterfaceStrings() 
		{
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " + m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT_MODE_TITLE");
			Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT");
		}
		#endregion

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get {return (System.Web.Profile.DefaultProfile) Context.Profile;}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get {return (ASP.global_asax)Context.ApplicationInstance;}
		}

		#region Events
		/// <summary>
		/// Order matters: CompleteAppt needs the login, address book and user from LoadSettings,
		/// and the toggle runs before the read so the grid shows the new state.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
        {
			try
			{
				// first load all the settings
				LoadSettings();

				// then complete the appt if there is one to complete
				CompleteAppt();

				// load the user's appts
				LoadAppointments();
			}
			catch 
			{
			}
		}
		#endregion

		#region helpers
		private void LoadSettings ()
		{
			try 
			{
				//get loginstring
				LoginString = UserAccess.CheckLogin(this);

				// get the information from the session
				m_maxAb = (AddressBookMaster)Session["maxAb"];

				CurrentUser = (User)Session["loggedInUser"];
			}
			catch 
			{
				// When the session values can't be read, the page output is replaced by a script
				// that reloads the top window. The return leaves only LoadSettings; later steps
				// still run, and anything they throw is caught by Page_Load.
				Controls.Clear();
				Controls.Add (new LiteralControl (SessionVars.ScriptEnclose("top.window.location.reload(true);")));
				return;
			}

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// check if we need to change the date settings
			object reqDateO = Request.QueryString["curDate"];

			// Session value is the fallback; a curDate query value, if present, overrides it
			// below.
			if (Session["lastMyWorkDay"] == null)
			{
				CurDate = DateTime.Today;
			}
			else
			{
				CurDate = (DateTime)Session["lastMyWorkDay"];
			}

			try 
			{
				if (reqDateO != null) 
				{
					// A curDate value that won't parse throws here, so the earlier date stays and
					// the session is left unchanged.
					CurDate = DateTime.Parse(reqDateO.ToString());
					Session["lastMyWorkDay"] = CurDate;
				}
			}
			catch (Exception){}
			
			// Copies the chosen date into the parent frame's curDate field; the script-side try
			// keeps a missing field from raising an error.
			Controls.Add (new LiteralControl (SessionVars.ScriptEnclose("try{parent.document.getElementById('curDate').value='" + CurDate.ToShortDateString() + "';}catch(e){} ")));
		}

		private void CompleteAppt ()
		{
			if (appToComplete.Value != "") 
			{
				string appKey = Server.UrlDecode (appToComplete.Value);

				AppointmentAccess appAccess = m_maxAb.CreateAppointmentAccess( LoginString );

				// The posted key is turned into this user's own key before the lookup, and only
				// the first match is changed.
				string userKey = appAccess.TranslateKeyForUser(appKey, CurrentUser.UserId.Value);

				AppointmentList tempAppList = appAccess.ReadListSpecial (userKey, "", "", "", "", false, MaxData.GetLimitForAppsAndTasks());

				if (tempAppList.Count > 0) 
				{
					Appointment tempApp = tempAppList.Item(0);

					// Any nonzero value becomes 0 and 0 becomes 1, so each post toggles the state.
					tempApp.Completed.Value = tempApp.Completed.Value == 0 ? 1 : 0;

					try
					{
						appAccess.Update (tempApp, Convert.ToBoolean(forAllUsers.Value), Convert.ToBoolean(forAllOccurences.Value));
					}
					catch 
					{
					}
				}
			}
			// Cleared on every request so a later postback doesn't toggle the same appointment
			// again.
			appToComplete.Value = "";
		}
		#endregion

		#region LoadAppointments
		private void LoadAppointments ()
		{
			try 
			{
				Trace.IsEnabled = false;
				Trace.TraceMode = TraceMode.SortByTime;
				Trace.Write("LoadAppointments started.");

				// The sorted user list is fetched once per session and reused for every later
				// load.
				if (Session["__optionAccessUserCache"] == null)
				{
					OptionAccess optionAccess = m_maxAb.CreateOptionAccess(Session["loginString"] as string);
					Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
				}

				AppointmentAccess appAccess = m_maxAb.CreateAppointmentAccess(LoginString);

				appAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

				AppointmentList userAppointments = null;
				AppointmentList adjustedList;   // we need this to combine two types of appointments
				
				// decide whether or not to carry forward tasks
				bool carryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1;
				if (Session["HotlistCarryForward"] != null)
					carryForward = Convert.ToBoolean(Session["HotlistCarryForward"]);

				Trace.Write("Before 1st Readlist");

          int limitVal = MaxData.GetLimitForAppsAndTasks();

          // Three cases. Carry-forward off: only this single-day read runs and is shown as is.
          // Carry-forward on for today: both reads run. Carry-forward on for another day: only the
          // range read runs and dayAppointments stays null.
          if (CurDate == DateTime.Today || carryForward == false)
          {
				
              userAppointments = appAccess.ReadListForMyWorkDay (((MxObject)CurrentUser).Key, 
																 MaxData.ParseStringToMxDate(CurDate.ToShortDateString()), 
																 MaxData.ParseStringToMxDate(CurDate.ToShortDateString()), 
																 false, 
                                       limitVal);
			}

			if (carryForward == true)
			{
				Trace.Write("Before 2nd Readlist");

				// When carrying forward, the unfinished appointments from 1900-01-01 through the
				// chosen day are read, and the completed ones of the single-day read above are added.
				AppointmentList dayAppointments = userAppointments;
				userAppointments = appAccess.ReadListForMyWorkDay (((MxObject)CurrentUser).Key, 
																   MaxData.ParseStringToMxDate(new DateTime(1900, 1, 1).ToShortDateString()), 
																   MaxData.ParseStringToMxDate(CurDate.ToShortDateString()), 
																   true, 
                                                                   limitVal);

				adjustedList = new AppointmentList();

				foreach (Appointment app in userAppointments)
					adjustedList.Add (app);
				// Only completed items from the single-day read are added after the range results.
				if (dayAppointments != null)
					foreach (Appointment app in dayAppointments)
						if (app.Completed.Value != 0)
							adjustedList.Add (app);
			}
			else
			{
				adjustedList = userAppointments;
			}
				 
			Trace.Write("Appointments read from the DB");

			// The heading switches to the no-appointments text when the merged list is empty.
			if (adjustedList.Count == 0)
				Label1.Text = m_StrResMgr.GetString(-1, "GEN_MWD_NO_APPT");
			else
				Label1.Text = m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_APPT");
			
			apptsGrid.DataSource = CreateDataView (adjustedList);
			Trace.Write("DataView created");
			apptsGrid.DataBind ();

			}
			catch (Exception lae)
			{
				// On any failure the message is written into the response and the grid is left
				// unbound.
				Response.Write ("LoadAppointments exception: " + lae.Message);
				return;
			}

			Trace.Write("Done.");
		}
		#endregion

		#region CreateDataView
		/// <summary>
		/// Sorts the list, then builds a three-column table. The Icon column holds the raw icon
		/// number, which apptsGrid_ItemDataBound later turns into an image.
		/// </summary>
		private DataView CreateDataView (AppointmentList apptList)
		{
			apptList = SortAppointmentsByStartDate (apptList);

			// Create Columns
			DataColumn[] columns = new DataColumn[3];
			columns [0] = new DataColumn ("Icon");
			columns [1] = new DataColumn ("Activity");
			columns [2] = new DataColumn (" ");
			
			// setup the table
			DataTable apptTable = new DataTable ("Appointments");
			apptTable.Columns.AddRange (columns);

			// we need to send javascript for the user to click the appts and complete or open the complete ones
			if (IsClientScriptBlockRegistered ("startupScriptBlock") == false) 
			{
				Response.Write (SessionVars.ScriptEnclose( "\r\n\t\t\t\t\t\tvar GroupApps = []; \r\n\t\t\t\t\t\tvar RecApps = [];\r\n\t\t\t\t\t\tvar ApptInfo = [];\r\n\t\t\t\t\t\tvar GroupAppKeys = []; \r\n\t\t\t\t\t\tvar RecAppKeys = [];\r\n\t\t\t\t\t\tvar RecAppDates = [];"));
				RegisterClientScriptBlock ("startupScriptBlock", "");
			}

			// add the info for the "completing appts" script here
			StringBuilder apptInfoBlockScript = new StringBuilder ();

			// fill up the table
			foreach (Appointment appt in apptList) 
			{
				// CompleteCheck appends this appointment's script entries, so ApptInfo follows the
				// same sorted order as the rows.
				object [] values = { appt.IconType.Value, AppointmentLink(appt), CompleteCheck(apptInfoBlockScript, appt) };
				apptTable.Rows.Add (values);
			}
			
			// register the script
			RegisterClientScriptBlock("apptInfoBlock", SessionVars.ScriptEnclose(apptInfoBlockScript.ToString()));

			return new DataView (apptTable);
		}
		#endregion

		#region AppointmentLink
		/// <summary>
		/// Builds a header showing the date in the user's chosen short or long format, followed by
		/// a link that opens the appointment. Its key is URL-encoded for the script call, and its
		/// text is HTML-encoded.
		/// </summary>
		private string AppointmentLink (Appointment appt)
		{
			string linkKey = Server.UrlEncode(appt.Key);
			
			// the text preceding the appt link
			string apptText = "<div id=mwd_objHeader>";

			// is date to be shown in short date format
			if (CurrentUser.Calendar.UseShortDateFormat.Value == true)
			{
				apptText += MaxData.ParseMxDateToDate (appt.DateTime);
			}
			else
			{
				apptText += MaxData.ParseMxDateToLongDate (appt.DateTime);
			}
			
			// its possible that we aren't using day view, so take the date value only if the time value is 12 AM
			DateTime tempDateTime = DateTime.Parse(appt.DateTime.Value);
			// Midnight is treated as "no time". A 9:30 AM item gets ", 9:30 AM"; a 12:00 AM item
			// shows the date only. The match is on the short time text in the current culture.
			if (tempDateTime.ToShortTimeString() != "12:00 AM")
				apptText += ", " + DateTime.Parse (appt.DateTime.Value).ToShortTimeString();

			apptText += "</div><font face=wingdings>§</font> "; // §

			HtmlTag apptLink = new HtmlTag ("a");
			apptLink.AddAttribute ("href", "#");
			apptLink.AddAttribute ("class", "mwd_link");
			apptLink.AddAttribute ("onclick", string.Format ("openApp(\"{0}\");return false; ", linkKey));
			apptLink.SetText (Server.HtmlEncode (appt.Text.Value));

			return apptText + apptLink.Code;
		}
		#endregion

		#region CompleteCheck
		/// <summary>
		/// Returns a checkbox image whose picture and alt text reflect the current state. A click
		/// passes the encoded key and the record id to completeAppt.
		/// </summary>
		private string CompleteCheck (StringBuilder apptInfoBlockScript, Appointment appt)
		{
			string linkKey = Server.UrlEncode (appt.Key);

			// prepare the script for completing the appointment or uncompleting it
			PrepareCompleteInfo (apptInfoBlockScript, appt);
			
			string imageSrcName = (appt.Completed.Value==0) ? Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon;
			string eventHandler = (appt.Completed.Value==0) ? "completed" : "uncompleted";
			string clickScript = string.Format ("completeAppt (\"{0}\", \"{1}\");", linkKey, appt.RecordId.Value);
			// create image w checkbox
			ImageTag img = new ImageTag (imageSrcName, clickScript);
			img.AddAttribute ("style", "cursor:hand");
			img.AddAttribute ("alt", "Click checkbox to mark the appointment " + eventHandler);
			return img.Code;
		}

		// this function prepares the script for completing an appointment or missing group, recurring, or completed group and recurring appointments
		private void PrepareCompleteInfo (StringBuilder apptInfoBlockScript, Appointment appt)
		{
			bool isGroup = appt.Users.Count > 1;
			bool isRecurring = appt.IsRecurring.Value == 1;

			// The escaped quotes become \" inside the double-quoted script string, so the title's
			// quotes don't end it.
			string completionInfo = "\\\"" + Server.HtmlEncode(appt.Text.Value) + "\\\" on ";
			completionInfo += DateTime.Parse(appt.DateTime.DateValue).ToLongDateString() + " at ";
			completionInfo += DateTime.Parse(appt.DateTime.TimeValue).ToShortTimeString() + " ";
			// cater for vevent-style line breaks
			completionInfo = completionInfo.Replace("\r\n", "\\n");

			int apptKey = appt.RecordId.Value;

			// create the javascript to mark the appointment
			apptInfoBlockScript.AppendFormat (	"ApptInfo.push(\"{0}|{1}\");", apptKey, completionInfo );
			
			if (isGroup == true)
			{
				apptInfoBlockScript.AppendFormat (	"GroupApps.push('{0}');GroupAppKeys.push('{0}');", apptKey);
			}

			if (isRecurring == true)
			{
				apptInfoBlockScript.AppendFormat (	"RecApps.push('{0}');RecAppKeys.push('{0}');" + 
													"RecAppDates.push('{1}');", 
													apptKey, 
													appt.DateTime.DateValue);
			}
		}
		#endregion

		/// <summary>
		/// Skips the separator, footer and header rows. For item rows, the first cell's text is the
		/// icon number: "0" empties the cell, and any other value is parsed as an int and shown as
		/// that task icon.
		/// </summary>
		private void apptsGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			ListItemType  itemType = e.Item.ItemType; 
			if (itemType == ListItemType.Separator || 
					itemType == ListItemType.Footer)
				return;

			if (itemType == ListItemType.Header)
				return;

			TableCell cell = (TableCell)e.Item.Controls[0];
			string image = cell.Text.Trim();
			if (image != "0") 
			{
				Image iconImg = new Image();
				iconImg.ImageUrl = Images.ImageUrlOfTaskIcon(int.Parse(image));
				cell.Controls.Add (iconImg);
			}
			else 
			{
				cell.Text = "";
			}
		}
		
		/// <summary>
		/// Interface strings are set before base.OnInit, and the row handler is attached here so it
		/// is in place before Page_Load binds the grid.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();	
			InitializeComponent();
			apptsGrid.ItemDataBound += new DataGridItemEventHandler(apptsGrid_ItemDataBound);
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}

		#region utilities
		/// <summary>
		/// Copies the items into an ArrayList, sorts them with ApptComparer and rebuilds a new
		/// AppointmentList. ArrayList.Sort is not stable, so items the comparer ranks equal may
		/// change order.
		/// </summary>
		private AppointmentList SortAppointmentsByStartDate(AppointmentList apptList)
		{
			ArrayList sortedApptList = new ArrayList(apptList);
			sortedApptList.Sort (new ApptComparer());

			AppointmentList sorted = new AppointmentList();
			for (int i = 0; i < sortedApptList.Count; i++) 
			{
				sorted.Add ((Appointment)sortedApptList[i]);
			}
			return sorted;
		}
		#endregion
	}
}
