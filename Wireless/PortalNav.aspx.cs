/*
 * Builds the handheld navigation page: it checks access, loads localized labels from the session's
 * string manager and shows one icon-and-link row per section, hiding rows the user has no read
 * rights for. It picks an icon set by the browser flags kept in session and, for Windows CE IE
 * only, rebuilds the form as HTML tables. Before the page renders, three caching jobs run on
 * worker threads that the request joins, so they finish first. Each job is skipped once its
 * session flag is set. A quick search turns the company and last-name boxes into a LIKE query,
 * stores it in session and redirects to the search results page. If both boxes are empty, an error
 * marker is kept in session so the message shows again on the next load.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using SessionAccess = Valraria.Wireless.SessionManagement;
using System;

using System.Threading;

namespace Valraria.Wireless
{
	/// <summary>
	/// Navigation page for handheld browsers: links to the main sections and a quick address book search.
	/// </summary>
	public class PortalNav : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
        #region Controls
        /// <summary>
        /// Protected fields whose names match control IDs in the page markup, so ASP.NET wires each
        /// one to its declared control.
        /// </summary>
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.Label header;
        protected System.Web.UI.MobileControls.Image imgIconABook;
        protected System.Web.UI.MobileControls.Label lblABookSpace;
        protected System.Web.UI.MobileControls.Link linkABook;
        protected System.Web.UI.MobileControls.Image imgIconOpportunity;
        protected System.Web.UI.MobileControls.Label lblOpportunitySpace;
        protected System.Web.UI.MobileControls.Link linkOpportunities;
        protected System.Web.UI.MobileControls.Image imgIconCSCases;
        protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
        protected System.Web.UI.MobileControls.Link linkCSCases;
        protected System.Web.UI.MobileControls.Image imgIconCalendar;
        protected System.Web.UI.MobileControls.Label lblCalendarSpace;
        protected System.Web.UI.MobileControls.Link linkCalendar;
        protected System.Web.UI.MobileControls.Image imgIconCLibrary;
        protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
        protected System.Web.UI.MobileControls.Link linkCLibrary;
        protected System.Web.UI.MobileControls.Image imgIconDashboards;
        protected System.Web.UI.MobileControls.Label lblDashboardsSpace;
        protected System.Web.UI.MobileControls.Link linkDashboards;
        protected System.Web.UI.MobileControls.Image imgIconMaxMobileSettings;
        protected System.Web.UI.MobileControls.Label lblMaxMobileSettingsSpace;
        protected System.Web.UI.MobileControls.Link linkMaxMobileSettings;
        protected System.Web.UI.MobileControls.Label lblQuickSearch;
        protected System.Web.UI.MobileControls.Label lblSearchCompany;
        protected System.Web.UI.MobileControls.TextBox txtSearchCompanyName;
        protected System.Web.UI.MobileControls.Label lblSearchPeople;
        protected System.Web.UI.MobileControls.TextBox txtSearchLastName;
        protected System.Web.UI.MobileControls.Label lblSearchError;
        protected System.Web.UI.MobileControls.Command btnSearch;
        protected System.Web.UI.MobileControls.Image imgIconLogout;
        protected System.Web.UI.MobileControls.Label lblLogoutSpace;
        protected System.Web.UI.MobileControls.Link logoutLink;
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.Link actionsAb;
        protected System.Web.UI.MobileControls.Link actionsCal;
        protected System.Web.UI.MobileControls.Link todayTask;
        protected System.Web.UI.MobileControls.Link actionsTask;
        protected System.Web.UI.WebControls.PlaceHolder phCategoryHeader;
        #endregion

        /// <summary>
        /// Taken from session by SetInterfaceStrings; Page_Load also uses it for the search error
        /// text, so it must be set before any of that runs.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        #region Properties protected
        #region Property Profile
        /// <summary>
        /// Hides the inherited Profile with a version cast to DefaultProfile, so callers get the
        /// typed profile without casting.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        #endregion

        #region Property ApplicationInstance
        /// <summary>
        /// Hides the inherited ApplicationInstance with a version cast to the site's global_asax
        /// class, for typed access to the application object.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        #endregion
        #endregion Properties

		#region Methods

        /// <summary>
        /// Fills the interface string fields and the search button and logout link texts from the
        /// session's string resource manager, using -1 as the first argument for every key.
        /// </summary>
        private void SetInterfaceStrings()
        {
		    m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceMgr"];

		    interfaceStringNavigation = m_StrMgr.GetString(-1, "GEN_PORTAL_NAV");
		    interfaceStringABook = m_StrMgr.GetString(-1, "GEN_PORTAL_ABOOK");
		    interfaceStringOpps = m_StrMgr.GetString(-1, "GEN_PORTAL_OPPS");
		    interfaceStringCSCases = m_StrMgr.GetString(-1, "GEN_PORTAL_CSCASES");
		    interfaceStringCal = m_StrMgr.GetString(-1, "GEN_PORTAL_CAL");
		    interfaceStringCLibrary = m_StrMgr.GetString(-1, "GEN_PORTAL_CLIBRARY");
		    interfaceStringDashboards = m_StrMgr.GetString(-1, "GEN_PORTAL_DASHBOARDS");
		    interfaceStringMaxMobile = m_StrMgr.GetString(-1, "GEN_PORTAL_MAXMOBILE");
		    interfaceStringQuickSearch = m_StrMgr.GetString(-1, "GEN_PORTAL_QUICK_SEARCH");
            interfaceStringSearchCoByName = m_StrMgr.GetString(-1, "GEN_PORTAL_SEARCH_CO_BY_NAME");
            interfaceStringSearchPersonByLName = m_StrMgr.GetString(-1, "GEN_PORTAL_SEARCH_PERSON_BY_LNAME");
            btnSearch.Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");

            logoutLink.Text = m_StrMgr.GetString(-1, "GEN_PORTAL_LOGOUT");
            // DataBind runs after every field is assigned, so any binding expressions on the page
            // that read these fields get the localized text rather than the empty defaults.
            this.DataBind();
        }

        /// <summary>
        /// Handles both first load and the search postback, and its steps run in order:
        /// customization switch, access check, strings and caching, back-link reset, layout,
        /// section visibility, error display and finally the search itself.
        /// </summary>
        protected void Page_Load(Object sender, System.EventArgs e)
		{
			this.Trace.IsEnabled = false;

            string strVal = "";
            // A CustomStrings query value of OFF or NO in any letter case, or exactly 0, turns
            // customization off for the session and clears the customization strings for the
            // current login. Any other value changes nothing.
            if (Request.QueryString["CustomStrings"] != null)
            {
                strVal = Request.QueryString["CustomStrings"];
                if (strVal.ToUpper() == "OFF" || strVal == "0" || strVal.ToUpper() == "NO")
                {
                    this.Session["_CUSTOMIZATION_ON"] = false;
                    SessionAccess.ABMaster(this).ClearCustomizationStrs(SessionAccess.LoginString(this));
                }
            }

            // Runs after the customization switch and before any strings or data are loaded for
            // the page.
            SessionAccess.CheckAccess(this);

            // Strings must be loaded before CacheStuff and before the error messages below, which
            // read m_StrMgr.
            SetInterfaceStrings();
            CacheStuff();

            // Clears the stored back link for each section key before the user follows one of the
            // section links.
            BackLinkManagement.Clear(this, "blABDefaultPage");
            BackLinkManagement.Clear(this, "blOppDefaultPage");
            BackLinkManagement.Clear(this, "blCSCaseDefaultPage");
            BackLinkManagement.Clear(this, "blCalDefault");
            BackLinkManagement.Clear(this, "blCLibraryDefaultPage");
            BackLinkManagement.Clear(this, "blMaxMobileSyncDefaultPage");

            Valraria.Data.User oUser = SessionAccess.CurrentUser(this);
            string loginStr = SessionAccess.LoginString(this);

            // Convert.ToBoolean yields false for a missing session entry, so any browser flag that
            // was never set counts as not that browser.
            bool bIsSafari = System.Convert.ToBoolean(this.Session["__IsSafari__"]);
            bool bIsWinCEIE = System.Convert.ToBoolean(this.Session["__IsWinCEIE__"]);
            bool bIsAndroid = System.Convert.ToBoolean(this.Session["__IsAndroid__"]);
            bool bIsBB9500 = System.Convert.ToBoolean(this.Session["__IsBB9500__"]);

            // Windows CE IE gets the table layout; every other browser keeps the markup order.
            if (bIsWinCEIE)
            {
                DrawLayoutTable();
            }

            //We need to put a break (empty line between the link and image on a few screens,
            //Otherwise on Safari and BB the link is covering error image, help image, exit image etc
            if (bIsSafari)
            {
                // IndexOf is evaluated at each call, so the second insert finds the quick search
                // label's position after the first break has shifted the list. Each break ends up
                // just before its control.
                Form1.Controls.AddAt(Form1.Controls.IndexOf(imgIconLogout), 
                                new LiteralControl("<br />"));
                Form1.Controls.AddAt(Form1.Controls.IndexOf(lblQuickSearch), 
                                new LiteralControl("<br />"));
                
            }

            // Safari, Android and the BB9500 flag share one icon set; if any of the three is set,
            // the _ipho image is used. The same test picks the icon for every section below.
            imgIconABook.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500 ?
                "Content/ABook/Images/ico_AB_ipho.gif" : "Content/ABook/Images/navpage_ico_abook.gif";
            imgIconABook.AlternateText = "";
            imgIconABook.Alignment = System.Web.UI.MobileControls.Alignment.Left;
            // Each rights-gated section hides its icon, spacer and link together, so no empty row
            // or stray spacer is left. Calendar and mobile settings have no rights check here and
            // always stay visible.
            if (!oUser.Rights.AbEntryRead.Value)
            {
                imgIconABook.Visible = false;
                lblABookSpace.Visible = false;
                linkABook.Visible = false;
            }

            imgIconOpportunity.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500?
                "Content/ABook/Images/ico_OPP_ipho.gif" : "Content/ABook/Images/navpage_ico_opportunity.gif";
            imgIconOpportunity.AlternateText = "";
            imgIconOpportunity.Alignment = System.Web.UI.MobileControls.Alignment.Left;
            if (!oUser.Rights.OpportunityRead.Value)
            {
                imgIconOpportunity.Visible = false;
                lblOpportunitySpace.Visible = false;
                linkOpportunities.Visible = false;
            }

            imgIconCSCases.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500 ?
                "Content/ABook/Images/ico_Cscases_ipho.gif" : "Content/ABook/Images/navpage_ico_cscases.gif";
            imgIconCSCases.AlternateText = "";
            imgIconCSCases.Alignment = System.Web.UI.MobileControls.Alignment.Left;
            if (!oUser.Rights.CustomerServiceRead.Value)
            {
                imgIconCSCases.Visible = false;
                lblCSCasesSpace.Visible = false;
                linkCSCases.Visible = false;
            }

            imgIconCalendar.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500 ?
                "Content/ABook/Images/ico_Calendar_ipho.gif" : "Content/ABook/Images/navpage_ico_calendar.gif";
            imgIconCalendar.AlternateText = "";
            imgIconCalendar.Alignment = System.Web.UI.MobileControls.Alignment.Left;

            imgIconCLibrary.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500?
                "Content/ABook/Images/ico_CLibrary_ipho.gif" : "Content/ABook/Images/navpage_ico_clibrary.gif";
            imgIconCLibrary.AlternateText = "";
            imgIconCLibrary.Alignment = System.Web.UI.MobileControls.Alignment.Left;
            if (!oUser.Rights.CompanyLibraryRead.Value)
            {
                imgIconCLibrary.Visible = false;
                lblCLibrarySpace.Visible = false;
                linkCLibrary.Visible = false;
            }

            imgIconDashboards.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500 ? 
                "Content/ABook/Images/ico_Dashboards_ipho.gif" : "Content/ABook/Images/ico_Dashboards.gif";
            imgIconDashboards.AlternateText = "";
            imgIconDashboards.Alignment = System.Web.UI.MobileControls.Alignment.Left;
            bool bDashboardsSectionAvailable = SessionAccess.IsDashboardsSectionAvailable(this);
            string database = SessionAccess.ABMaster(this).GetCurrentSqlDatabaseName();

            // Dashboards show only if the session says the section is available and, when a
            // database name is known, the database also has dashboards enabled. With a null
            // database name the session check decides on its own.
            if (database != null && bDashboardsSectionAvailable)
            {
                Valraria.Data.GlobalAccess objGlobalAccess = new Valraria.Data.GlobalAccess();
                bDashboardsSectionAvailable = objGlobalAccess.IsDashboardEnabled(database);
            }

            if (!bDashboardsSectionAvailable)
            {
                imgIconDashboards.Visible = false;
                lblDashboardsSpace.Visible = false;
                linkDashboards.Visible = false;
            }

            imgIconMaxMobileSettings.ImageUrl = bIsSafari | bIsAndroid | bIsBB9500 ? 
                "Content/ABook/Images/ico_MaxMobile_ipho.gif" : "Content/ABook/Images/navpage_ico_syncPreference.gif";
            imgIconMaxMobileSettings.AlternateText = "";
            imgIconMaxMobileSettings.Alignment = System.Web.UI.MobileControls.Alignment.Left;

            imgIconLogout.ImageUrl = "Content/ABook/Images/navpage_ico_logout.gif";
            imgIconLogout.AlternateText = "";
            imgIconLogout.Alignment = System.Web.UI.MobileControls.Alignment.Left;

            // Resets the parent names kept for the case and opportunity sections to empty strings
            // on every visit to this page.
            this.Session["__cscase_parentname"] = "";
            this.Session["__opp_parentname"] = "";

            string errorModeStr = "";

            try
            {
                // A missing entry makes ToString throw, and the catch turns that into an empty
                // string. When the entry exists it is removed after reading, so a stored error
                // shows on one load only.
                errorModeStr = this.Session["__navpage_errormode"].ToString();
                this.Session.Remove("__navpage_errormode");
            }
            catch (Exception)
            {
                errorModeStr = "";
            }


            // A non-empty error mode comes from an earlier search with no usable input and shows
            // the mandatory-fields message.
            if (0 < errorModeStr.Length)
            {
                lblSearchError.Visible = true;
                lblSearchError.Text = "* " + m_StrMgr.GetString(-1, "MSG_NAV_PAGE_SEARCH_FLDS_MANDATORY");
                btnSearch.Visible = true;
            }
            else
            {
                lblSearchError.Visible = false;
                lblSearchError.Text = "";
            }

            // A postback here comes from the search command. Both boxes empty sets Mandatory1,
            // which shows the error now and, because it stays in session, once more on the next
            // load.
            if (this.IsPostBack) //search button was pushed
            {
                if (0 == txtSearchCompanyName.Text.Length && 0 == txtSearchLastName.Text.Length)
                {
                    this.Session["__navpage_errormode"] = "Mandatory1";
                    lblSearchError.Visible = true;
                    lblSearchError.Text = "* " + m_StrMgr.GetString(-1, "MSG_NAV_PAGE_SEARCH_FLDS_MANDATORY");
                    btnSearch.Visible = true;
                }
                else
                {
                    bool bLastNameIsEnt = (0 < txtSearchLastName.Text.Length);
                    bool bCompanyIsEnt = (0 < txtSearchCompanyName.Text.Length);
                    // Both boxes holding exactly "*" means search everything: the query matches
                    // all Company, Individual and Contact entries and ignores the LIKE patterns.
                    bool bOnlyclickedsearch = ((txtSearchLastName.Text.CompareTo("*") == 0) && (0 == txtSearchCompanyName.Text.CompareTo("*")));
                    // Each "*" becomes the SQL wildcard "%", then "%" is appended and one doubled
                    // "%" is collapsed. For example, "Sm*" gives "Sm%%", which becomes "Sm%", and
                    // "Sm" gives "Sm%".
                    string strCntLastName = txtSearchLastName.Text.Replace("*", "%") + "%";
                    string strCompanyName = txtSearchCompanyName.Text.Replace("*", "%") + "%";
                    strCntLastName = strCntLastName.Replace("%%", "%");
                    strCompanyName = strCompanyName.Replace("%%", "%");

                    // HttpSessionState.Add overwrites an existing key, so repeated searches
                    // replace this flag and the query string below rather than failing.
                    this.Session.Add("__ab_srchshph", true);

                    string theQuery = "";

                    if (bOnlyclickedsearch)
                    {
                        theQuery = Search.OR(Search.EQ("AbEntryType", "Company"),
                            Search.EQ("AbEntryType", "Individual"),
                            Search.EQ("AbEntryType", "Contact"));
                    }
                    else
                    {
                        // Both boxes filled matches last name AND company name. Last name alone
                        // matches on last name only. Company alone also requires the entry type to
                        // be Company.
                        if (bLastNameIsEnt && bCompanyIsEnt)
                        {
                            theQuery = Search.AND(Search.LIKE("LastName", strCntLastName),
                                                        Search.LIKE("CompanyName", strCompanyName));
                        }
                        else
                        {
                            if (bLastNameIsEnt)
                            {
                                theQuery = Search.LIKE("LastName", strCntLastName);
                            }
                            else
                            {
                                if (bCompanyIsEnt)
                                {
                                    theQuery = Search.AND(Search.EQ("AbEntryType", "Company"),
                                      Search.LIKE("CompanyName", strCompanyName));
                                }
                            }
                        }
                    }

                    // Only a non-empty query is stored and redirected to. The contact search entry
                    // is removed first so the results page works from this query. An empty query
                    // sets Mandatory2, which shows the error on the next load.
                    if (theQuery.CompareTo(string.Empty) != 0)
                    {
                        this.Session.Add("__ab_srchstr", theQuery);
                        this.Session.Remove("__ab_contactsearch");
                        RedirectToMobilePage("Content/ABook/SearchResults.aspx");
                    }
                    else
                    {
                        this.Session["__navpage_errormode"] = "Mandatory2";
                    }
                }
            }

        }

        /// <summary>
        /// Appends the header, the section rows, the search controls and the logout row to the end
        /// of Form1, with literal table tags around the rows so each icon sits in its own cell
        /// beside its link.
        /// </summary>
        void DrawLayoutTable()
        {
            Form1.Controls.Add(header);

            //draw addressbook,opportunity,csscase,calendar,
            Form1.Controls.Add(new LiteralControl("<table>"));

            DrawLinkTableRow(imgIconABook, linkABook);
            DrawLinkTableRow(imgIconOpportunity, linkOpportunities);
            DrawLinkTableRow(imgIconCSCases, linkCSCases);
            DrawLinkTableRow(imgIconCalendar, linkCalendar);
            DrawLinkTableRow(imgIconCLibrary, linkCLibrary);
            DrawLinkTableRow(imgIconDashboards, linkDashboards);
            DrawLinkTableRow(imgIconMaxMobileSettings, linkMaxMobileSettings);

            Form1.Controls.Add(new LiteralControl("</table>"));

            Form1.Controls.Add(lblQuickSearch);
            Form1.Controls.Add(lblSearchCompany);
            Form1.Controls.Add(txtSearchCompanyName);
            Form1.Controls.Add(lblSearchPeople);
            Form1.Controls.Add(txtSearchLastName);
            Form1.Controls.Add(lblSearchError);
            Form1.Controls.Add(btnSearch);

            Form1.Controls.Add(new LiteralControl("<table>"));

            DrawLinkTableRow(imgIconLogout, logoutLink);

            Form1.Controls.Add(new LiteralControl("</table>"));
            // Table cells already separate icons from links, so every spacer label is hidden in
            // this layout, including those the rights checks left visible.
            lblLogoutSpace.Visible = lblMaxMobileSettingsSpace.Visible = lblOpportunitySpace.Visible =
                lblCSCasesSpace.Visible = lblCLibrarySpace.Visible = lblCalendarSpace.Visible = 
                lblABookSpace.Visible = lblDashboardsSpace.Visible = false;
        }

        /// <summary>
        /// Emits one table row: the image in the first cell and the link in the second, each
        /// wrapped in literal td tags.
        /// </summary>
        void DrawLinkTableRow(System.Web.UI.Control img, System.Web.UI.Control link)
        {
            Form1.Controls.Add(new LiteralControl("<tr>"));
            Form1.Controls.Add(new LiteralControl("<td>"));
            Form1.Controls.Add(img);
            Form1.Controls.Add(new LiteralControl("</td>"));
            Form1.Controls.Add(new LiteralControl("<td>"));
            Form1.Controls.Add(link);
            Form1.Controls.Add(new LiteralControl("</td>"));
            Form1.Controls.Add(new LiteralControl("</tr>"));
        }

		/// <summary>
		/// Each caching job starts only while its session flag is still null. The user and
		/// column-setup jobs set their flag themselves once the address book master is found; the
		/// option-list job sets it only after reading every list. If the master is null no flag is
		/// set, so the next load tries again.
		/// </summary>
		private void CacheStuff()
		{
			if (null == this.Session["portalnavcachingisdone"])
			{
				this.StartCachingThread( new ThreadStart(this.DoStartUsersThread) );
			}

			if (null == this.Session["portalnavoptionlistscachingisdone"])
			{
				this.StartCachingThread( new ThreadStart(this.DoStartOptionListsThread) );
			}

			if (null == this.Session["portalnavcolSetupscachingisdone"])
			{
				this.StartCachingThread( new ThreadStart(this.DoStartColumnSetupsThread) );
			}
		}

		private void StartCachingThread( ThreadStart CachingThreadStart)
		{
			Thread oThread = new Thread( CachingThreadStart );
			// Background threads do not keep the process alive; the request waits for each one,
			// since it reaches the session through this page.
			oThread.IsBackground = true;
			oThread.Start();
			// Join blocks until the job returns, so the three jobs run one after another and are
			// all finished before Page_Load continues.
			oThread.Join();
		}

		/// <summary>
		/// Runs on a worker thread and reaches the session through this page, while the request
		/// waits for it.
		/// </summary>
		private void DoStartUsersThread()
		{
			// Without an address book master the method returns before setting the flag, so a
			// later page load retries.
			Valraria.Data.AddressBookMaster oMaster = SessionAccess.ABMaster(this);
			string loginStr = SessionAccess.LoginString(this);
			
			if (oMaster == null)
			{
				return;
			}
		
			//Just to protect unwanted thread-attempts.
			this.Session["portalnavcachingisdone"] = true;

			// The done flag is written before this call, so a later load skips the job even if
			// this call does not finish.
			MaxData.GetUsersAndGroupsHashForGrids( this, oMaster.CreateColumnSetupAccess( loginStr ) );
		}

		private void DoStartColumnSetupsThread()
		{
			Valraria.Data.AddressBookMaster oMaster = SessionAccess.ABMaster(this);
			
			if (oMaster == null)
			{
				return;
			}
		
			//Just to protect unwanted thread-attempts.
			this.Session["portalnavcolSetupscachingisdone"] = true;

			// Calls each column setup key getter for address book entries, customer service cases
			// and opportunities. The keys it returns are not used here.
			SessionAccess.GetAbEntryColumnSetupKey( this );
			SessionAccess.GetCSCaseColumnSetupKey( this );
			SessionAccess.GetOpportunityColumnSetupKey( this );
		}


		/// <summary>
		/// Shared between DoStartOptionListsThread and ReadOptionList. It is assigned before the
		/// first read and reused for every list.
		/// </summary>
		Valraria.Data.OptionAccess m_OptionAccess;

		private void DoStartOptionListsThread()
		{
			Valraria.Data.AddressBookMaster oMaster = SessionAccess.ABMaster(this);
			string loginStr = SessionAccess.LoginString(this);
			
			if (oMaster == null)
			{
				return;
			}


			// The option access is created for the current login and must exist before any
			// ReadOptionList call.
			m_OptionAccess = oMaster.CreateOptionAccess( loginStr );
			
			// Newly created data objects are used only to supply the field descriptors whose
			// option lists are read into the cache.
			Valraria.Data.Contact oTempCon = new Valraria.Data.Contact();

			ReadOptionList(oTempCon.MrMs);
			ReadOptionList(oTempCon.Position);

			Valraria.Data.Company oTempCmp = new Valraria.Data.Company();
		
			ReadOptionList( oTempCmp.Owner );
			ReadOptionList( oTempCmp.ReadAccess );
			ReadOptionList( oTempCmp.AccountManager );
			ReadOptionList( oTempCmp.Department );
			ReadOptionList( oTempCmp.Division );
			ReadOptionList( oTempCmp.CurrentAddress.City );
			ReadOptionList( oTempCmp.CurrentAddress.StateProvince );
			ReadOptionList( oTempCmp.CurrentAddress.Country );
			ReadOptionList( oTempCmp.Phone1Description );
			ReadOptionList( oTempCmp.Phone2Description );
			ReadOptionList( oTempCmp.Phone3Description );
			ReadOptionList( oTempCmp.Phone4Description );
			ReadOptionList( oTempCmp.EmailAddress1Description );
			ReadOptionList( oTempCmp.EmailAddress2Description );
			ReadOptionList( oTempCmp.EmailAddress3Description );

			Valraria.Data.Note oTempNote = new Valraria.Data.Note();

			ReadOptionList( oTempNote.Category);            
            ReadOptionList(oTempNote.Owner);
            ReadOptionList(oTempNote.ReadAccess);
            ReadOptionList(oTempNote.Type);
            ReadOptionList(oTempNote.Category);

			Valraria.Data.Opportunity oTempOpp = new Valraria.Data.Opportunity();

			ReadOptionList( oTempOpp.RevenueCurrencyKey );

			Valraria.Data.Appointment oTempAppointment = new Valraria.Data.Appointment();

			ReadOptionList( oTempAppointment.Priority );

			//Just to protect unwanted thread-attempts.
			this.Session["portalnavoptionlistscachingisdone"] = true;
		}

		/// <summary>
		/// Passes the page, the shared option access and one field descriptor to
		/// MaxData.ReadOptionList.
		/// </summary>
		private void ReadOptionList( Valraria.Data.MxField field )
		{
			MaxData.ReadOptionList( this, m_OptionAccess, field );
		}

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// Calls the empty designer method before the base initialization, so it runs ahead of the
        /// base OnInit handling.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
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

        #region Fields Protected
        /// <summary>
        /// Start as empty strings, so anything that reads them before SetInterfaceStrings runs gets
        /// empty text.
        /// </summary>
        protected string interfaceStringNavigation = "";
        protected string interfaceStringABook = "";
        protected string interfaceStringOpps = "";
        protected string interfaceStringCSCases = "";
        protected string interfaceStringCal = "";
        protected string interfaceStringCLibrary = "";
        protected string interfaceStringDashboards = "";
        protected string interfaceStringMaxMobile = "";
        protected string interfaceStringQuickSearch = "";
        protected string interfaceStringSearchCoByName = "";
        protected string interfaceStringSearchPersonByLName = "";
        protected string interfaceStringLogout = "";
        #endregion
}
}
