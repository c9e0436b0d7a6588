/*
 * Shows a read-only summary of one mobile sync category for the signed-in user, picked by the
 * "setting" query value. Page_Load checks access, sets the localized button texts, builds data
 * access objects from the session's address book master and login string, and reads the user's
 * sync setting record on every request. On the first request only, PreparePage fills the shared
 * panel labels for the chosen category, using GetTime to turn stored minute counts into month,
 * week or day text. The OK button returns to Default.aspx, and Edit opens EditSyncSettings.aspx
 * with the same setting value.
 */
using System;
using System.Web.UI;

using System.Web.Mobile;
using System.Web.UI.MobileControls;

using Valraria;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.MaxMobile
{
	/// <summary>
	/// Code Behind class for MaxMobile  page.
	/// </summary>
	public class SyncSettings :  System.Web.UI.MobileControls.MobilePage
	{

		#region controls

		protected DeviceSpecific	iPhone;
		protected DeviceSpecific	DeviceSpecific1;
		/// <summary>
		/// Every label, link and command used below is looked up by ID in this panel's Content, so
		/// renaming an ID in the markup leaves FindControl returning null and the cast call
		/// failing.
		/// </summary>
		protected Panel				SyncSettingsPanel;
		protected Form				SyncSettingsForm;

		#endregion

		#region global vars

		// data objects
		private AddressBookMaster	abMaster;
		/// <summary>
		/// Its UserId picks which sync setting record is read in Page_Load.
		/// </summary>
		private User				CurrentUser;
		private MECISyncScheduleAccess syncScheduleAccess;
		/// <summary>
		/// Read in Page_Load before the postback check; PreparePage reads its on/off flags,
		/// favorite list keys and minute counts.
		/// </summary>
		private MobileSyncSetting maxMobileSyncSetting;
		/// <summary>
		/// Used only to list favorite lists by entity type, so a stored list key can be shown by
		/// name.
		/// </summary>
		private FavoriteListAccess	oFavoriteListAccess;

		/// <summary>
		/// Assigned in SetInterfaceStrings from the session; PreparePage and GetTime call it, so
		/// SetInterfaceStrings has to run before them.
		/// </summary>
		private StrResourceMgr		m_StrMgr;

		/// <summary>
		/// Raw "setting" query value. It chooses the PreparePage block and is passed on to the edit
		/// page. A value matching no block leaves the labels as the markup defines them.
		/// </summary>
		private string	setting;
		#endregion

		#region Profile and Application properties

		/// <summary>
		/// Typed casts of the current context's profile and application instance.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) Context.Profile;}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		#endregion

		////////////////////////////////////////////////////////////////////////
		private void SetInterfaceStrings()
		{
			// The string manager has to be in the session already, since GetString is called on it
			// right away.
			m_StrMgr = (StrResourceMgr) Session["StringResourceMgr"];

			((Command) this.SyncSettingsPanel.Content.FindControl("btnOk")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OK");
			((Command) this.SyncSettingsPanel.Content.FindControl("btnEdit")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_EDIT");

			// Runs after the button texts are set, binding the page and its child controls.
			this.DataBind();
		}

		////////////////////////////////////////////////////////////////////////
		protected void Page_Load(Object sender, EventArgs e) 
		{
			// Access is checked before any session-held object is read.
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();

			BackLinkManagement.Set(this, "blMaxMobileSyncSettingsPage");

			// The same login string creates both the favorite list access and the sync schedule
			// access below.
			String loginString = SessionManagement.LoginString(this);

			abMaster = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);

			oFavoriteListAccess = abMaster.CreateFavoriteListAccess(loginString);

			syncScheduleAccess = abMaster.CreateMECISyncScheduleAccess(loginString);
			// The record is read on postbacks too, although only PreparePage uses it.
			maxMobileSyncSetting = syncScheduleAccess.ReadMobileSyncSetting(CurrentUser.UserId.Value, false);

			// If the query has no "setting" key, Request returns null here and the ToString call
			// throws a NullReferenceException.
			setting = this.Request["setting"].ToString();


			// Labels are filled only on the first request; on a postback the button handlers
			// redirect.
			if(!this.IsPostBack)
				PreparePage();

		}

		////////////////////////////////////////////////////////////////////////
		private void PreparePage()
		{

			// Each block is a separate, case-sensitive equality test. The values differ, so at
			// most one block runs.
			if( setting == "ABook" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ABOOK_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM");
			
				// The on/off flag chooses the status text and whether the options link is shown
				// and pointed at SyncOptions.aspx for this category.
				if(maxMobileSyncSetting.AbEntrySync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = true;
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ABOOK_OPTIONS");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).NavigateUrl = "SyncOptions.aspx?setting=ABook";
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;
				}

				// Lists the favorite lists for the key of a new AbEntry, then matches them against
				// the stored address-book list key.
				FavoriteListList abFavoriteLists = oFavoriteListAccess.ReadList(Search.KEY(new AbEntry().Key));
				foreach(FavoriteList oFavList in abFavoriteLists)
				{
					// If no list matches, lblSyncFavList keeps its markup text. If several match,
					// the last one in the list sets the name.
					if(oFavList.Key == maxMobileSyncSetting.AbEntryFavListKey.Value)
						((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFavList")).Text = oFavList.Name.Value;
				}

			}

			// Same pattern as the address-book block, using the opportunity flag and favorite list
			// key.
			if( setting == "Opp" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPP_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM");
			
				if(maxMobileSyncSetting.OppSync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = true;
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPP_OPTIONS");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).NavigateUrl = "SyncOptions.aspx?setting=Opp";
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;
				}

				FavoriteListList oppFavoriteLists = oFavoriteListAccess.ReadList(Search.KEY(new Opportunity().Key));
				foreach(FavoriteList oFavList in oppFavoriteLists)
				{
					if(oFavList.Key == maxMobileSyncSetting.OppFavListKey.Value)
						((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFavList")).Text = oFavList.Name.Value;
				}

				// Hides Edit when address-book sync is off, whatever OppSync holds. The CSCase,
				// Notes and Doc blocks use the same test.
				if(!maxMobileSyncSetting.AbEntrySync.Value )
					((Command) this.SyncSettingsPanel.Content.FindControl("btnEdit")).Visible = false;
			}

			// Same pattern again, with the case flag, options link and favorite list key.
			if( setting == "CSCase" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CSCASE_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM");
			
				if(maxMobileSyncSetting.CSCaseSync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = true;
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CSCASE_OPTIONS");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).NavigateUrl = "SyncOptions.aspx?setting=CSCase";
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;
				}

				FavoriteListList cscaseFavoriteLists = oFavoriteListAccess.ReadList(Search.KEY(new CSCase().Key));
				foreach(FavoriteList oFavList in cscaseFavoriteLists)
				{
					if(oFavList.Key == maxMobileSyncSetting.CSCaseFavListKey.Value)
						((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFavList")).Text = oFavList.Name.Value;
				}

				if(!maxMobileSyncSetting.AbEntrySync.Value)
					((Command) this.SyncSettingsPanel.Content.FindControl("btnEdit")).Visible = false;
			}

			// Notes shows a from period built by GetTime, and no options link or favorite list.
			if( setting == "Notes" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_NOTES_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = String.Format(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_DATE"), GetTime(maxMobileSyncSetting.NotesSyncFromMinutes.Value));

				((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;

				// Only the on/off status text depends on NotesSync; the from period is shown
				// either way.
				if(maxMobileSyncSetting.NotesSync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
				}
				if(!maxMobileSyncSetting.AbEntrySync.Value)
					((Command) this.SyncSettingsPanel.Content.FindControl("btnEdit")).Visible = false;
			}

			// Doc has no period, so the from label is hidden rather than filled.
			if( setting == "Doc" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DOC_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Visible = false;

				if(maxMobileSyncSetting.DocSync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = true;
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DOC_OPTIONS");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).NavigateUrl = "SyncOptions.aspx?setting=Doc";
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
					((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;
				}
				if(!maxMobileSyncSetting.AbEntrySync.Value)
					((Command) this.SyncSettingsPanel.Content.FindControl("btnEdit")).Visible = false;
			}

			// Appt and Tasks are the only blocks that fill and show lblSyncTo, each formatting its
			// from and to minute counts through GetTime.
			if( setting == "Appt" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_APPT_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = String.Format(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_DATE"), GetTime(maxMobileSyncSetting.ApptSyncFromMinutes.Value));
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncTo")).Text = String.Format(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TO_DATE"), GetTime(maxMobileSyncSetting.ApptSyncToMinutes.Value));
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncTo")).Visible = true;

				((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;

				if(maxMobileSyncSetting.ApptSync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
				}
				// lblInclude is made visible only when the flag is set; otherwise it keeps its
				// markup visibility.
				if(maxMobileSyncSetting.IncludePrivateAppt.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblInclude")).Visible = true;
					((Label) this.SyncSettingsPanel.Content.FindControl("lblInclude")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_APPT_INCLUDE");
				}
			}

			// Mirrors the Appt block, using the task minute counts and the carry-forward flag.
			if( setting == "Tasks" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TASKS_SETTINGS");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Text = String.Format(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_FROM_DATE"), GetTime(maxMobileSyncSetting.TasksSyncFromMinutes.Value));
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncTo")).Text = String.Format(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TO_DATE"), GetTime(maxMobileSyncSetting.TasksSyncToMinutes.Value));
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncTo")).Visible = true;

				((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;

				if(maxMobileSyncSetting.TasksSync.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_ON");
				}
				else
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncOnOff")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OFF");
				}
				if(maxMobileSyncSetting.CarryForwardUnfinishedTasks.Value)
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblInclude")).Visible = true;
					((Label) this.SyncSettingsPanel.Content.FindControl("lblInclude")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_TASKS_INCLUDE");
				}
			}

			// Conflict sets neither lblSyncOnOff nor lblSyncFavList, and leaves btnEdit visible.
			if( setting == "Conflict" )
			{
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncSettings")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CONFLICT");
				((Label) this.SyncSettingsPanel.Content.FindControl("lblSyncFrom")).Visible = false;
				((Link) this.SyncSettingsPanel.Content.FindControl("linkSyncOptions")).Visible = false;

				// Conflict handling uses the "Sync" label to show which side wins. Any value other
				// than "ValrariaCRM" shows the other override text.
				if(maxMobileSyncSetting.ConflictResolution.Value == "ValrariaCRM")
				{
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_VALRARIA_OVERRIDE");
				}
				else
				{	
					((Label) this.SyncSettingsPanel.Content.FindControl("lblSync")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_MAXMOBILE_OVERRIDE");

				}

			}
		}

		////////////////////////////////////////////////////////////////////////
		private string GetTime(int time)
		{
			// Converts a minute count to text in the largest unit that divides it exactly, testing
			// months, then weeks, then days.
			int timeQty;
			// Stays empty when no unit divides the count; for example, 90 gives "", so the
			// formatted label gets no period text.
			string returnString = "";

			// 43200 = 30 × 1440. Example: 86400 % 43200 = 0, so the result is "2" plus the months
			// string.
			int monthRemainder = time % 43200;

			// Months are tested first, so 302400, which is both 7 × 43200 and 30 × 10080, comes
			// out as 7 months. Zero also lands here, giving "0" months.
			if(monthRemainder == 0)
			{
				timeQty = time / 43200;
				returnString = timeQty.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_MONTHS");
			}
			else
			{
				// 10080 = 7 × 1440. Example: 20160 is not a multiple of 43200, but 20160 % 10080 =
				// 0, giving 2 weeks.
				int weekRemainder = time % 10080;

				if( weekRemainder == 0)
				{
					timeQty = time / 10080;
					returnString = timeQty.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_WEEKS");
				}
				else
				{
					// Example: 4320 is not a multiple of 10080, but 4320 % 1440 = 0, giving 3
					// days.
					int dayRemainder = time % 1440;

					if(dayRemainder == 0)
					{
						timeQty = time / 1440;
						returnString = timeQty.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DAYS");
					}
				}
			}
			return returnString;
		}

		/// <summary>
		/// Returns to Default.aspx without changing any setting.
		/// </summary>
		protected void btnOk_Click(object sender, EventArgs e)
		{
			RedirectToMobilePage("Default.aspx");
		}

		/// <summary>
		/// Passes the current setting value on unchanged, so the edit page opens on the same
		/// category.
		/// </summary>
		protected void btnEdit_Click(object sender, EventArgs e)
		{
			RedirectToMobilePage("EditSyncSettings.aspx?setting="+setting);
		}

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent has no body, so this only passes on to base.OnInit.
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}

		#endregion
	}
}
