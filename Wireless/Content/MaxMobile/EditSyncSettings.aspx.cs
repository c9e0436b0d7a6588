/*
 * Lets a signed-in user view and change one area of their mobile sync settings, chosen by the
 * "setting" query-string value. On every request Page_Load checks access, sets the localized
 * button text and reads the user's stored MobileSyncSetting into a field. Only on the first
 * request does PreparePage fill the panel's controls from that object for the chosen area.
 * Pressing OK runs btnOk_Click, which reads the controls back into the same object, checks the
 * time and favorite-list input, saves the whole object and redirects to SyncSettings.aspx with the
 * same setting. Times are stored in minutes and shown as a count of days, weeks or 30-day months.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Wireless.Comparers;

namespace Valraria.Wireless.Content.MaxMobile
{
	public class EditSyncSettings : MobilePage
	{
		/// <summary>
		/// Protected control fields are matched by ASP.NET to the controls with the same IDs in the
		/// page markup; the child controls used below are found inside EditSyncSettingsPanel and
		/// ButtonPanel with FindControl.
		/// </summary>
		protected DeviceSpecific iPhone;
		protected DeviceSpecific DeviceSpecific1;
		protected Panel EditSyncSettingsPanel;
		protected DeviceSpecific DeviceSpecific4;
		protected Panel ButtonPanel;
		protected Form EditSyncSettingsForm;

		/// <summary>
		/// Per-request state filled by Page_Load and shared by PreparePage, PopulateFavoriteList
		/// and the click handlers; none of it lives past the request.
		/// </summary>
		AddressBookMaster abMaster = null;
		User CurrentUser = null;
		UserAccess pUserAccess = null;
		MECISyncScheduleAccess syncScheduleAccess = null;
		/// <summary>
		/// The user's sync settings as read from storage; the click handler changes only the fields
		/// for the current area and then saves this whole object.
		/// </summary>
		MobileSyncSetting maxMobileSyncSetting;
		FavoriteListAccess oFavoriteListAccess = null;
		/// <summary>
		/// Localized string source taken from session; every label, list item and warning on the
		/// page gets its text from it.
		/// </summary>
		RenvaZa.StrResourceMgr m_StrMgr = null;
		/// <summary>
		/// Query-string value naming the area being edited: "ABook", "Opp", "CSCase", "Notes",
		/// "Doc", "Appt", "Tasks" or "Conflict". Any other value leaves the panel unfilled, and OK
		/// then does nothing.
		/// </summary>
		string setting;

		/// <summary>
		/// Reads the string manager from session and labels the OK and Cancel buttons. It must run
		/// before PreparePage or the click handlers, because they all use m_StrMgr.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Load resource manager
			m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceMgr"];

			// Set text
			((Command)ButtonPanel.Content.FindControl("btnOk")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OK");
			((Command)ButtonPanel.Content.FindControl("btnCancel")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CANCEL");

			// Bind control
			this.DataBind();
		}

		/// <summary>
		/// Runs on every request, postbacks included. ASP.NET calls it before the button click
		/// events, so the click handlers can rely on the fields it sets.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The access check runs first, before any session data is read.
			SessionManagement.CheckAccess(this);

			SetInterfaceStrings();

			// Set back links
			BackLinkManagement.Clear(this, "blMaxMobileSyncSettingsPage");
			BackLinkManagement.Set(this, "blMaxMobileSyncEditSettingsPage");

			string sLogin = SessionManagement.LoginString(this);
			abMaster = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);

			pUserAccess = abMaster.CreateUserAccess(sLogin);
			oFavoriteListAccess = abMaster.CreateFavoriteListAccess(sLogin);
			syncScheduleAccess = abMaster.CreateMECISyncScheduleAccess(sLogin);	
			// The stored settings are read again on each postback, so an OK click changes a fresh
			// copy and not a cached one.
			maxMobileSyncSetting = syncScheduleAccess.ReadMobileSyncSetting(CurrentUser.UserId.Value,false);
			
			setting = this.Request["setting"].ToString();
			
			// On postback the controls already hold what the user entered. Calling PreparePage
			// again would reset them from the stored values before btnOk_Click reads them.
			if (this.IsPostBack)
			{
				return;
			}
			else
			{
				PreparePage();
			}
		}

		/// <summary>
		/// Sets the heading, the checkbox text and the checkbox state for the chosen area, then
		/// shows only the extra inputs that area uses. These are a favorite-list picker for ABook,
		/// Opp and CSCase, a from-time for Notes, from and to times plus an extra checkbox for Appt
		/// and Tasks, and a two-choice list for Conflict.
		/// </summary>
		private void PreparePage()
		{			
			if (setting == "ABook")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_ABOOK_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ABOOK_ENTRIES");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.AbEntrySync.Value ? true : false;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_");

				// The Key of a new AbEntry serves as the type key, so the picker offers only
				// favorite lists of that entity type. The stored list key picks the preselected
				// item.
				PopulateFavoriteList(new AbEntry().Key, maxMobileSyncSetting.AbEntryFavListKey.Value);
			}
			else if (setting == "Opp")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_OPP_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPP_ENTRIES");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.OppSync.Value ? true : false;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_");
				
				PopulateFavoriteList(new Opportunity().Key, maxMobileSyncSetting.OppFavListKey.Value);			
			}
			else if (setting == "CSCase")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_CSCASE_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CSCASE_CASES");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.CSCaseSync.Value ? true : false;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_");

				PopulateFavoriteList(new CSCase().Key, maxMobileSyncSetting.CSCaseFavListKey.Value);				
			}
			else if (setting == "Notes")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_NOTES_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_NOTES");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.NotesSync.Value ? true : false;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_");

				// Notes uses only the "from" time field; the "to" fields are not made visible in
				// this branch.
				TextBox txtTimeFrom = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeFrom");
				SelectionList ddlUnitFrom = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitFrom");

				txtTimeFrom.Visible = true;
				ddlUnitFrom.Visible = true;

				// For example, a stored 20160 minutes shows as "2" with Week(s) selected.
				PopulateTime(maxMobileSyncSetting.NotesSyncFromMinutes.Value, txtTimeFrom, ddlUnitFrom);

				((Label)EditSyncSettingsPanel.Content.FindControl("lblBeforeToday")).Visible = true;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblBeforeToday")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_BEFORE_TODAY");
			}
			else if (setting == "Doc")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_DOC_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_DOC");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.DocSync.Value ? true : false;

				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Visible = false;
				
			}
			else if (setting == "Appt")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_APPT_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_APPT");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.ApptSync.Value ? true : false;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_");

				// Appt and Tasks use both the from and to time fields. The same chkInclude
				// checkbox maps to IncludePrivateAppt here and to CarryForwardUnfinishedTasks in
				// the Tasks branch.
				TextBox txtTimeFrom = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeFrom");
				SelectionList ddlUnitFrom = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitFrom");

				txtTimeFrom.Visible = true;
				ddlUnitFrom.Visible = true;

				PopulateTime(maxMobileSyncSetting.ApptSyncFromMinutes.Value, txtTimeFrom, ddlUnitFrom);	
				
				((Label)EditSyncSettingsPanel.Content.FindControl("lblBeforeToday")).Visible = true;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblBeforeToday")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_BEFORE_TODAY");

				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncTo")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TO_");

				// The "to" time counts forward from today, while the "from" time above counts back
				// from today.
				TextBox txtTimeTo = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeTo");
				SelectionList ddlUnitTo = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitTo");

				txtTimeTo.Visible = true;
				ddlUnitTo.Visible = true;

				PopulateTime(maxMobileSyncSetting.ApptSyncToMinutes.Value, txtTimeTo, ddlUnitTo);
				
				((Label)EditSyncSettingsPanel.Content.FindControl("lblAfterToday")).Visible = true;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblAfterToday")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_AFTER_TODAY");

				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Visible = true;
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_APPT_INCLUDE");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Items[0].Selected = maxMobileSyncSetting.IncludePrivateAppt.Value ? true : false;
			}
			else if (setting == "Tasks")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_TASKS_SETTINGS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_TASKS");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected = maxMobileSyncSetting.TasksSync.Value ? true : false;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_");

				// Same layout as Appt, but it reads the Tasks fields of the settings object.
				TextBox txtTimeFrom = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeFrom");
				SelectionList ddlUnitFrom = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitFrom");

				txtTimeFrom.Visible = true;
				ddlUnitFrom.Visible = true;

				PopulateTime(maxMobileSyncSetting.TasksSyncFromMinutes.Value, txtTimeFrom, ddlUnitFrom);	
				
				((Label)EditSyncSettingsPanel.Content.FindControl("lblBeforeToday")).Visible = true;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblBeforeToday")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_BEFORE_TODAY");

				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncTo")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TO_");

				TextBox txtTimeTo = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeTo");
				SelectionList ddlUnitTo = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitTo");

				txtTimeTo.Visible = true;
				ddlUnitTo.Visible = true;

				PopulateTime(maxMobileSyncSetting.TasksSyncToMinutes.Value, txtTimeTo, ddlUnitTo);
				
				((Label)EditSyncSettingsPanel.Content.FindControl("lblAfterToday")).Visible = true;
				((Label)EditSyncSettingsPanel.Content.FindControl("lblAfterToday")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_AFTER_TODAY");

				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Visible = true;
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Items[0].Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TASKS_INCLUDE");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Items[0].Selected = maxMobileSyncSetting.CarryForwardUnfinishedTasks.Value ? true : false;
			}
			else if (setting == "Conflict")
			{
				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT_CONFLICT");
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Visible = false;

				((Label)EditSyncSettingsPanel.Content.FindControl("lblSyncFrom")).Visible = false;

				((SelectionList)EditSyncSettingsPanel.Content.FindControl("rblOverride")).Visible = true;
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("rblOverride")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_VALRARIA_OVERRIDE"), "0"));
				((SelectionList)EditSyncSettingsPanel.Content.FindControl("rblOverride")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_MAXMOBILE_OVERRIDE"), "1"));

				// Only the exact value "ValrariaCRM" selects the first option. Any other stored
				// value, including an empty one, shows the second option.
				if (maxMobileSyncSetting.ConflictResolution.Value == "ValrariaCRM")
				{
					((SelectionList)EditSyncSettingsPanel.Content.FindControl("rblOverride")).Items[0].Selected = true;
				}
				else
				{
					((SelectionList)EditSyncSettingsPanel.Content.FindControl("rblOverride")).Items[1].Selected = true;
				}
			}
		}		

		/// <summary>
		/// Populates the favourite list.
		/// </summary>
		/// <param name="typeKey">Type key.</param>
		/// <param name="favListKey">Fav list key.</param>
		private void PopulateFavoriteList(string typeKey, string favListKey)
		{
			// Get the all owner and groups of Current User
			// to check access
			ArrayList owners = new ArrayList();
			// The owner set holds the user's own key plus the key of every group the user belongs
			// to, and is matched against each favorite list's Owner below.
			owners.Add(CurrentUser.Key);
			GroupList allGroups = pUserAccess.ReadGroupList(CurrentUser);
			foreach (Group group in allGroups)
				owners.Add(group.Key);

			// Get FavouriteList by type;
			FavoriteListList allFavLists = oFavoriteListAccess.ReadList(Search.KEY(typeKey));
			// The lists are sorted before they are added, so the picker shows them in the order
			// FavoriteListComparer gives.
			allFavLists = SortFavoriteListList(allFavLists);

			((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Items.Clear();
			((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).SelectedIndex = 0;

			// Each list is added with its display name as text and its key as value. A list whose
			// key equals favListKey is marked selected; if no key matches, this loop marks no
			// item.
			foreach (FavoriteList fav in allFavLists)
			{
				// A list is shown if the user has the right to change other users' private
				// entries, or owns it directly or through a group, or its Owner is empty.
				bool accessable = CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
							  owners.Contains(fav.Owner.Value) ||
							  fav.Owner.Value == "";

				if (accessable)
				{
					((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Items.Add(new MobileListItem(fav.DisplayName, fav.Key));

					if (favListKey == fav.Key)
					{
						// The item just added is the last one, so its index is Count - 1.
						int pos = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Items.Count - 1;
						((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Items[pos].Selected = true;
					}
				}
			}
		}


		/// <summary>
		/// Sorts the favorite list list.
		/// </summary>
		/// <param name="fList">F list.</param>
		/// <returns></returns>
		private FavoriteListList SortFavoriteListList(FavoriteListList fList)
		{
			// Copying into an ArrayList lets the list be sorted with ArrayList.Sort and the
			// comparer. The sort is not stable, so lists the comparer ranks equal may swap places.
			ArrayList tempSortList = new ArrayList(fList);

			tempSortList.Sort(new FavoriteListComparer());

			// A new FavoriteListList is built in sorted order and returned; the caller uses only
			// this result.
			FavoriteListList sortedFList = new FavoriteListList();

			for (int i = 0; i < tempSortList.Count; i++)
			{
				sortedFList.Add((FavoriteList)tempSortList[i]);
			}

			return sortedFList;
		}


		/// <summary>
		/// Adds the Day(s), Week(s) and Month(s) units in that order, so their indexes 0, 1 and 2
		/// match ConvertTime. It then shows the stored minutes in the largest unit that divides
		/// them evenly, using 43200 minutes for a 30-day month, 10080 for a week and 1440 for a
		/// day.
		/// </summary>
		private void PopulateTime(int time, TextBox txtTime, SelectionList ddlUnit)
		{
			// The units are appended on every call, so this must run once per control per request.
			// PreparePage runs only on the first request, which keeps that rule.
			ddlUnit.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "MNU_MAXMOBILE_SYNC_DAYS"),"Day(s)"));
			ddlUnit.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "MNU_MAXMOBILE_SYNC_WEEKS"),"Week(s)"));
			ddlUnit.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "MNU_MAXMOBILE_SYNC_MONTHS"),"Month(s)"));

			int extractedTime;

			// Months are tried first, so 302400 minutes shows as 7 months and not 30 weeks. A
			// stored 0 also lands here and shows as 0 months.
			if (time % 43200 == 0)
			{
				extractedTime = time / 43200;
				txtTime.Text = extractedTime.ToString();
				ddlUnit.SelectedIndex = 2;
			}
			else if (time % 10080 == 0)
			{
				extractedTime = time / 10080;
				txtTime.Text = extractedTime.ToString();
				ddlUnit.SelectedIndex = 1;
			}
			else if (time % 1440 == 0)
			{
				extractedTime = time / 1440;
				txtTime.Text = extractedTime.ToString();
				ddlUnit.SelectedIndex = 0;
			}
		}


		/// <summary>
		/// Turns a typed count and a unit index into minutes: index 0 multiplies by 1440, 1 by
		/// 10080 and 2 by 43200. For example, "3" with index 2 gives 129600. An index outside 0 to
		/// 2 gives 0.
		/// </summary>
		private int ConvertTime(string time, int selectedIndex)
		{
			int convertedTime = 0;

			// Convert.ToInt32 throws a FormatException on non-numeric or empty text. Callers parse
			// the same text first inside their try blocks and limit it to 1 to 99, so the largest
			// result is 99 × 43200 = 4276800, well inside int range.
			if (selectedIndex == 0)
				convertedTime = Convert.ToInt32(time) * 1440;
			else if (selectedIndex == 1)
				convertedTime = Convert.ToInt32(time) * 10080;
			else if (selectedIndex == 2)
				convertedTime = Convert.ToInt32(time) * 43200;
			
			return convertedTime;
		}


		#region "Web Form Designer generated code"
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so any handlers it attaches are in place
		/// when the base init runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		#region "Events"
		/// <summary>
		/// Writes the posted control values into maxMobileSyncSetting for the current area only,
		/// saves the whole object for the user and returns to the settings list. If a check fails,
		/// it shows lblWarningMessage and stays on the page without saving.
		/// </summary>
		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			if (setting == "ABook")
			{
				// A negative SelectedIndex means no favorite list is chosen, for example when no
				// list passed the access filter and the picker is empty.
				if (((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).SelectedIndex < 0)
				{
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_NO_SELECTED_FAVLIST");					
				}
				else
				{
					maxMobileSyncSetting.AbEntrySync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;

					// Turning address book sync off also turns off opportunity, case, notes and
					// document sync in the same save. Appointment and task sync are not changed.
					if (!maxMobileSyncSetting.AbEntrySync.Value)
					{
						maxMobileSyncSetting.OppSync.Value = false;
						maxMobileSyncSetting.CSCaseSync.Value = false;
						maxMobileSyncSetting.NotesSync.Value = false;
						maxMobileSyncSetting.DocSync.Value = false;
					}

					// The selected item's value is the favorite list key set in
					// PopulateFavoriteList.
					maxMobileSyncSetting.AbEntryFavListKey.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Selection.Value;

					syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

					RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
				}		
			}
			else if (setting == "Opp")
			{
				if (((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).SelectedIndex < 0)
				{
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_NO_SELECTED_FAVLIST");					
				}
				else
				{
					maxMobileSyncSetting.OppSync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;
				
					maxMobileSyncSetting.OppFavListKey.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Selection.Value;

					syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

					RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
				}
			}
			else if (setting == "CSCase")
			{
				if (((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).SelectedIndex < 0)
				{
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_NO_SELECTED_FAVLIST");					
				}
				else
				{
					maxMobileSyncSetting.CSCaseSync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;
				
					maxMobileSyncSetting.CSCaseFavListKey.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlSyncFavList")).Selection.Value;

					syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

					RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
				}
			}
			else if (setting == "Notes")
			{
				TextBox txtTimeFrom = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeFrom");
				SelectionList ddlUnitFrom = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitFrom");

				// A non-numeric or empty entry makes Convert.ToInt32 throw, and the catch shows
				// the invalid-time warning. Any other exception inside this try, including one
				// from the save, shows the same warning.
				try
				{	int timeFrom = Convert.ToInt32(txtTimeFrom.Text);
				
					// The 1 to 99 range applies to the typed count whatever unit is chosen, so 99
					// months is allowed and 0 or 100 days is not.
					if (timeFrom < 1 || timeFrom > 99)
					{
						((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
						((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_INVALID_TIME");
					}
					else
					{	
						maxMobileSyncSetting.NotesSync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;
				
						// The unit index comes from the posted selection, and the text is parsed
						// again; it already passed the range check above.
						maxMobileSyncSetting.NotesSyncFromMinutes.Value = ConvertTime(txtTimeFrom.Text, ddlUnitFrom.SelectedIndex);

						syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

						RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
					}
				}
				catch
				{
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_INVALID_TIME");
				}				
			}
			else if (setting == "Doc")
			{			
				// Documents have no favorite list or time range, so only the on/off flag is saved.
				maxMobileSyncSetting.DocSync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;

				syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

				RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
			}
			else if (setting == "Appt")
			{
				TextBox txtTimeFrom = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeFrom");
				SelectionList ddlUnitFrom = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitFrom");

				TextBox txtTimeTo = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeTo");
				SelectionList ddlUnitTo = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitTo");

				try
				{	int timeFrom = Convert.ToInt32(txtTimeFrom.Text);
					int timeTo = Convert.ToInt32(txtTimeTo.Text);
				
					// Both times must be in range. If either is out of range, nothing is saved,
					// not even the checkbox states.
					if ( timeFrom < 1 || timeFrom > 99 ||
						timeTo < 1 || timeTo > 99 )
					{
						((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
						((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_INVALID_TIME");
					}
					else
					{	
						maxMobileSyncSetting.ApptSync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;
				
						maxMobileSyncSetting.ApptSyncFromMinutes.Value = ConvertTime(txtTimeFrom.Text, ddlUnitFrom.SelectedIndex);
						maxMobileSyncSetting.ApptSyncToMinutes.Value = ConvertTime(txtTimeTo.Text, ddlUnitTo.SelectedIndex);

						// For appointments the shared chkInclude checkbox sets IncludePrivateAppt.
						maxMobileSyncSetting.IncludePrivateAppt.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Items[0].Selected;

						syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

						RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
					}
				}
				catch
				{
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_INVALID_TIME");
				}		
			}
			else if (setting == "Tasks")
			{
				TextBox txtTimeFrom = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeFrom");
				SelectionList ddlUnitFrom = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitFrom");

				TextBox txtTimeTo = (TextBox)EditSyncSettingsPanel.Content.FindControl("txtTimeTo");
				SelectionList ddlUnitTo = (SelectionList)EditSyncSettingsPanel.Content.FindControl("ddlUnitTo");         

				try
				{	int timeFrom = Convert.ToInt32(txtTimeFrom.Text);
					int timeTo = Convert.ToInt32(txtTimeTo.Text);
					
					if ( timeFrom < 1 || timeFrom > 99 ||
						 timeTo < 1 || timeTo > 99 )
					{
						((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
						((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_INVALID_TIME");
					}
					else
					{
						maxMobileSyncSetting.TasksSync.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkSync")).Items[0].Selected;
				
						maxMobileSyncSetting.TasksSyncFromMinutes.Value = ConvertTime(txtTimeFrom.Text, ddlUnitFrom.SelectedIndex);
						maxMobileSyncSetting.TasksSyncToMinutes.Value = ConvertTime(txtTimeTo.Text, ddlUnitTo.SelectedIndex);		

						// For tasks the shared chkInclude checkbox sets
						// CarryForwardUnfinishedTasks.
						maxMobileSyncSetting.CarryForwardUnfinishedTasks.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("chkInclude")).Items[0].Selected;

						syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

						RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
					}
				}
				catch
				{
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
					((Label)EditSyncSettingsPanel.Content.FindControl("lblWarningMessage")).Text = m_StrMgr.GetString(-1, "MSG_MAXMOBILE_SYNC_INVALID_TIME");
				}			
			}
			else if (setting == "Conflict")
			{
				// The first radio item, added with value "0" in PreparePage, stores "ValrariaCRM";
				// anything else stores "MaxMobile". This matches the comparison PreparePage uses
				// to preselect an item.
				maxMobileSyncSetting.ConflictResolution.Value = ((SelectionList)EditSyncSettingsPanel.Content.FindControl("rblOverride")).Items[0].Selected ? "ValrariaCRM" : "MaxMobile";

				syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);

				RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
			}
		}

		/// <summary>
		/// Returns to the settings list for the same area without reading any control or saving
		/// anything.
		/// </summary>
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
		}
		#endregion
	}
}
