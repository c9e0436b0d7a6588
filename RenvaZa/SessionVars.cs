using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.IO;
using System.Data;
using Valraria;

using Valraria.Data;
using Valraria.Web;

namespace RenvaZa
{
	/// <summary>
	/// Holds the session key names used across the site, plus helpers for the search key list,
	/// browser alerts, error logging and per-session temp folders.
	/// </summary>
	public partial class SessionVars
	{
		// Login Session: 
		public const string Master = "maxAb";
		public const string PortalRootName = "PortalRootName";
		
		#region obsolete variables
		public const string MaxRecordsToReturnOBSOLETE = "MaxRecordsToReturn";
		public const string CurrentPageSizeOBSOLETE = "CURRENT_PAGESIZE";
		public const string DisplayBlankUDFsOBSOLETE = "DisplayBlankUDFs";
		public const string ShowUDFsInTreeOBSOLETE = "ShowUDFsInTree";
		#endregion


		// Email Session:
		public const string ShowAllNoteFilterValue = "showAllNoteFilterValue";
	    public const string SelectedTab = "_selectedTab";
		public const string SelectedShortcut = "_selectedShortcut";
		public const string ShortcutsDS = "_shortcutsDS";
		public const string LastSearchString = "lastSearchText";
		public const string LastSearchStringInSeassion = "lastSearchTextInSession";
		public const string CurrentLoginString = "loginString";
		public const string CurrentKeyListObject = "CurrentKeyListObject";
        public const string LastError = "lastErrorException";
		public const string AdvSearchFields = "advSearchFields";
		public const string AdvSearchValues = "advSearchValues";
		public const string AdvSearchValuesToChange = "advSearchValuesToChange";
		public const string LoggedInUser = "loggedInUser";
		public const string LoggedInUserID = "loggedInUserID";
		public const string CurrentCalendarViewMode = "currentCalendarViewMode";
		
		// Links tab session:
		public const string LinksDS = "_linksDS";

		// Presets page Sessions:
		public const string ShowLoggedNotes = "showLoggedNotes";

		// Calendar and ToDo Sessions:
		
		public const string CurrentAppointment = "CurrentAppointment";
		public const string lastNoteFilterValue = "lastNoteFilterValue";
		
		//Opportunities Sessions
		public const string LastOppSearchString = "lastOpportunitySearchText";
		public const string LastOppCachedSearchString = "lastOpportunityCachedSearchText";
		public const string LastArticleSearchString = "lastArticleSearchString";
		public const string LastCampaignSearchString = "lastCampaignSearchString";
		public const string ApplicationPath = "applicationPath";

		//My Workday Sessions
		public const string CurrentTaskFilterRange = "currentTaskFilterRange";
		public const string UserIsInKeyIndicators = "userIsInKeyIndicators";
		public const string ReporterUrl = "reporterUrl";
		public const string KeyIndicatorsUrl = "keyIndicatorsURL";
		public const string UserEncPwd = "userEncPwd";
		public const string CookiesName = "_CookiesName";

		//Customer Service Sessions:
		public const string CSCaseResolveStatusList = "_CSCaseResolveStatusList";
		public const string CaseSearchOn = "_CaseSearchOn";
		public const string CaseLastSearch = "lastCSCasesSearchString";
		public const string KBaseLastSearch = "_kb_searchstring";

		//My Work Day Captions that would be configurable via 'Change Page Captions' administration option
		public const string MyWorkDayCaption = "MyWorkDayCaption";
		public const string MWDForceStartUp = "MWDForceStartUp";
		public const string MWDShowAnnouncements = "MWDShowAnnouncements";
		public const string lastMyWorkDay    = "lastMyWorkDay";

		#region TAB CACHE SESSION VARIABLES
		public const string RecentAbEntriesRefresh = "recentAbEntriesRefresh";
		public const string RecentAbEntriesData = "recentAbEntriesData";
			
		public const string RecentFavoriteListsRefresh = "recentFavoriteListsRefresh";
		public const string RecentFavoriteListsData = "recentFavoriteListsData";
			
		public const string FavoriteListModifyKeyMode = "favoriteListModifyKeyMode";
		public const string FavoriteListModifyListKey = "favoriteListModifyListKey";
		public const string FavoriteListNewListKey = "favoriteListNewListKey";
		public const string CurrentColumnListForEdit = "currentColumnListForEdit";
		public const string CurrentColumnKeyForEdit = "currentColumnKeyForEdit";
		public const string ColumnSetupPreviewKey = "columnSetupPreviewKey";
		public const string CaseMonitoringUsers = "caseMonitoringUsers";
		public const string NewlyAddedEntryKey = "newlyAddedEntryKey";
		public const string ColumnSetupSelectionOverride = "columnSetupSelectionOverride";
		public const string PresetAbQueryString = "presetAbQueryString";
		public const string IsCurrentOpportunityScheduled = "isCurrentOpportunityScheduled";
			
		#endregion
			
		public const string CompanyLibrarySearchHash = "companyLibrarySearchHash";
		public const string CompanyLibraryStatusManager = "companyLibraryStatusManager";

		// for MyWorkday page
		public const string LastUpdatedAppointmentKey = "LastUpdatedAppointmentKey";
		public const string StringResourceMgr = "StringResourceManager";

		//Forcing User Password Change session tag
		public const string ForcedPWChangeToken = "forcedpwchangetoken";

		//email templates
		public const string DefaultEmailIdx = "DefaultEmailIdx";

		// advanced email
		public const string EmailParameter = "EmailParameter";
		public const string EmailParameterType = "EmailParameterType";

        //CBAgent UDF candidates
        public const string NewlyInsertedUDFKey = "NewlyInsertedUDFKey";
		public const string UseColumnSetupWidth = "__UseColumnSetupWidth__";

		public const string WindowCloseWithoutScriptTag = " window.close(); ";
		public const string WindowCloseWithScriptTag = "<script language=javascript> window.close(); </script>";
		
		public const string LastSelectedKeyFieldList = "LastSelectedKeyFieldList";
		public const string OpportuntyCustomSearchString = "_opp_searchstring";
		public const string CatalogValueSetRows = "__CatalogValueSetRows";

		//Support Servives Settings
		public const string IsFullTextSearchingSupportedForDocs = "isFullTextSearchingDocs";
		public const string IsFullTextSearchingSupportedForNotes = "isFullTextSearchingNotes";
		public const string IsFullTextSearchingSupportedForArticles = "isFullTextSearchingArticles";

		//Database Administrator User
		public const string DBAdminUser = "DBAdminUser";
		public const string DBAdminPwd = "DBAdminPwd";
		public const string DBAdminAuth = "DBAdminAuth";
		public const string DBAdminUser_Std = "valraria_default";
		public const string DBAdminPwd_Std = "<DB_ADMIN_PASSWORD>";

		public const string IsPassedTrialStatusPage = "__IsPassedTrialStatusPage__";

		//User Search Filter
		public const string UserSearchMode="__UserSearchMode__";
		public const string UserSearchText="__UserSearchText__";

		public const string UDFsHaveBeenModifiedFlag = "UDFsHaveBeenModifiedFlag";

		const string PreviouslySelectedMCLItemIndexSessionTag = "PreviouslySelectedMCLItemIndex";
		
		/// <summary>
		/// Kept in the current session, so each session has its own list. It holds either AbEntry
		/// objects or plain key strings, depending on which Load/Add method filled it.
		/// </summary>
		static ArrayList CurrentKeyList
		{
			get { return (ArrayList)HttpContext.Current.Session["__CurrentKeyList__"]; }
			set { HttpContext.Current.Session["__CurrentKeyList__"] = value; }
		}

		/// <summary>
		/// The menu DataSet is read from the URL only once per session. Later calls reuse the
		/// cached copy, so a changed url has no effect until the session key is cleared.
		/// </summary>
		public static void loadShortcutsData(HttpSessionState Session, string url)
		{
			if (Session[ShortcutsDS] == null)
			{
                DataSet ds = new DataSet("MenuStructureDataSet");
                ds.ReadXml(url);
                Session.Add(ShortcutsDS, ds);
			}
		}

		/// <summary>
		/// Replaces the shared list with the given entries and returns their keys as
		/// "LIST(k1,k2,...)". For example, keys A and B give "LIST(A,B)", and an empty result gives
		/// "LIST()".
		/// </summary>
		public static string LoadSearchResults(AbEntryList SearchResults)
		{
			// Creates a Search String and
			// Inserts each Object into the CurrentKeyList

			if (CurrentKeyList == null)
				CurrentKeyList = new ArrayList();
			
			CurrentKeyList.Clear();

			CurrentKeyList.AddRange(SearchResults);
			
			System.Text.StringBuilder strSearchString = new System.Text.StringBuilder("LIST(");
			System.Collections.IEnumerator myEnumerator = SearchResults.GetEnumerator(); 
			int i = 0;
			int iUpperBounds = SearchResults.Count - 1;

			while (myEnumerator.MoveNext())
			{
				strSearchString.Append("");
				strSearchString.Append(((AbEntry)myEnumerator.Current).Key);
				// The counter is compared before it is incremented, so no comma follows the last
				// key.
				if (i++ == iUpperBounds) 
				{
                }
				else
				{
					strSearchString.Append(",");
				}
			}
			myEnumerator = null;

			strSearchString.Append(")");
		
			return strSearchString.ToString();
		}

		public static void ClearKeyList()
		{
			if (CurrentKeyList != null)
			{
				CurrentKeyList.Clear();
				CurrentKeyList = null;
			}
		}

		/// <summary>
		/// Fills the shared list with key strings only. Afterwards use SearchStringAsKeysOnly,
		/// because SearchString casts each item to AbEntry.
		/// </summary>
		public static void LoadSearchResultsAsKeysOnly(AbEntryList SearchResults)
		{
			// Inserts each Key of Object into the CurrentKeyList

			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}
			else
				CurrentKeyList.Clear();

			System.Collections.IEnumerator myEnumerator = SearchResults.GetEnumerator(); 
            while (myEnumerator.MoveNext())
			{
                CurrentKeyList.Add(((AbEntry)myEnumerator.Current).Key);
            }
			myEnumerator=null;
		}

		public static string ClientIDDeclaration(Control Ctrl)
		{
			return ScriptEnclose("var " + Ctrl.ID + " = \"" + Ctrl.ClientID + "\";\n");
		}


		public static void LogError( string Title, Exception exError )
		{
			
			string errormsg = exError.ToString();
			if(exError.InnerException != null){
				errormsg += "\n"+exError.InnerException.ToString();
			}
			
			try
			{
				System.Diagnostics.EventLog.WriteEntry("EmployeePortal", Title + ": " + errormsg, System.Diagnostics.EventLogEntryType.Error);	
			}
			catch
			{}
		}

		/// <summary>
		/// Returns an empty string when no list exists, but "LIST()" when the list exists and is
		/// empty. It only works while the list holds AbEntry objects.
		/// </summary>
		public static string SearchString()
		{
			if (CurrentKeyList != null)
			{
				System.Text.StringBuilder strSearchString = new System.Text.StringBuilder("LIST(");
				System.Collections.IEnumerator myEnumerator = CurrentKeyList.GetEnumerator(); 
				int i = 0;
				int iUpperBounds = CurrentKeyList.Count - 1;

                while (myEnumerator.MoveNext())
                {
                    strSearchString.Append("");
                    strSearchString.Append(((AbEntry)myEnumerator.Current).Key);
                    if (i == iUpperBounds)
                    {
                    }
                    else
                    {
                        strSearchString.Append(",");
                    }
					i++;
				}
				myEnumerator = null;

				strSearchString.Append(")");

				return strSearchString.ToString(); 
			}

			return "";
		}

		/// <summary>
		/// Uses ToString on each item, so it gives key text only when the list was filled with
		/// keys.
		/// </summary>
		public static string SearchStringAsKeysOnly()
		{
			if (CurrentKeyList != null)
			{
				System.Text.StringBuilder strSearchString = new System.Text.StringBuilder("LIST(");
				System.Collections.IEnumerator myEnumerator = CurrentKeyList.GetEnumerator(); 
				int iUpperBounds = CurrentKeyList.Count - 1;
                int index = 0;
                while (myEnumerator.MoveNext())
                {
                    strSearchString.Append("");
                    strSearchString.Append(myEnumerator.Current.ToString());
                    if (index == iUpperBounds)
                    {
                    }
                    else
                    {
                        strSearchString.Append(",");
                    }
                    index++;
				}

				myEnumerator = null;

				strSearchString.Append(")");

				return strSearchString.ToString(); 
			}

			return "";
		}

		public static void AddToTheCurrentList(AbEntry entry)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}
			
			CurrentKeyList.Add(entry);
		}

		public static void AddToTheCurrentListAsKeysOnly(AbEntry entry)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}
			
			CurrentKeyList.Add(entry.Key);
		}
		
		/// <summary>
		/// Only the first entry with a matching key is removed. The comparison is ordinal by
		/// culture through CompareTo, and the list must hold AbEntry objects.
		/// </summary>
		public static void RemoveFromTheList(string entry_key)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
				return;
			}
			
			AbEntry entry;
			for (int i = 0;i < CurrentKeyList.Count;i++)
			{
				entry = (AbEntry)CurrentKeyList[i];

				if (entry.Key.CompareTo(entry_key) == 0)
				{
					CurrentKeyList.Remove(entry);
					entry = null;
					return;
				}
				else
				{
					entry = null;
				}
			}

		}

		/// <summary>
		/// Counterpart for a list of key strings. The cast fails if the list holds AbEntry objects.
		/// </summary>
		public static void RemoveFromTheListAsKeysOnly(string entry_key)
		{
			if (CurrentKeyList == null)
			{
				return;
			}

			string entry;
			for (int i = 0; i < CurrentKeyList.Count; i++)
			{
				entry = (string)CurrentKeyList[i];

				if (entry.CompareTo(entry_key) == 0)
				{
					CurrentKeyList.Remove(entry);
					entry = null;
					return;
				}
				else
				{
					entry = null;
				}
			}
		}

		public static System.Collections.ArrayList GetArrayListOfAddressBookKeys(System.Web.SessionState.HttpSessionState Session)
		{
			return GetArrayListOfGridKeys(Session, "ab");
		}

		public static System.Collections.ArrayList GetArrayListOfCSCaseKeys(System.Web.SessionState.HttpSessionState Session)
		{
			return GetArrayListOfGridKeys(Session, "cs");
		}

		public static System.Collections.ArrayList GetArrayListOfOpportunityKeys(System.Web.SessionState.HttpSessionState Session)
		{
			return GetArrayListOfGridKeys(Session, "opp");
		}

		/// <summary>
		/// Reads "_&lt;section&gt;_searchstring" from session and splits the text between "LIST("
		/// and ")". For example, "LIST(a,b)" has length 9, so Substring(5, 3) gives "a,b", which
		/// becomes [a, b]. Empty keys are skipped. A missing session value throws inside the try,
		/// and an empty list is returned.
		/// </summary>
		private static System.Collections.ArrayList GetArrayListOfGridKeys(System.Web.SessionState.HttpSessionState Session, string sSection)
		{
			System.Collections.ArrayList arr = new System.Collections.ArrayList();
			try
			{
                string strList = Session["_" + sSection + "_searchstring"].ToString();
                string[] result;
				// A length over 6 requires at least one character between the parentheses.
				if (strList.StartsWith("LIST(") && strList.EndsWith(")") && 6 < strList.Length)
				{
                    result = strList.Substring(5, strList.Length - 6).Split(",".ToCharArray());
					foreach (string key in result)
					{
						if (0 < key.Length)
						{
							arr.Add(key);
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return arr;
		}

		/// <summary>
		/// The message as the inside of a double-quoted JavaScript string: backslashes and double quotes
		/// escaped, line breaks removed and "</" split.
		/// </summary>
		private static string AlertText(string msg)
		{
			return msg.Replace("\\", "\\\\").Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Replace("\"", "\\\"").Replace("</", "<\\/");
		}

		/// <summary>
		/// Every alert registers under the same key "alert_msg" for the page type, so only the
		/// first alert registered in a request is emitted.
		/// </summary>
		public static void Alert( Page page, string msg )
		{
			page.ClientScript.RegisterStartupScript(page.GetType(), "alert_msg",
				ScriptEnclose("alert(\"" + AlertText(msg) + "\");"));
		}

		public static void AlertDefer( Page page, string msg )
		{
			page.ClientScript.RegisterStartupScript(page.GetType(), "alert_msg",
				ScriptDeferredEnclose("alert(\"" + AlertText(msg) + "\");"));
		}
		/// <summary>
		/// Added as a literal control rather than a startup script, so several of these can be
		/// added to one page.
		/// </summary>
		public static void AlertAndClose( Page page, string msg)
		{
			page.Controls.Add(new LiteralControl(ScriptDeferredEnclose("alert(\"" + AlertText(msg) + "\"); window.close(); ")));
		}

		public static string ScriptEnclose( string script )
		{
			return "<script language=javascript>" + script + "</" + "script>";
		}

		public static string ScriptDeferredEnclose( string script )
		{
			return "<script defer language=javascript>" + script + "</" + "script>";
		}
		
		/// <summary>
		/// Returns the absolute path "&lt;app root&gt;Temp\&lt;SessionID&gt;\". The folder is
		/// created once per session, and the relative path is cached under "TempFolder". The
		/// application path is also recorded the first time.
		/// </summary>
		public static string GetTempFolder(System.Web.SessionState.HttpSessionState Session, System.Web.UI.Page page)
		{
			string strAppPath = page.Request.PhysicalApplicationPath;
			string strTempFolder = "";

            if (Session[ApplicationPath] == null) Session[ApplicationPath] = strAppPath;

			if (Session["TempFolder"] == null)
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(strAppPath);
				strTempFolder = "Temp\\" + Session.SessionID + "\\";
				// CreateSubdirectory also creates the Temp folder if it is missing, and does
				// nothing if the folder already exists.
				directoryInfo.CreateSubdirectory(strTempFolder);
				Session["TempFolder"] = strTempFolder;
			}
			else
			{
				strTempFolder = Session["TempFolder"].ToString();
			}
			
			return strAppPath + strTempFolder;
		}

		/// <summary>
		/// Requires a User in session under LoggedInUser, with the right's Value set.
		/// </summary>
		public static bool IsUdfReadAccessDenied(System.Web.SessionState.HttpSessionState Session)
		{
			User user = (User)Session[SessionVars.LoggedInUser];
			return !user.Rights.SetupUdfRead.Value; 
		}

		public static bool IsUserGroupReadAccessDenied(System.Web.SessionState.HttpSessionState Session)
		{
			User user = (User)Session[SessionVars.LoggedInUser];
			return !user.Rights.UserRead.Value;
		}
	
		/// <summary>
		/// The name is fetched from the AddressBookMaster once and then served from session, so a
		/// later change of address book needs "address_book_name" cleared.
		/// </summary>
		public static string GetAddressBookName(System.Web.SessionState.HttpSessionState Session)
		{
			string strAddrBookName = "";
			if (null != Session["address_book_name"]) 
			{
				strAddrBookName = Session["address_book_name"].ToString();
			} 
			else 
			{
				strAddrBookName = ((AddressBookMaster)Session["maxAb"]).GetCurrentAddressBookName();
				Session["address_book_name"] = strAddrBookName;
			}
			
			return strAddrBookName;
		}

		/// <summary>
		/// When nothing is stored yet, index 2 is stored and returned as the default.
		/// </summary>
		public static int GetPreviouslySelectedMCLItemIndex(System.Web.SessionState.HttpSessionState Session)
		{
			if (Session[PreviouslySelectedMCLItemIndexSessionTag] != null)
			{
				return Convert.ToInt32(Session[PreviouslySelectedMCLItemIndexSessionTag]);
			}
			SetPreviouslySelectedMCLItemIndex(Session, 2);
			return 2;
		}

		public static void SetPreviouslySelectedMCLItemIndex(System.Web.SessionState.HttpSessionState Session, int Value)
		{
			Session[PreviouslySelectedMCLItemIndexSessionTag] = Value;
		}

	}
}
