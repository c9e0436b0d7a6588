/*
 * Code-behind for an ASP.NET page that lists opportunity records in a MaxGridBase grid, with a
 * status filter, toolbar buttons and drop-down menus. OnInit loads the string resource manager,
 * builds the menus and wires grid and menu events. Page_Load then runs Initialize (sort
 * expression, filter and toolbar setup, preferences and grid size), localizes the menu text and,
 * on a first request only, calls FillGrid. FillGrid checks read rights, builds a search string
 * from session state and the status filter, reads the selected column-setup view, sorts and binds
 * it, and leaves column access and search state in session. Every grid and menu event handler
 * changes paging, sort, filter, column setup or session flags and then calls FillGrid again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RenvaZa;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Configuration;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Opportunities grid page<br/>
	/// Represents all opportunities
	/// </summary>
	public class Opportunities : Valraria.Web.UI.MaxPage, IRequiresSessionState
	{
		/// <summary>
		/// Name of the request field that carries the sort column between requests: SortRecords
		/// registers it as a hidden field, and GetSortExpression reads it back on the next request.
		/// </summary>
		private const string HiddenFieldForSorting = "oppSortExpr";

		/// <summary>
		/// The internal ID for the custom search (created by the query string)
		/// </summary>
		private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
		private const string CSCustomSearchFlag = "__CSCustomSearchFlag";
		/// <summary>
		/// Session key whose non-empty value means a search menu command put the grid in
		/// custom-search mode. Opportunities_MenuPostBack sets it, ClearCustomSearch empties it,
		/// and IsCustomSearchOn and AddCustomSearchOption test it.
		/// </summary>
		private const string OppCustomSearchFlag = "__OppCustomSearchFlag";

		/// <summary>
		/// Grid bound by FillGrid; SetFilters also adds the status filter and toolbar buttons to
		/// it.
		/// </summary>
		protected Valraria.Web.UI.MaxGridBase oppGrid;
		/// <summary>
		/// Receives a 1-pixel object element in Page_Load, only when Word integration or advanced
		/// export is enabled.
		/// </summary>
		protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
		/// <summary>
		/// Menu items whose text SetInterfaceStrings sets; their IDs are also passed as plain
		/// strings to DisableMenuCommand, so renaming a control means updating those strings too.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__ADDNEW;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__DELETE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__GLOBAL_EDIT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_NOTE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd008;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd009;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd010;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CLEAR_LIST;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_AllFields;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Status;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_CompanyIndividual;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_ContactName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Objective;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_TeamName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Leader;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Stage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Rating;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Revenue;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Currency;
		protected System.Web.UI.WebControls.PlaceHolder phSearchCurrency;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Strategy;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Partner;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Competitor;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_CloseDate;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Reason;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Creator;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Identification;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_NOTES;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_DOCUMENTS;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;

		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEAPPT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATETASK;
		/// <summary>
		/// Holds the resolved sort string that SortRecords applied to the DataView, as opposed to
		/// the column name kept in SortExpression.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortExpression;
		/// <summary>
		/// Set to "phoneCalled" or "phoneOver" on every load from the session flag
		/// "__phoneCallInProgress".
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
		/// <summary>
		/// Copies the session value "__timerStarted" when that value exists.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
		/// <summary>
		/// Set to the view ID of the last column setup that FillGrid read without an exception.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentColSetupKey;
		/// <summary>
		/// Passed to Common.MakeSelectedListCurrent by the MAKE_SELECTED_LIST_CURRENT menu command.
		/// </summary>
		protected System.Web.UI.WebControls.Panel ScriptHolder;

		/// <summary>
		/// Taken from session in OnInit, before any other member runs, because every menu label,
		/// status line and message on the page is read through it.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Column name to sort by; empty means SortRecords chooses the default column and writes
		/// that name back here.
		/// </summary>
		private string SortExpression;
		/// <summary>
		/// Loaded in Initialize on each request; used to size the grid and saved again when
		/// records-per-page changes.
		/// </summary>
		private Preferences prefs;
		/// <summary>
		/// Toolbar buttons are created in SetFilters only while still null, so each is built at
		/// most once per page instance.
		/// </summary>
		private MaxGridToolbarButton SalesStepsButton;
		private MaxGridToolbarButton OppAnalysisButton;
		private MaxGridToolbarButton ViewInAbButton;
		/// <summary>
		/// FillGrid hides this button and the advanced export button when no column setup view
		/// exists.
		/// </summary>
		private MaxGridToolbarButton btnExportToExcel;
		private MaxGridToolbarButton btnExportToWord;
		private MaxGridToolbarButton btnAdvExportToExcel;

		/// <summary>
		/// Narrows the base Profile by a direct cast, which throws if the base object is of a
		/// different type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return ((System.Web.Profile.DefaultProfile)(base.Profile));
			}
		}

		/// <summary>
		/// Narrows the base ApplicationInstance to the application class by a direct cast.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return ((ASP.global_asax)(base.ApplicationInstance));
			}
		}

		/// <summary>
		/// Created in FillGrid after the read-rights check, or lazily in DeleteEntry, which can run
		/// before FillGrid on the same postback.
		/// </summary>
		private OpportunityAccess oppAccess;
		/// <summary>
		/// Built once in SetFilters; its Value decides the default search string in
		/// PrepareSearchString.
		/// </summary>
		private MaxGridFilter StatusFilter;

		/// <summary>
		/// Sets visible menu text, emits a client script block of localized messages, and registers
		/// the "StatusLineLabel" hidden field that goes with the "StatusLineText" field written by
		/// FillGrid.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Resource manager exists at page level
			EDIT__ADDNEW.InnerText = m_StrResMgr.GetString( -1, "MNU_ADD_APPT" );
			EDIT__DELETE.InnerText = m_StrResMgr.GetString( -1, "MNU_DEL_SEL_ENTRIES" );
			EDIT__GLOBAL_EDIT.InnerText = m_StrResMgr.GetString( -1, "MNU_GLOBAL_EDIT" );
			DEFAULT_NOTE.InnerText = m_StrResMgr.GetString( -1, "MNU_DEFAULT_NOTE" );
			ddmenucmd008.InnerText = m_StrResMgr.GetString( -1, "MNU_SEL_ALL_CURR_PAGE" );
			ddmenucmd009.InnerText = m_StrResMgr.GetString( -1, "MNU_DISSELECT_ALL" );
			ddmenucmd010.InnerText = m_StrResMgr.GetString( -1, "MNU_INV_SEL_CURR_PAGE" );

			VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString( -1, "MNU_COL_SETUP" );

			// Set strings for search menu items
			Search_AllFields.InnerText = m_StrResMgr.GetString( -1, "MNU_ALL_FIELDS" );
			Search_Status.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_STATUS" );
			Search_CompanyIndividual.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_CO_IND" );
			Search_ContactName.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_CONTACT_NAME" );
			Search_Objective.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_SALES_OBJ" );
			Search_TeamName.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_TEAM_NAME" );
			Search_Leader.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_LEADER" );
			Search_Stage.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_STAGE" );
			Search_Rating.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_CONFI_RATING" );
			Search_Revenue.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_REVENUE" );
			Search_Currency.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_CURRENCY" );
			Search_Strategy.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_STGY" );
			Search_Partner.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_PARTNER" );
			Search_Competitor.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_COMPETITOR" );
			Search_CloseDate.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_CLOSE_DATE" );
			Search_Reason.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_COMPLETION_REASON" );
			Search_Creator.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_CREATOR" );
			Search_Identification.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_OPPT_ID" );
			SEARCH_NOTES.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_NOTES" );
			SEARCH_DOCUMENTS.InnerText = m_StrResMgr.GetString( -1, "MNU_SEARCH_DOCS" );

			ACTION_CREATEAPPT.InnerText = m_StrResMgr.GetString( -1, "MNU_SCHE_MEETING" );
			ACTION_CREATETASK.InnerText = m_StrResMgr.GetString( -1, "MNU_SCHE_TODO" );
			// Only the make-call, receive-call and time-task items get a trailing ellipsis.
			ACTION_MAKECALL.InnerText = m_StrResMgr.GetString( -1, "MNU_AB_MAKECALL" ) + "...";
			ACTION_RECVCALL.InnerText = m_StrResMgr.GetString( -1, "MNU_AB_RECVCALL" ) + "...";
			ACTION_TIMETASK.InnerText = m_StrResMgr.GetString( -1, "MNU_TIMETASK" ) + "...";

			MAKE_SELECTED_LIST_CURRENT.InnerText = m_StrResMgr.GetString( -1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT" );
			CLEAR_LIST.InnerText = m_StrResMgr.GetString( -1, "MNU_VIEW_CLEAR_LIST" );

			// Each pair maps a client-side name (left) to a resource key (right);
			// GetGeneratedString resolves the keys through m_StrResMgr.
			JSStringBuilder jss = new JSStringBuilder(
				new string[,]
					{
						{"JSS_NoneOppSelected", 			"MSG_NONE_OPP_SELECTED"},
						{"JSS_MsgConfirmDelOpps",			"MSG_CONFIRM_DEL_OPPS"},
						{"JSS_MsgConfirmDelOpp", 			"MSG_CONFIRM_DEL_OPP"},
						{"JSS_MsgDelOppNoneSel", 			"MSG_DEL_OPP_NONE_SEL"},
						{"JSS_SearchByStatus",    			"GEN_QSEARCH_FLD_STATUS"},
						{"JSS_SearchByCompany",   			"GEN_QSEARCH_FLD_COM"},
						{"JSS_SearchByContactName",			"GEN_QSEARCH_FLD_CONTACT_NAME"},
						{"JSS_SearchByObjective", 			"GEN_QSEARCH_FLD_SALES_OBJ"},
						{"JSS_SearchByTeamName",  			"GEN_QSEARCH_FLD_TEAM_NAME"},
						{"JSS_SearchByTeamLeader",			"GEN_QSEARCH_FLD_OPP_LEADER"},
						{"JSS_SearchByStage",				"GEN_QSEARCH_FLD_STAGE"},
						{"JSS_SearchByConfRating",			"GEN_QSEARCH_FLD_CONF_RATING"},
						{"JSS_SearchByRevenue",				"GEN_QSEARCH_FLD_REVENUE"},
						{"JSS_SearchByStrategy",			"GEN_QSEARCH_FLD_STRATEGY"},
						{"JSS_SearchByPartner",				"GEN_QSEARCH_FLD_PARTNER"},
						{"JSS_SearchByCompetitor",			"GEN_QSEARCH_FLD_COMPETITOR"},
						{"JSS_SearchByCompReason",			"GEN_QSEARCH_FLD_COMP_REASON"},
						{"JSS_SearchByCreator",				"GEN_QSEARCH_FLD_CREATOR"},
						{"JSS_SearchByOpportunityId",		"GEN_QSEARCH_FLD_OPP_ID"},
						{"JSS_SearchByCloseDate",			"GEN_QSEARCH_FLD_CLOSE_DATE"}
					}
			);

			// ClientScript ignores a second block registered with the same type and key, so this
			// script is emitted once per response.
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jss.GetGeneratedString(m_StrResMgr, true));

			// "Status Line" label
			RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");
		}

		/// <summary>
		/// ASP.NET raises postback events after Load, so on postbacks the event handlers call
		/// FillGrid after Initialize has prepared the filter, buttons, preferences and sort
		/// expression. On a first request, FillGrid is called here.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Initialize control
			Initialize();
			SetInterfaceStrings();

			if( !IsPostBack )
			{
				FillGrid();
			}

			// Either feature alone is enough to add the object element.
			if (WordIntegrationEnabled() || MaxData.IsAdvancedExportEnabled())
			{
				ActiveXHolder.Controls.Add( new System.Web.UI.LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=10,5,1905,961\" width=\"1px\" height=\"1px\"></object>"));
			}

			//To set phone call state in term of whether client got out the page or not.
			if( this.Session[ "__phoneCallInProgress" ] != null && ( bool )this.Session[ "__phoneCallInProgress" ] )
			{
				hidContactSwitched.Value = "phoneCalled";
			}
			else
			{
				hidContactSwitched.Value = "phoneOver";
			}

			// The "as string" conversion leaves the field null if the session holds a non-string
			// value.
			if (this.Session["__timerStarted"] != null)
			{
				this.hidTimerStarted.Value = this.Session[ "__timerStarted" ] as string;
			}
		}

		/// <summary>
		/// Order matters: FillGrid relies on SortExpression, on StatusFilter and ViewInAbButton
		/// (created in SetFilters), and on prefs. All of them must be set before any event handler
		/// runs.
		/// </summary>
		private void Initialize()
		{
			GetSortExpression();
			SetFilters();
			prefs = new Preferences(this);
			prefs.Load( Master, LoginString, CurrentUser, false );
			new Common().SetGridSize( this.PageID, oppGrid, prefs );
		}

		/// <summary>
		/// Retrieves the sort expression from the querystring if it is present
		/// </summary>
		private void GetSortExpression()
		{
			// HttpRequest's indexer searches the query string, form, cookies and server variables,
			// so the hidden field posted back from SortRecords is found here.
			string expression = Request[ HiddenFieldForSorting ];

			// Reset first so that a missing or empty value leaves the default sort to SortRecords.
			SortExpression = String.Empty;
			if( !MaxData.IsEmpty( expression ) )
			{
				SortExpression = expression;
			}
		}

		private void FillGrid()
		{
			DataTable tblEntries = null;
			string viewID;
			string searchString = "";

			// Set at the start of every fill, before the rights check can return early.
			DoResetSearchString = true;

			// Without read rights, only the access-denied state and menu disabling happen. No data
			// is read and oppAccess stays unset for this request.
			if( !CurrentUser.Rights.OpportunityRead.Value )
			{
				oppGrid.AccessDenied = true;
				DisableMenus();
				return;
			}

			// check for custom search option and it to drop down
			AddCustomSearchOption();

			// Create access class
			oppAccess = Master.CreateOpportunityAccess( LoginString );
			oppAccess.SetObjectCulture( MaxData.GetPortalCultureString( this ));

			ColumnSetupAccess colAccess = Master.CreateColumnSetupAccess( LoginString );
			// Reuses the sorted user list that SetFilters cached in session under the same key.
			colAccess.SetSortedUserList( this.Session[ "__optionAccessUserCache" ] );

			ColumnSetupList theList = colAccess.ReadOpportunityColumnSetupList();
			// A null or empty list gives viewID "". That leads to the no-column-setup branch,
			// which sets a status message and hides the Excel export buttons.
			if ( theList == null || theList.Count == 0 )
			{
				viewID = "";
			}
			else
			{
				ColumnSetupSelection selection = new ColumnSetupSelection(this);
				// Asks for the stored column-setup choice for the opportunity grid;
				// oppGrid_ColumnSetupChange stores that choice through Put.
				viewID = selection.Get( ColumnSetupSelection.Grid.Opportunity, "*Default Opporrtunities View" );
			}

			if( viewID != "" )
			{
				searchString = PrepareSearchString();

				string defaultCur = oppAccess.ReadCorporateCurrencyKey();
				// The currency search section is shown only when a corporate currency key is
				// non-empty.
				phSearchCurrency.Visible = ( defaultCur.Length > 0 );
				
				if( !MaxData.IsEmpty( viewID ) )
				{
					try
					{
						// Writes the HTML-encoded search string into the response as an HTML
						// comment.
						Page.Response.Write("<!-- SearchString: " + Server.HtmlEncode(searchString) + " -->");
                        // The third argument is 0, and that same value is kept in session as
                        // "__currMaxRecords" below.
                        tblEntries = colAccess.ReadOpportunityView(viewID, searchString, 0, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, colAccess));
						
						// These session values are stored only after a successful read, so they
						// keep describing the rows now shown.
						Session[ "__currColsAccess" ] = colAccess;
						Session[ "__currSearchStr" ] = searchString;
						Session[ "__currMaxRecords" ] = 0;
						hidCurrentColSetupKey.Value = viewID;
					}
					catch ( MxValidMergeFieldException ex)
					{
						// The status line combines the exception's message and detail. Clearing
						// theList means the grid gets a null ColumnSetupList below, and the null
						// table sends control to the no-record branch.
						StatusLine = string.Format( m_StrResMgr.GetString( -1, "MSG_EXP_OPP_INVALID_COLUMN_SETUP"),ex.ErrorMessage+ex.ErrorDetail) ;
                        SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_InvalidColumnSetup"));
						theList = null; // clear column setup to prevent more errors
						tblEntries = null;
					}
					catch (Exception ex)
					{
						// Any other read failure leaves tblEntries null and puts the message, plus
						// any inner message, in the status line; the later "no records" text does
						// not overwrite it.
						StatusLine = string.Format( m_StrResMgr.GetString(-1, "MSG_EXP_OPP_READING"), ex.Message );
						if (ex.InnerException != null)
						{
							StatusLine += "InnerMessage: " + ex.InnerException.Message;
						}
					}
				}
			
				// Assigned even after a failed read, which then passes null.
				oppGrid.ColumnSetupList = theList;
				// Failures reading the column list or setting icons are swallowed, so the page
				// still renders the status line and menus.
				try
				{
					oppGrid.ColumnList = colAccess.ReadColumnList( viewID, true );
					oppGrid.CurrentColumnSetup = viewID;

					// Maps each opportunity status type name to its grid icon image.
					System.Collections.Hashtable typeIconPaths = new System.Collections.Hashtable();
					typeIconPaths.Add( "Opportunity_Abandoned", "../images/OppGrid/ico_abandoned.gif" );
					typeIconPaths.Add( "Opportunity_InProgress", "../images/OppGrid/ico_inProgress.gif" );
					typeIconPaths.Add( "Opportunity_Lost", "../images/OppGrid/ico_lost.gif" );
					typeIconPaths.Add( "Opportunity_New", "../images/OppGrid/ico_new.gif" );
					typeIconPaths.Add( "Opportunity_Updated", "../images/OppGrid/ico_update.gif" );
					typeIconPaths.Add( "Opportunity_Suspended", "../images/OppGrid/ico_suspended.gif" );
					typeIconPaths.Add( "Opportunity_Won", "../images/OppGrid/ico_won.gif" );					
					oppGrid.TypeIcons = typeIconPaths;
				}
				catch{}
			}
			else
			{
				StatusLine = m_StrResMgr.GetString( -1, "MSG_OPP_NO_COLUMN_SETUP_FOUND" );
				if (btnAdvExportToExcel != null)
				{
					btnAdvExportToExcel.Visible = false;
				}
				if (btnExportToExcel != null)
				{
					btnExportToExcel.Visible = false;
				}
			}

			// A table exists only when ReadOpportunityView succeeded.
			if( tblEntries != null )
			{
				// Must run before binding, because the grid binds to DefaultView, whose Sort
				// property SortRecords sets.
				SortRecords( tblEntries );

				oppGrid.DataSource = tblEntries.DefaultView;

				// Selections are kept only for a search string starting with "OR(KEY(", and are
				// cleared for any other search.
				if (!searchString.StartsWith("OR(KEY("))
				{
					oppGrid.RemoveSelections();
				}

				HiliteEntry( tblEntries, oppGrid, 3);

				oppGrid.DataBind();

				// Add Column Names to session state
				ArrayList colNameList = new ArrayList();
				// Stores the header text of every column in the current column list, for code that
				// reads "__currColNameList" from session.
				foreach( Column col in oppGrid.ColumnList.Values )
				{
					colNameList.Add( col.Header.ToString() );
				}

				Session[ "__currColNameList" ] = colNameList;

				// Reset current selection
				oppGrid.ResetCurrentRow( SortExpression );

				// Replaces any earlier status text with a count-based line built from the row
				// count.
				StatusLine = new Common().RecordsFoundStatusLine(tblEntries.Rows.Count,m_StrResMgr); 

				// With zero rows, add-new is disabled unless MaxPageKeyManager returns a non-empty
				// key for index 1. The same check runs in the no-table branch.
				if ( tblEntries.Rows.Count == 0 )
				{
					MaxPageKeyManager page3KM = new MaxPageKeyManager( this.Page );
					string pg3Key = page3KM. GetKey (1); 
					if ( pg3Key == "" )DisableMenuCommand( "EDIT__ADDNEW" );
				}
			
				// The view-in-address-book button works on the current row, so it is disabled when
				// there are no rows.
				ViewInAbButton.Disabled = ( tblEntries.Rows.Count == 0 );

			}
			else
			{
				// An exception message set above is kept; only an empty status line gets the
				// generic "no record" text.
				if (StatusLine == "")
					StatusLine = m_StrResMgr.GetString( -1, "MSG_OPP_NO_RECORD_FOUND" );

				MaxPageKeyManager page3KM = new MaxPageKeyManager( this.Page );
				string pg3Key = page3KM. GetKey (1); 
				if ( pg3Key == "" )DisableMenuCommand( "EDIT__ADDNEW" );

				ViewInAbButton.Disabled = true;
			}
			// A disabled button's client click handler becomes the script "false".
			if ( ViewInAbButton.Disabled ) { ((MaxGridToolbarObject)ViewInAbButton).OnClickClientMethod = "false"; }

			ResetSearchString( tblEntries );

			// Sent to the client with the "StatusLineLabel" field registered in
			// SetInterfaceStrings.
			RegisterHiddenField("StatusLineText", StatusLine);

			// Runs last so that it sees the item count of the grid just bound.
			DisableMenus();
		}

		/// <summary>
		/// Chooses the default column by position when none is requested: with 5 columns it uses
		/// index 2 (the third column), and with 2 columns it uses index 0. Every "DATA" in the
		/// resolved expression is replaced by "SORT" before it is applied to the view.
		/// </summary>
		private void SortRecords( DataTable tblEntries )
		{
			if( SortExpression == "" || SortExpression == null )
			{
				// Default sort column is the third column if there is one, otherwise the first
				int displaySubjectIDColumn;
				if (tblEntries.Columns.Count > 2)
				{
					displaySubjectIDColumn = 2;
				}
				else
				{
					displaySubjectIDColumn = 0;
				}
				SortExpression = tblEntries.Columns[displaySubjectIDColumn].ColumnName;
			}

			string btemp = "";
			// If the requested expression throws (for example, a column missing from the current
			// view), the catch falls back to the default column; a failure in that fallback is not
			// caught here.
			try 
			{
				btemp = MaxGridBase.GetRealSortExpression( tblEntries, SortExpression ).Replace( "DATA", "SORT" );
				tblEntries.DefaultView.Sort = btemp; 
			}
			catch
			{
				// Fall back to the default sort column
				int displaySubjectIDColumn;
				if (tblEntries.Columns.Count > 2)
				{
					displaySubjectIDColumn = 2;
				}
				else
				{
					displaySubjectIDColumn = 0;
				}
				SortExpression = tblEntries.Columns[displaySubjectIDColumn].ColumnName;
				btemp = MaxGridBase.GetRealSortExpression( tblEntries, SortExpression ).Replace( "DATA", "SORT" );
				tblEntries.DefaultView.Sort = btemp; 
			}

			// The hidden input gets the applied sort string, while the registered field keeps the
			// column-level expression that GetSortExpression reads on the next request.
			hidCurrentSortExpression.Value = btemp;  
			this.Page.RegisterHiddenField( HiddenFieldForSorting , SortExpression );
		}

		/// <summary>
		/// Gives the base page the KEY search over a new Opportunity's key as the search string
		/// used when clearing.
		/// </summary>
		protected override string ClearingSearchString()
		{
			return Search.KEY( new Opportunity().Key );
		}

		/// <summary>
		/// Figures out the search string for the query, performs validations and also upate a session if there is any other page caused it.
		/// </summary>
		private string PrepareSearchString()
		{
			// Starts from the search string the base page keeps in session; a null value becomes
			// empty below.
			string searchString = Session[ base.SearchStringSessionID ] as string;
			string newKey = "";

			//Get the newly added entry key first.
			if (Session["newlyAddedEntryKey"] != null 
				&& ObjectType.IsForObject(Session["newlyAddedEntryKey"] as string,(int)ObjectType.ObjectTypes.Opportunity))
			{
				// Only a key that ObjectType reports as an opportunity is merged. With an empty
				// search, the string becomes "LIST(key)".
				newKey = Session["newlyAddedEntryKey"] as string;
				if (searchString == null || searchString == "")
				{
					searchString = string.Format("LIST({0})", newKey);
				}
				else if ((!searchString.Contains(newKey))
					&& searchString.Contains("LIST(")
					&& searchString.EndsWith(")"))
				{
					// Adds the new key before the last ")" of a LIST search that lacks it. For
					// example, "LIST(a,b)" with new key "c" becomes "LIST(a,b,c)".
					searchString = searchString.Insert(searchString.LastIndexOf(")"), "," + newKey);
				}
			}
			
			Trace.Write("Preparing search string...");
			if (searchString == null) 
			{
				searchString = string.Empty;
            }

            //if searchString not exists then allways search for specific group
			if( MaxData.IsEmpty( searchString ) )
			{
			    // With no search string, the status filter's string is used. When the custom
			    // search option is selected, the search is instead Status equal to -1.
			    if (StatusFilter.Value != CUSTOM_SEARCH_DD_ID)
			    {
			        searchString = StatusFilter.FilterString(string.Empty);
			    }
			    else
			    {
			        searchString = Search.EQ("Status", "-1");
			    }
			}
			else if (StatusFilter.Value != CUSTOM_SEARCH_DD_ID)
			{
				// The "LIST(" test ignores case, but only "List(" is rewritten to upper case
				// before FakeListKeyword.
				if( searchString.ToUpper().StartsWith( "LIST(" ) && !searchString.StartsWith( "FLIST(" ))
				{
					searchString = Search.FakeListKeyword( searchString.Replace( "List(", "LIST(" ));
				}
			}

			// Custom search applies only when the flag is set and the session search string is
			// non-empty; CustomSearchString relies on both.
			if ((IsCustomSearchOn())
				&& !MaxData.IsNullOrIsEmpty(Session[base.SearchStringSessionID] as string))
			{
				searchString = CustomSearchString(searchString);
			}

			// Repeated after the custom merge, because CustomSearchString can return the session
			// string unchanged.
			if( searchString.ToUpper().StartsWith( "LIST(" ) && !searchString.StartsWith( "FLIST(" ))
			{
				searchString = Search.FakeListKeyword( searchString.Replace( "List(", "LIST(" ));
			}

			// The base page gets the last chance to alter the search string.
			searchString = base.HandleClearView(searchString);
			return searchString;
		}

		/// <summary>
		/// Verifies whether the drop down on the grid has the custom search option option selected
		/// </summary>
		/// <returns><c>true</c>; if the custom search flag is there, <c>false</c> otherwise</returns>
		private bool IsCustomSearchOn()
		{
			// A null value and an empty value both mean custom search is off.
			return !MaxData.IsNullOrIsEmpty(Session[OppCustomSearchFlag] as string);
		}

		/// <summary>
		/// When the filter is changed, then the custom search is no longer needed. The option and the search flag are cleared
		/// </summary>
		private void ClearCustomSearch()
		{
			// HttpSessionState.Add replaces existing values, so both keys remain but hold empty
			// strings, which IsCustomSearchOn and PrepareSearchString treat as off.
			Session.Add(OppCustomSearchFlag, string.Empty);
			Session.Add(base.SearchStringSessionID, string.Empty);
		}

		/// <summary>
		/// Adds a custom search option to the filter if it does not exist and changes its query string value
		/// </summary>
		private void AddCustomSearchOption()
		{
			// Does nothing unless a search menu command has set the custom-search flag.
			if (MaxData.IsNullOrIsEmpty(Session[OppCustomSearchFlag] as string))
			{
				return;
			}

			// Added only once, since StatusFilter persists within the page instance.
			if (!StatusFilter.HasOption(CUSTOM_SEARCH_DD_ID))
			{
				Option option = new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_SEARCH_OPTION"), CUSTOM_SEARCH_DD_ID);
				StatusFilter.AddOption(option);
			}

			// Selects the custom option so that PrepareSearchString takes its custom-search
			// branches.
			oppGrid.SetFilterValue("StatusFilter", CUSTOM_SEARCH_DD_ID);
		}

		/// <summary>
		/// Combines the current filter's string with the search string created by the search route from another page
		/// taking the Total search string and applying AND to it.
		/// </summary>
		/// <param name="originalSearchString">The current filter's string, or search strign</param>
		/// <returns>The original string with the custom search string applied to it</returns>
		/// <seealso cref="PrepareSearchString"/>
		private string CustomSearchString(string originalSearchString)
		{
			// An empty filter string yields the session search string alone, and an empty session
			// string yields the filter string alone.
			if (originalSearchString == "")
			{
				return Session[base.SearchStringSessionID] as string;
			}

			if ((Session[base.SearchStringSessionID] as string) == "")
			{
				return originalSearchString;
			}

			// Identical strings are returned once rather than being combined with themselves.
			if (originalSearchString.CompareTo(Session[base.SearchStringSessionID] as string) == 0)
			{
				return originalSearchString;
			}

			// Otherwise, the result is Search.AND with the session string first and the filter
			// string second.
			return Search.AND(Session[base.SearchStringSessionID] as string, originalSearchString);
		}

		/// <summary>
		/// Sets the page filters
		/// </summary>
		private void SetFilters()
		{
			// The filter, its options and the toolbar buttons are built only while still null.
			// Later calls, such as the one from oppGrid_FilterChange, only reapply the session
			// filter value.
			if (StatusFilter == null)
			{
                OptionAccess options = Master.CreateOptionAccess(LoginString);
			    options.SetSortedUserList(this.Session["__optionAccessUserCache"]);

                // Writes the user list back to the session cache that FillGrid also passes to
                // ColumnSetupAccess.
                this.Session["__optionAccessUserCache"] = options.GetSortedUserList();
				options.ReadSearchList(new Opportunity().Status);
				StatusFilter = new MaxGridFilter("StatusFilter");
				StatusFilter.LabelTitle = m_StrResMgr.GetString(-1, "GEN_OPP_FILTER");

				//form unaware of it's viewstate
				var filterValue = this.ViewState["CurrentOpportunityFilter"] as string;
				if (filterValue == null)
				{
					filterValue = "1";
				}
				StatusFilter.Value = filterValue;
				// Values without a special case are formatted as Status equal to the value. The
				// special cases below map "0" to an empty string (all records), "1" to an OR of
				// the in-progress, new and updated statuses, and "2" to the updated status alone.
				StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
				StatusFilter.AllOption = false;

				StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_ALL"), "0"));
				StatusFilter.SpecialCaseForValue("0", "");

				StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_CURRENT"), "1"));
				StatusFilter.SpecialCaseForValue("1", string.Format("OR(EQ(Status,{0}),EQ(Status, {1}),EQ(Status, {2}))", 
					(int)OpportunityStatus.InProgress, (int)OpportunityStatus.New, (int) OpportunityStatus.Updated));

				StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_TEAM_UPDATED"), "2"));
				StatusFilter.SpecialCaseForValue("2", string.Format("EQ(Status,{0})", (int)OpportunityStatus.Updated));

				oppGrid.AddFilter(StatusFilter);
			}

			// A value stored by oppGrid_FilterChange overrides the view-state or default value on
			// every request.
			if (this.Session["CurrentStatusFilter"] != null)
			{
				StatusFilter.Value = this.Session["CurrentStatusFilter"].ToString();
			}

			// First define the toolbar button		
			if (SalesStepsButton == null)
			{
				SalesStepsButton =  new MaxGridToolbarButton( "SalesSteps",
					"..\\images\\OppGrid\\btn_stepSummary_disable.gif",
                    m_StrResMgr.GetString(-1, "GEN_OPP_SALES_STEPS_SUMMARY"),
					"false" );
			}

			if (OppAnalysisButton == null)
			{
				OppAnalysisButton =  new MaxGridToolbarButton( "OppAnalysis",
						"..\\images\\OppGrid\\btn_oppAnalysis_disable.gif",
						m_StrResMgr.GetString(-1, "GEN_OPP_ANALYSIS"),
					"false" );
			}
			if (ViewInAbButton == null)
			{
				// Starts enabled; FillGrid disables it when no rows are shown.
				ViewInAbButton =  new MaxGridToolbarButton( "ViewInAb",
					"..\\images\\HotlistGrid\\btnViewInAB_enable.gif",
					m_StrResMgr.GetString(-1, "GEN_OPP_VIEW_IN_ABOOK"),
					"true" );
				ViewInAbButton.Disabled = false;
				ViewInAbButton.DisabledImageUrl = "..\\images\\HotlistGrid\\btnViewInAB_disable.gif";

				oppGrid.AddToolbarButton( (MaxGridToolbarObject)ViewInAbButton );
			}
			if (btnExportToExcel == null)
			{
				btnExportToExcel =  new MaxGridToolbarButton("ExportToExcel", 
					"..\\images\\Grid\\btn_exportToExcel.gif",
					m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"),
					"ExportToExcel('Opportunities')" );
				btnExportToExcel.Disabled = false;
				btnExportToExcel.DisabledImageUrl = "..\\images\\Grid\\btn_exportToExcel.gif";

				oppGrid.AddToolbarButton( (MaxGridToolbarObject)btnExportToExcel );
			}
			// Added only when advanced export is enabled.
			if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled())
			{
				btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel",
					"..\\images\\Grid\\btn_advExportToExcel.gif",
					m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"),
					"ExportToExcel('Opportunities', 'true')");
				btnAdvExportToExcel.Disabled = false;
				btnAdvExportToExcel.DisabledImageUrl = "..\\images\\Grid\\btn_exportToExcel.gif";
				oppGrid.AddToolbarButton((MaxGridToolbarObject)btnAdvExportToExcel);
			}
			// Added only when the EnableWordIntegration app setting is true.
			if (btnExportToWord == null && WordIntegrationEnabled())
			{
				btnExportToWord = new MaxGridToolbarButton( "ExportToWord",
					"..\\images\\Grid\\btn_exportToWord.gif", 
					m_StrResMgr.GetString(-1, "MNU_OPEN_WORD"),
					"OpenWord()"		);
				btnExportToWord.Disabled = false;
				btnExportToWord.DisabledImageUrl = "..\\images\\Grid\\btn_exportToWord.gif";

				oppGrid.AddToolbarButton( (MaxGridToolbarObject)btnExportToWord );
			}
		}

		private bool WordIntegrationEnabled() 
		{
			// AppSettings returns null for a missing key, which counts as disabled.
			// Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException
			// on any other text.
			object wordIntegration = ConfigurationManager.AppSettings["EnableWordIntegration"];
			return (wordIntegration!= null && System.Convert.ToBoolean(wordIntegration as string));
		}

		#region Valraria.Web.UI.MaxPage Members

		protected override void OnInit(System.EventArgs e)
		{
			// Must come first, because the menu labels below and every later use of m_StrResMgr
			// depend on this session object.
			m_StrResMgr = ( StrResourceMgr )Session[ "StringResourceManager" ];
			AddMenu( new TopMenu( Server.HtmlEncode( m_StrResMgr.GetString( -1, "MNU_OPP_EDIT" )), "../images/header/dd/edit_ico.gif" ) );
			AddMenu( new TopMenu( Server.HtmlEncode( m_StrResMgr.GetString( -1, "MNU_OPP_VIEW" )), "../images/header/dd/view_ico.gif" ) );
			AddMenu( new TopMenu( Server.HtmlEncode( m_StrResMgr.GetString( -1, "MNU_OPP_SEARCH" )), "../images/header/dd/search_ico.gif" ) );
			AddMenu( new TopMenu( Server.HtmlEncode( m_StrResMgr.GetString( -1, "MNU_OPP_ACTIONS" )), "../images/header/dd/actions_ico.gif" ) );

			pageSectionName = m_StrResMgr.GetString( -1, "GEN_SHORTCUT_TITLE_OPP" );

			// Event wiring happens before base.OnInit, and custom actions are loaded only after
			// it.
			InitializeComponent();
			base.OnInit( e );

			LoadCustomActions("ddmenulist3");
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Wires the grid, personalization and menu events; every handler wired here ends by
		/// calling FillGrid.
		/// </summary>
		private void InitializeComponent()
		{
			this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(Opportunities_PersonalizePostBack);
			this.oppGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
			this.oppGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.grid_SortCommand);
			this.oppGrid.ColumnSetupChange += new System.EventHandler(this.oppGrid_ColumnSetupChange);
			this.oppGrid.RecPerPageChange += new System.EventHandler(this.oppGrid_RecPerPageChange);
			this.oppGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(oppGrid_FilterChange);
			this.oppGrid.ToolbarButtonClick += new Valraria.Web.UI.MaxGridBase.ToolbarButtonClickEventHandler(this.oppGrid_ToolbarButtonClick);
			this.MenuPostBack += new MenuPostBackEventHandler(Opportunities_MenuPostBack);
		}
		#endregion

		private void grid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index must be set before FillGrid binds, and KeyManager is given an
			// empty key so that no opportunity record stays current.
			oppGrid.CurrentPageIndex = e.NewPageIndex;

			KeyManager.Update( ObjectType.ObjectTypes.Opportunity, ""); // no particular record
			FillGrid();
		}

		private void grid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// The new sort expression is derived from the event and the previous expression;
			// FillGrid then applies it through SortRecords.
			SortExpressionManager sortManager = new SortExpressionManager( e, SortExpression );

			SortExpression = sortManager.SortExpression;

			FillGrid();
		}

		private void oppGrid_ColumnSetupChange(object sender, System.EventArgs e)
		{
			ColumnSetupSelection selManager= new ColumnSetupSelection(this);

			// Stores the new choice, which FillGrid reads back through ColumnSetupSelection.Get.
			selManager.Put( ColumnSetupSelection.Grid.Opportunity, oppGrid.CurrentColumnSetup );
			FillGrid();
		}

		private void oppGrid_RecPerPageChange(object sender, System.EventArgs e)
		{
			// Fills the grid before saving the new page size to preferences.
			FillGrid();
			new Common().SaveGridSize( this, prefs, oppGrid.PageSize );
		}

		private void Opportunities_PersonalizePostBack()
		{
			FillGrid();
		}

		private void oppGrid_FilterChange( object sender, string filterID )
		{
			// A filter change ends custom search mode. It copies the filter value to session so
			// that SetFilters, on this and later requests, reapplies it before the grid is filled.
			ClearCustomSearch();
			Session["CurrentStatusFilter"] = StatusFilter.Value;
			SetFilters();
			FillGrid();
		}

		private void oppGrid_ToolbarButtonClick(object sender, string buttonID)
		{
			string key = null;
			if (buttonID == "ViewInAb")
			{
				// For ViewInAb, the opportunity with the current key is read and its ParentKey is
				// passed, URL-encoded, to a startup script that defines OnLoad_MyPage to call
				// openAbEntry.
				key = oppGrid.CurrentKey;
				OpportunityAccess accessObj = Master.CreateOpportunityAccess(LoginString);
				OpportunityList oppList = accessObj.ReadList(Search.KEY(key));

				if (oppList != null && oppList.Count > 0)
				{
					Opportunity opp = oppList.Item(0);
					string abEntryKey = opp.ParentKey;

					const string scriptTemplate =
@"<script languag=""javascript""> function OnLoad_MyPage() {{ openAbEntry ( ""{0}"" ); }} </script>";
				
					string script = string.Format(scriptTemplate,
						Server.UrlEncode(abEntryKey));

					Page.RegisterStartupScript("openAbEntryDialog", script); 

				}
			}
			// Every button click refills the grid.
			FillGrid();
			// grid selection
			if (!string.IsNullOrEmpty(key))
			{
				// FillGrid resets the current row, so the key captured before it is selected again
				// here.
				oppGrid.SetCurrentKey(key);
			}
		}

		private void DisableMenus()
		{
			// With no grid or no bound items, commands that act on rows or selections are
			// disabled, along with any IDs listed in MenusToDisable.
			if (oppGrid==null || oppGrid.Items.Count == 0)
			{
				DisableMenuCommand( "EDIT__DELETE" );
				DisableMenuCommand( "ddmenucmd008" );
				DisableMenuCommand( "ddmenucmd007" );
				DisableMenuCommand( "ddmenucmd009" );
				DisableMenuCommand( "ddmenucmd010" );
				DisableMenuCommand( "ACTION_CREATEAPPT" );
				DisableMenuCommand( "ACTION_CREATETASK" );
				DisableMenuCommand( "EDIT__GLOBAL_EDIT" );
				DisableMenuCommand( "ACTION_MAKECALL" );
				DisableMenuCommand( "ACTION_RECVCALL" );
				DisableMenuCommand( "MAKE_SELECTED_LIST_CURRENT" );
				DisableMenuCommand( "CLEAR_LIST" );

				if (MenusToDisable != null)
				{
					for (int i = 0;i < MenusToDisable.Count;i++)
					{
						DisableMenuCommand( MenusToDisable[i] as string );
					}
				}
			}

			// Requires the session value "isFullTextSearchingDocs" to be present and to read as
			// "True" or "False"; bool.Parse throws otherwise.
			if (!bool.Parse(Session["isFullTextSearchingDocs"].ToString()))
			{
				DisableMenuCommand( "SEARCH_DOCUMENTS" );
			}

            if (!CurrentUser.Rights.OpportunityInsert.Value)
			{
				DisableMenuCommand("EDIT__ADDNEW");
			}
			
			if (!CurrentUser.Rights.OpportunityDelete.Value)
			{
				DisableMenuCommand("EDIT__DELETE");
			}

			// Without read rights, editing, selection, column setup and search commands are all
			// disabled.
			if (!CurrentUser.Rights.OpportunityRead.Value)
			{
				DisableMenuCommand("EDIT__ADDNEW");
				DisableMenuCommand("EDIT__DELETE");
				DisableMenuCommand( "ddmenucmd008" );
				DisableMenuCommand( "ddmenucmd007" );
				DisableMenuCommand( "ddmenucmd009" );
				DisableMenuCommand( "ddmenucmd010" );
				DisableMenuCommand( "VIEW_COLUMNSETUP" );
				DisableMenuCommand( "Search_CommonFields" );
				DisableMenuCommand( "SEARCH_NOTES" );
				DisableMenuCommand( "SEARCH_DOCUMENTS" );

				if (MenusToDisable != null)
				{
					for (int i = 0;i < MenusToDisable.Count;i++)
					{
						DisableMenuCommand( MenusToDisable[i] as string );
					}
				}
			}

            if (!CurrentUser.Rights.AllowGlobalEdit.Value)
			{
				DisableMenuCommand("EDIT__GLOBAL_EDIT");
			}
			
			// Global edit stays enabled only if the user has at least one of: opportunity modify,
			// note insert, UDF modify or UDF insert.
			if ( !CurrentUser.Rights.OpportunityModify.Value && !CurrentUser.Rights.NoteInsert.Value && !CurrentUser.Rights.UdfModify.Value && !CurrentUser.Rights.UdfInsert.Value)
			{
				DisableMenuCommand("EDIT__GLOBAL_EDIT");
			}
		}

		private void Opportunities_MenuPostBack(string menuId)
		{
			switch (menuId)
			{
				// Deletion happens before the FillGrid call at the end of this method, so the
				// refreshed grid no longer lists the deleted records.
				case "EDIT__DELETE":
					DeleteEntries();
					break;
                case "Search_AllFields":
                case "Search_Status":
                case "Search_CompanyIndividual":
                case "Search_ContactName":
                case "Search_Objective":
                case "Search_TeamName":
                case "Search_Leader":
                case "Search_Stage":
                case "Search_Rating":
                case "Search_Revenue":
                case "Search_Currency":
                case "Search_Strategy":
                case "Search_Partner":
                case "Search_Competitor":
                case "Search_CloseDate":
                case "Search_Reason":
                case "Search_Creator":
                case "Search_Identification":
                case "Search_CommonFields":
                case "SEARCH_DOCUMENTS":
                case "SEARCH_NOTES":
					// Every search command sets the flag, so the FillGrid call below adds and
					// selects the custom search filter option through AddCustomSearchOption.
					Session.Add(OppCustomSearchFlag, CUSTOM_SEARCH_DD_ID);
					break;
                case "MAKE_SELECTED_LIST_CURRENT":
                    Common.MakeSelectedListCurrent(this, "oppGrid", SearchStringSessionID, ScriptHolder, "ddmenucmd008");
                    break;
                case "CLEAR_LIST":
                    // DoClearList is set before the FillGrid call below.
                    DoClearList = true;
                    break;
			}

			FillGrid();
		}

		private void DeleteEntries()
		{
			// Deletes the selected keys when there is a selection; otherwise it deletes the
			// current row, if there is one.
			if (oppGrid.Selection.Count > 0)
			{
				for (int i = 0; i < oppGrid.Selection.Count; i++)
				{
					DeleteEntry(oppGrid.Selection[i] as string);
				}
			}
			else
			{
				if (oppGrid.CurrentKey != "")
				{
					DeleteEntry(oppGrid.CurrentKey);
				}
			}
		}		

		private void DeleteEntry(string key)
		{
			// Rights are checked for each key, and nothing happens when there is no current user
			// or no delete right.
			if ((CurrentUser != null) && (CurrentUser.Rights.OpportunityDelete.Value))
			{
				if (oppAccess == null)
				{
					oppAccess = Master.CreateOpportunityAccess( LoginString );
				}

				// The key is removed from the grid selection before the delete is attempted.
				oppGrid.RemoveSelection( key );
			
				try
				{
					// A failing delete is swallowed, so the menu postback still reaches FillGrid.
					oppAccess.Delete( key );
				}
				catch{}
			}
		}
	}
}
