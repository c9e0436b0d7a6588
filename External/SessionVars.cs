/*
 * Collects the names of the session slots that portal pages share, and small helpers that fill,
 * read and clear those slots. Data sets for shortcuts, external links and quick info are built
 * from XML and stored in the session; links and quick info are rebuilt on each call, while
 * shortcuts are read only once per session. A private per-session list tracks search results,
 * either as whole AbEntry objects or as keys only. Callers must use the matching pair of add,
 * remove and format methods for the form the list holds. The remaining helpers wrap JavaScript for
 * alerts and client IDs, write errors to the event log and give each session its own temp folder.
 */
using System;
using System.IO;
using System.Data;
using System.Web.SessionState;
using System.Collections;

namespace Valraria.External
{
	/// <summary>
	/// Holds the session key names and helper routines that pages share; search key lists live in
	/// the current user's session.
	/// </summary>
	public class SessionVars
	{
		#region tag values
		public const string StringResourceMgr = "StringResourceManager";
		public const string PortalRootName = "PortalRootName";
		/// <summary>
		/// Constants marked OBSOLETE still name live session slots. DisplayBlankUDFsOBSOLETE and
		/// DisplayBlankUDFs have the same value, so they read and write one slot.
		/// </summary>
		public const string MaxRecordsToReturnOBSOLETE = "MaxRecordsToReturn";
		public const string CurrentPageSizeOBSOLETE = "CURRENT_PAGESIZE";
		public const string DisplayBlankUDFsOBSOLETE = "DisplayBlankUDFs";
		public const string ShowUDFsInTreeOBSOLETE = "ShowUDFsInTree";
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
		public const string LinksDS = "_linksDS";
		public const string ShowLoggedNotes = "showLoggedNotes";
		public const string CurrentAppointment = "CurrentAppointment";
		public const string lastNoteFilterValue = "lastNoteFilterValue";
		public const string LastOppSearchString = "lastOpportunitySearchText";
        public const string LastOppCachedSearchString = "lastOpportunityCachedSearchText";
		public const string LastArticleSearchString = "lastArticleSearchString";
		public const string LastCampaignSearchString = "lastCampaignSearchString";
		
		public const string ApplicationPath = "applicationPath";
		public const string CurrentTaskFilterRange = "currentTaskFilterRange";
		public const string UserIsInKeyIndicators = "userIsInKeyIndicators";
		public const string ReporterUrl = "reporterUrl";
		public const string KeyIndicatorsUrl = "keyIndicatorsURL";
		public const string UserEncPwd = "userEncPwd";
		public const string CookiesName = "_CookiesName";
		public const string CaseSearchOn = "_CaseSearchOn";
		/// <summary>
		/// CaseLastSearch and LastCSCasesSearchString have the same value and therefore address the
		/// same session slot.
		/// </summary>
		public const string CaseLastSearch="lastCSCasesSearchString";
		public const string KBaseLastSearch = "_KBaseSearchResult";
		
		public const string MyWorkDayCaption = "MyWorkDayCaption";
		public const string MWDForceStartUp = "MWDForceStartUp";
		public const string MWDShowAnnouncements = "MWDShowAnnouncements";
		public const string lastMyWorkDay = "lastMyWorkDay";
		public const string RecentAbEntriesRefresh = "recentAbEntriesRefresh";
		public const string RecentAbEntriesData = "recentAbEntriesData";
        public const string RecentFavoriteListsRefresh = "recentFavoriteListsRefresh";
		public const string RecentFavoriteListsData = "recentFavoriteListsData";
		public const string FavoriteListModifyKeyMode = "favoriteListModifyKeyMode";
		public const string FavoriteListModifyListKey = "favoriteListModifyListKey";
        public const string CurrentColumnListForEdit = "currentColumnListForEdit";
		public const string CurrentColumnKeyForEdit = "currentColumnKeyForEdit";
		public const string ColumnSetupPreviewKey = "columnSetupPreviewKey";

		public const string CaseMonitoringUsers = "caseMonitoringUsers";
		
		public const string NewlyAddedEntryKey = "newlyAddedEntryKey";
		public const string ColumnSetupSelectionOverride = "columnSetupSelectionOverride";
		public const string DefaultEmailIdx = "DefaultEmailIdx";
		public const string EmailParameter = "EmailParameter";
		public const string EmailParameterType = "EmailParameterType";

		public const string Context = "_context";
		public const string SubContext = "_subcontext";
        public const string PortalUserClassName = "_portalUserClassName";
        public const string PortalName = "_portalName";

        public const string TempFolderName = "_tempFolderName";
        public const string CurrentPageSize = "currentPageSize";

        public const string CurrentEventsPageSize = "currentEventsPageSize";
        public const string CurrentNewsPageSize = "currentNewsPageSize";
        public const string ErrorLoginPage = "errorLoginPage";

        public const string QInfoDS = "_qinfoDS";
        public const string CSCaseWizardConfig = "configCSCaseWizard";

        public const string ExternalOpportunityColumnSetup = "externalOpportunityColumnSetup";
        public const string ExternalCSCaseColumnSetup = "externalCSCaseColumnSetup";
        public const string ExternalAbEntryColumnSetup = "externalAbEntryColumnSetup";

        public const string LastLeadSearchString = "lastLeadSearchText";
        public const string LastCSCasesSearchString = "lastCSCasesSearchString";
        public const string LastEventsSearchString = "lastEventsSearchText";
        public const string LastNewsSearchString = "lastNewsSearchText";

        public const string LastOppStatus = "lastOppStatus";
        public const string LastCSCaseFilter = "lastCSCaseFilter";
        public const string KBaseSearchAnyFieldResult = "kbSearchAnyFieldResult";

        public const string CaseDefaultOwner = "caseDefaultOwner";
        public const string CSCaseResolveStatusList = "_CSCaseResolveStatusList";
        public const string CaseUdfTypeIDToDisplay1 = "caseUdfTypeIDToDisplay1";

        public const string IsBetaProgramMode = "isBetaProgramMode";
        public const string DisplayBlankUDFs = "DisplayBlankUDFs";
        public const string ShowAllNoteFilterValue = "showAllNoteFilterValue";

        public const string AdminOppUdfDefList = "adminOppUdfDefinitions";
        public const string AdminCsCaseUdfDefList = "adminCsCaseUdfDefinitions";

	    public const string AdminCurrentOppUdfTypeIds = "adminCurrentOppUdfTypeIds";
        public const string AdminCurrentCsCaseUdfTypeIds = "adminCurrentCsCaseUdfTypeIds";

        public const string CustomerServiceAllowAdd = "customerServiceAllowAdd";
	    public const string CustomerServiceAllowViewAll = "customerServiceAllowViewAll";
	    public const string CustomerServiceInitialQueue = "customerServiceInitialQueue";
	    public const string CustomerServiceInitialOrigin = "customerServiceInitialOrigin";
	    public const string CustomerServiceInitialAssignedTo = "customerServiceInitialAssignedTo";
	    public const string CustomerServiceInitialOwner = "customerServiceInitialOwner";
	    public const string CustomerServiceInitialStatus = "customerServiceInitialStatus";
        public const string CustomerServiceNoteCategory = "customerServiceNoteCategory";
        public const string CustomerServiceDocCategory = "customerServiceDocCategory";
        public const string CustomerServiceUdfSettings = "cscaseUdfSettings";

	    public const string OpportunityNoteCategory = "opportunityNoteCategory";
	    public const string OpportunityDocCategory = "opportunityDocCategory";
	    public const string OpportunityDefaultTeam = "opportunityDefaultTeam";
        public const string OpportunityDefaultTeamLeader = "opportunityDefaultTeamLeader";

	    public const string AbEntryNoteCategory = "abentryNoteCategory";
	    public const string AbEntryDocCategory = "abentryDocCategory";
	    public const string EventsCalendarUser = "eventsCalendarUser";
        public const string OpportunityUdfSettings = "opportunityUdfSettings";

	    public const string EventsFilterFrom = "eventsFilterFrom";
	    public const string EventsFilterTo = "eventsFilterTo";
	    public const string NewsFilterFrom = "newsFilterFrom";
	    public const string NewsFilterTo = "newsFilterTo";

	    public const string NewsJustShowInterests = "newsJustShowInterests";
	    public const string NewsInterestsValue = "newsInterestsValue";

	    public const string NewsInitialDaysOffset = "newsInitialDaysOffset";
        public const string NewsVisible = "newsVisible";
        public const string OppsVisible = "oppsVisible";
        public const string LeadsVisible = "leadsVisible";
        public const string LinksVisible = "linksVisible";
        public const string HelpVisible = "helpVisible";
        public const string PersonalizationVisible = "personalizationVisible";
        public const string EditPersonalInfoVisible = "personalizationEditPersInfoVisible";
        public const string PersonalizationAllowDoNotSolicitByEdit = "personalizationAllowDoNotSolicitByEdit";

        public const string HelpAlternativeURL = "helpAlternativeUrl";
        public const string KnowledgeBaseVisible = "knowledgeBaseVisible";
        public const string CustomerSvcVisible = "customerSvcVisible";
        public const string EventsVisible = "eventsVisible";
        public const string QuickInfoVisible = "quickInfoVisible";
        public const string QuickInfoText = "quickInfoText";

        public const string CurrentCaseFilter = "currentCaseFilter";
        public const string NewsShowAllFilter = "newsShowAllFilter";
        public const string CurrentNewsItem = "newsCurrentItem";

        public const string OkToIncludeImportanceStarsInPortal = "okToIncludeImportanceStarsInPortal";

        public const string UDFDefList = "UDF_DEF_LIST";
        public const string UDFSystemDefList = "UDF_DEF_SYS_LIST";
        public const string UDFEssentialDefList = "UDF_DEF_ESS_LIST";

        
        #region this must no begin with "_"; must be unique in seesion
        public const string FilterSelectionAbEntryColumnSetup = "filterSelectionAbEntryColumnSetup";
        public const string FilterSelectionOpportunityColumnSetup = "filterSelectionOpportunityColumnSetup";
        public const string FilterSelectionCSCaseColumnSetup = "filterSelectionCSCaseColumnSetup";
        public const string FilterSelectionCampaignColumnSetup = "filterSelectionCampaignColumnSetup";
        #endregion

        /// <summary>
        /// The leading and trailing double underscores keep this key apart from the
        /// filter-selection keys above, which must not start with an underscore.
        /// </summary>
        public const string UseColumnSetupWidth = "__UseColumnSetupWidth__";

		#endregion //tag values

		#region Scripts

		/// <summary>
		/// The first form is used inside an existing script block; the second carries its own
		/// script tags.
		/// </summary>
		public const string WindowCloseWithoutScriptTag = " window.close(); ";

		public const string WindowCloseWithScriptTag = "<script language=javascript> window.close(); </script>";

		#endregion Scripts

		public const string LastSelectedKeyFieldList = "LastSelectedKeyFieldList";

		/// <summary>
		/// Kept in the current session, so each user has a separate list. Its own session key, not
		/// CurrentKeyListObject, which holds the dialogs' list of record keys.
		/// </summary>
		private static System.Collections.ArrayList CurrentKeyList
		{
			get { return (System.Collections.ArrayList)System.Web.HttpContext.Current.Session["__CurrentKeyList__"]; }
			set { System.Web.HttpContext.Current.Session["__CurrentKeyList__"] = value; }
		}

		public SessionVars() 
		{
			
		}
		/// <summary>
		/// The shortcut menu is read from url only on the first call of a session. Later calls keep
		/// the cached data set even if the file changes.
		/// </summary>
		public static void loadShortcutsData(HttpSessionState Session, string url)
		{
			if(Session[ShortcutsDS] == null)
			{
				DataSet ds = new DataSet("MenuStructureDataSet");
				ds.ReadXml(url);
				Session.Add(ShortcutsDS, ds);
				
			}
		}
		/// <summary>
		/// Rebuilds the external links data set on every call, reusing the session's DataSet object
		/// when there is one. Any failure is logged and stores null under LinksDS, so the next call
		/// starts with a fresh DataSet.
		/// </summary>
		public static void loadExternalLinks(HttpSessionState Session, System.Web.UI.Page p)
		{	
			DataSet ds = null;
			try
			{
				if(Session[LinksDS] == null)
				{
					ds = new DataSet("ExternalLinks");
				}
				else
				{
					ds = (DataSet)Session[LinksDS];
				}
				ExtLinkAccess eLinkAccess = new ExtLinkAccess(ds, Session, p);
				string links = eLinkAccess.ReadLinksToXml();
				
				StringReader sr = new StringReader(links);
				// Reset drops the previous tables and relations, so the relation below can be
				// added again under the same name without a duplicate-name error.
				ds.Reset();

        ds.ReadXml(sr);
				//declare the relationship
				DataColumn masterColumn = null;
				DataColumn detailColumn = null;
				// The relation is added only when the XML produced more than one table and both
				// the Groups and Links tables have a GroupID column. Otherwise the links stay as
				// flat tables.
				if(ds.Tables.Count>1)
				{
					if(ds.Tables["Groups"]!=null)
						if(ds.Tables["Groups"].Columns.Count>0)
							if(ds.Tables["Groups"].Columns["GroupID"]!=null)
								masterColumn = ds.Tables["Groups"].Columns["GroupID"];
					if(ds.Tables["Links"]!=null)
						if(ds.Tables["Links"].Columns.Count>0)
							if(ds.Tables["Links"].Columns["GroupID"]!=null)
								detailColumn = ds.Tables["Links"].Columns["GroupID"];

					if(masterColumn != null && detailColumn != null)
					{
						// Creating the relation also adds constraints. Link rows whose GroupID has
						// no matching group make this throw, and the catch then stores null.
						DataRelation relation =
							new DataRelation("LinksGroups", masterColumn, detailColumn);
						ds.Relations.Add(relation);
					}
				}//end declare the relationship
				
			}
			catch(Exception ex)
			{
				LogError("loadExternalLinks failed", ex);
				ds = null;
			}
			Session.Add(LinksDS,ds);
		}

		/// <summary>
		/// Unlike loadExternalLinks, a failure in reading or parsing the quick info XML is not
		/// caught here and reaches the caller. In that case nothing is stored in the session.
		/// </summary>
		public static void loadQInfo(System.Web.UI.Page p)
		{
			DataSet ds;
			if(p.Session[QInfoDS]==null)
			{
				ds = new DataSet("QInfo");
			}
			else
			{
				ds = (DataSet)p.Session[QInfoDS];
			}
			QInfoAccess qInfoAccess = new QInfoAccess(ds,p);
			string qinfo = qInfoAccess.ReadQInfoToXml();
			StringReader sr = new StringReader(qinfo);
			ds.Reset();
			ds.ReadXml(sr);
			//declare the relationship
			try
			{
				// If either table is missing, Tables returns null and the column lookup throws.
				// The empty catch then keeps the data set without the relation, and it is still
				// stored below.
				DataColumn masterColumn = ds.Tables["Groups"].Columns["GroupID"];
				DataColumn detailColumn = ds.Tables["QInfo"].Columns["GroupID"];
				if(masterColumn != null && detailColumn != null)
				{
					DataRelation relation =
						new DataRelation("QInfoGroups", masterColumn, detailColumn);
					ds.Relations.Add(relation);
				}
			}//end declare the relationship
			catch(Exception){}
			p.Session.Add(QInfoDS,ds);
		}


		/// <summary>
		/// Replaces the session's list with whole AbEntry objects and returns their keys as
		/// "LIST(k1,k2,...)". Three entries with keys 4, 7 and 9 give "LIST(4,7,9)"; an empty
		/// result gives "LIST()".
		/// </summary>
		public static string LoadSearchResults(Valraria.Data.AbEntryList SearchResults)
		{			
			//convert the data to a string;

			//check if the session object has been created
			if(CurrentKeyList == null)
				CurrentKeyList = new System.Collections.ArrayList();
			
			//clear the arraylist for the new search
			CurrentKeyList.Clear();
			
			// The whole AbEntry objects are stored here, so SearchString and RemoveFromTheList
			// work on the result but the keys-only methods do not.
			CurrentKeyList.AddRange(SearchResults);
			System.Text.StringBuilder str = new System.Text.StringBuilder("LIST(");
			System.Collections.IEnumerator declEntry = SearchResults.GetEnumerator();
			int index = 0;
			int lastindex = SearchResults.Count - 1;
			while(declEntry.MoveNext())
			{
				str.Append("");
				str.Append(((Valraria.Data.AbEntry)declEntry.Current).Key);
				// The post-increment compares the previous index with lastindex. A comma follows
				// every key except the last.
				if(index++ == lastindex) //last value in the list
				{
					//do not append the comma
				}
				else
				{
					str.Append(",");
				}
			}
			declEntry = null;
			str.Append(")");
			return str.ToString();
		}

		/// <summary>
		/// Setting the list to null makes SearchString and SearchStringAsKeysOnly return an empty
		/// string instead of "LIST()".
		/// </summary>
		public static void ClearKeyList()
		{
			if(CurrentKeyList != null)
			{
				CurrentKeyList.Clear();
				CurrentKeyList = null;
			}
		}

		/// <summary>
		/// Stores only the Key of each entry. It pairs with SearchStringAsKeysOnly and
		/// RemoveFromTheListAsKeysOnly, which expect strings in the list.
		/// </summary>
		public static void LoadSearchResultsAsKeysOnly(Valraria.Data.AbEntryList SearchResults)
		{			
			//check if the session object has been created
			if(CurrentKeyList == null)
				CurrentKeyList = new System.Collections.ArrayList();
			else
				CurrentKeyList.Clear();
			
			System.Collections.IEnumerator declEntry = SearchResults.GetEnumerator();
			while(declEntry.MoveNext())
			{
				CurrentKeyList.Add(((Valraria.Data.AbEntry)declEntry.Current).Key);
			}
			declEntry = null;
		}

		/// <summary>
		/// Produces a script block that declares a JavaScript variable named after the control's
		/// server ID and holding its rendered ClientID, so client script can look up the element by
		/// its server name.
		/// </summary>
		public static string ClientIDDeclaration(System.Web.UI.Control Ctrl)
		{
			return ScriptEnclose("var " + Ctrl.ID + " = \"" + Ctrl.ClientID + "\";");
		}
    
		/// <summary>
		/// Writes to the Application event log under the source "ExternalPortal". Any failure to
		/// write is swallowed, so logging never throws to the caller.
		/// </summary>
		public static void LogError(string Title, Exception exError)
		{
			string szError = exError.ToString();
			if (exError.InnerException != null)
			{
				szError += "\n" + exError.InnerException.ToString();
			}

			try
			{
				System.Diagnostics.EventLog.WriteEntry(
					"ExternalPortal",
					Title + ": " + szError,
					System.Diagnostics.EventLogEntryType.Error
					);
			}
			catch (Exception)
			{
				// Ignore errors in writing to event log
			}
		}

		/// <summary>
		/// Returns "" when no list exists and "LIST()" when the list exists but is empty. Every
		/// item is cast to AbEntry, so a list filled by the keys-only methods throws
		/// InvalidCastException here.
		/// </summary>
		public static string SearchString()
		{			
			//convert the data to a string;
			if(CurrentKeyList !=null)
			{
				System.Text.StringBuilder str = new System.Text.StringBuilder("LIST(");
				System.Collections.IEnumerator declEntry = CurrentKeyList.GetEnumerator();
				int index = 0;
				int lastindex = CurrentKeyList.Count-1;
				while(declEntry.MoveNext())
				{
					str.Append("");
					str.Append(((Valraria.Data.AbEntry)declEntry.Current).Key);
					if(index == lastindex) //last value in the list
					{
						//do not append the comma
					}
					else
					{
						str.Append(",");				
					}
					index++;	
				}
				declEntry = null;
				str.Append(")");
				return str.ToString();
			}
			else//CurrentKeyList = null
			{
				return "";
			}
		}

		/// <summary>
		/// Formats whatever the list holds with ToString. Keys "4", "7" and "9" give "LIST(4,7,9)";
		/// a list of AbEntry objects would give their ToString results instead of their keys.
		/// </summary>
		public static string SearchStringAsKeysOnly()
		{			
			//convert the data to a string;
			if(CurrentKeyList !=null)
			{
				System.Text.StringBuilder str = new System.Text.StringBuilder("LIST(");
				System.Collections.IEnumerator declEntry = CurrentKeyList.GetEnumerator();
				int index = 0;
				int lastindex = CurrentKeyList.Count-1;
				while(declEntry.MoveNext())
				{
					str.Append("");
					str.Append(declEntry.Current.ToString());
					if(index == lastindex) //last value in the list
					{
						//do not append the comma
					}
					else
					{
						str.Append(",");				
					}
					index++;	
				}
				declEntry = null;
				str.Append(")");
				return str.ToString();
			}
			else
			{
				return "";
			}
		}
	
		/// <summary>
		/// Appends without checking for duplicates, so adding the same entry twice puts its key
		/// twice into the search string.
		/// </summary>
		public static void AddToTheCurrentList (Valraria.Data.AbEntry entry)
		{
			if(CurrentKeyList == null)
				CurrentKeyList = new System.Collections.ArrayList();
			
			CurrentKeyList.Add(entry);
		}


		public static void AddToTheCurrentListAsKeysOnly (Valraria.Data.AbEntry entry)
		{
			if(CurrentKeyList == null)
				CurrentKeyList = new System.Collections.ArrayList();
			
			CurrentKeyList.Add(entry.Key);
		}


		/// <summary>
		/// Removes only the first entry whose key matches, using an ordinal-style CompareTo on the
		/// key. Every item is cast to AbEntry, so this must not be used on a keys-only list.
		/// </summary>
		public static void RemoveFromTheList(string entry_key)
		{
			if(CurrentKeyList == null)
				CurrentKeyList = new System.Collections.ArrayList();

			Valraria.Data.AbEntry entry;
			for(int i= 0; i< CurrentKeyList.Count; i++)
			{
				entry = (Valraria.Data.AbEntry)CurrentKeyList[i];
				if(entry.Key.CompareTo(entry_key) == 0)
				{
					CurrentKeyList.Remove(entry);
					entry = null;
					return;
				}
				entry = null;
			}
		}

		/// <summary>
		/// Unlike RemoveFromTheList, this returns without creating a list when none exists. Items
		/// are cast to string, so a list of AbEntry objects throws here.
		/// </summary>
		public static void RemoveFromTheListAsKeysOnly(string entry_key)
		{
			if (CurrentKeyList == null)
				return;

			string key;
			for(int i= 0; i< CurrentKeyList.Count; i++)
			{
				key = (string)CurrentKeyList[i];
				if(key.CompareTo(entry_key) == 0)
				{
					CurrentKeyList.Remove(key);
					key = null;
					return;
				}
				key = null;
			}
		}


		/// <summary>
		/// Parses the "_ab_searchstring" session value of the form "LIST(...)". For "LIST(1,,3)",
		/// the text between the parentheses, "1,,3", yields keys "1" and "3", because empty pieces
		/// are skipped.
		/// </summary>
		public static System.Collections.ArrayList GetArrayListOfAddressBookKeys(HttpSessionState Session)
		{
			System.Collections.ArrayList keyList = new System.Collections.ArrayList();
			
			try
			{
				string concatenatedKeys = Session["_ab_searchstring"].ToString(); // "LIST(1,2,3,4,5)";
				
				// The length check excludes "LIST()", which is exactly 6 characters. A missing
				// session value makes ToString throw, and the catch then returns an empty list.
				if (concatenatedKeys.StartsWith("LIST(") && concatenatedKeys.EndsWith(")") &&
					6 < concatenatedKeys.Length)
				{
					string[] keys= concatenatedKeys.Substring(5, concatenatedKeys.Length - 6).Split( ",".ToCharArray() );
					
					foreach (string key in keys)
					{
						if (0 < key.Length)
						{
							keyList.Add(key);
						}
					}
				}
			}
			catch (Exception)
			{
				; // ignore errors
			}
			
			return keyList;
		}

		/// <summary>
		/// The message as the inside of a double-quoted JavaScript string: backslashes and double quotes
		/// escaped, line breaks removed and "</" split.
		/// </summary>
		private static string AlertText(string msg)
		{
			// Backslashes are doubled first. Doing so after the quote escaping would double the
			// backslashes that the quote escaping adds.
			return msg.Replace("\\", "\\\\").Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Replace("\"", "\\\"").Replace("</", "<\\/");
		}

		/// <summary>
		/// Escapes backslashes and double quotes, removes line breaks and splits "&lt;/" so the
		/// message stays inside one JavaScript string literal. Only one alert per request is
		/// shown, because the script key is fixed.
		/// </summary>
		public static void Alert(System.Web.UI.Page page, string msg)
		{
			page.RegisterStartupScript("alert_msg", ScriptEnclose("alert(\"" +
				AlertText(msg) + "\");"));			
		}

		/// <summary>
		/// Each call adds a deferred script as a new literal at the end of the page's controls.
		/// Unlike Alert, repeated calls each show their own message before the window closes.
		/// </summary>
		public static void AlertAndClose(System.Web.UI.Page page, string msg)
		{
			page.Controls.Add(new System.Web.UI.LiteralControl(
				ScriptDeferredEnclose("alert(\"" +
				AlertText(msg) + "\"); window.close(); ")));
		}		

		public static string ScriptEnclose(string script)
		{
			return "<script language=javascript>" + script + "</script>";
		}

		public static string ScriptDeferredEnclose(string script)
		{
			return "<script defer language=javascript>" + script + "</script>";
		}

		/// <summary>
		/// The physical application path is remembered in the session on the first call. The temp
		/// folder Temp\&lt;SessionID&gt;\ is created under it once per session and its relative
		/// path cached under the literal key "TempFolder", not TempFolderName. The return is the
		/// absolute path with a trailing backslash, for example a session id "abc" gives the
		/// application path followed by "Temp\abc\".
		/// </summary>
		public static string GetTempFolder(HttpSessionState Session, System.Web.UI.Page page)
		{
			string applicationPath = page.Request.PhysicalApplicationPath;
			string tempFolder = "";
			if(Session[ApplicationPath] == null)
				Session[ApplicationPath] = applicationPath;
			if(Session["TempFolder"] == null)
			{
				DirectoryInfo di = new DirectoryInfo(applicationPath);
				tempFolder = "Temp\\" + Session.SessionID + "\\";
				di.CreateSubdirectory(tempFolder);
				Session["TempFolder"] = tempFolder;
			}
			else
			{
				tempFolder = Session["TempFolder"].ToString();
			}			
			return applicationPath + tempFolder;
		}

	}//end class SessionVars
}
