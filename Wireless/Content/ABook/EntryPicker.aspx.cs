/*
 * Lets a user pick address book entries in one of two modes. In case mode the user picks one
 * contact to assign to a case, and the choice is saved back to that case. In email mode the user
 * picks recipients, who are appended to the To, Cc or Bcc string kept in session. Page_Load runs
 * on every request, before any button handler. It checks access and read rights, reads the mode,
 * the keys and the target field from the query string, and builds the data-access objects the
 * handlers depend on. The search button sends the typed text through ConstructSearchString into a
 * LIKE query, and the results are shown sorted by full name. OK applies the selection and
 * redirects; Cancel redirects without changing anything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria.Wireless;
using Valraria.Data;
using RenvaZa;
using Label = System.Web.UI.MobileControls.Label;
using TextBox = System.Web.UI.MobileControls.TextBox;

namespace Valraria.Wireless.Content.ABook
{
    public class EntryPicker : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Only "mode=email" switches away from this default. In case mode Page_Load reads
        /// CurrentKey.Value, so a "key" parameter must accompany that mode.
        /// </summary>
        private int Mode = CSCASEMODE;	// default to CS-Case search
        /// <summary>
        /// Selects which session recipient string btnOk_OnClick appends to. Any missing or
        /// unrecognised "field" value leaves it at To.
        /// </summary>
        private int Field = TOFIELD;

        /// <summary>
        /// Mode values and Field values are compared only against these constants, never against
        /// the raw query string after Page_Load.
        /// </summary>
        const int CSCASEMODE = 0;
        const int EMAILMODE = 1;
        const int TOFIELD = 0;
        const int CCFIELD = 1;
        const int BCCFIELD = 2;

        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
        protected System.Web.UI.MobileControls.Panel SearchPanel;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel ResultPanel;
        protected System.Web.UI.MobileControls.Form SearchForm;

        /// <summary>
        /// Each key stays null when its query parameter is absent. In email mode, OK and Cancel
        /// redirect using the first non-null key in the order CurrentKey, FolderKey, DocKey.
        /// </summary>
        private Encodable DocKey;
        private Encodable ParentKey;
        private Encodable CurrentKey;
        private Encodable FolderKey;
        /// <summary>
        /// Loaded only in case mode. It supplies the parent name for the first search option, the
        /// parent key for the contact list, the contact key for preselection, and the record that
        /// OK updates.
        /// </summary>
        private CSCase CurrentCase;
        private string LoginString;
        private AddressBookMaster abMaster;
        private AbEntryAccess abAccess;
        private EmailAccess emailAccess;
        private CSCaseAccess caseAccess;
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// These start empty and are only usable in markup after SetInterfaceStrings has assigned
        /// them and called DataBind.
        /// </summary>
        protected string interfaceStringSearchBy = "";
        protected string interfaceStringSearchFor = "";
        protected string interfaceStringSearch = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile)this.Context.Profile;} 
		}

		protected ASP.global_asax ApplicationInstance
		{
			get{return (ASP.global_asax)this.Context.ApplicationInstance;} 
		}

        /// <summary>
        /// Must run before any other member uses m_StrMgr, because this is where the string manager
        /// is fetched from session.
        /// </summary>
        private void SetInterfaceStrings()
        {
	        m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];

            interfaceStringSearchBy = m_StrMgr.GetString(-1, "GEN_ABOOK_SEARCH_BY");
            interfaceStringSearchFor = m_StrMgr.GetString(-1, "GEN_ABOOK_SEARCH_FOR");
            interfaceStringSearch = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");
            ((Label)ResultPanel.Content.FindControl("lblEntriesAvailable")).Text =
				m_StrMgr.GetString(-1, "GEN_TXT_ENTRIES_AVAILABLE");

			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel =	m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            // DataBind comes after every assignment so that the binding expressions pick up the
            // localised values rather than the empty initial strings.
            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The access check runs first, before any session value such as the string manager or
            // the current user is read.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();
            BackLinkManagement.Set(this, SearchPanel, "blCSCaseDetailsPage");

            // Security check        
	        // if the user doesn't have read rights for addressbook entries, redirect them
            bool bAbEntryRights = SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value;
	        // Returning here leaves every access object and key unset, so no later step of
	        // Page_Load may run for a user without read rights.
	        if (!bAbEntryRights)
            {		
		        UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_ABOOK_VIEW_ENTRIES"));
                return;
	        }

            // Get params
            if (Request.QueryString["mode"] != null)
            {
                // The comparison is exact and case-sensitive, so "Email" would fall back to case
                // mode.
                if (Request.QueryString["mode"].ToString() == "cscase")
                {
                    Mode = CSCASEMODE;
                    ((Label)SearchPanel.Content.FindControl("lblTitle")).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_CONTACT");
                }
                else if (Request.QueryString["mode"].ToString() == "email")
                {
                    Mode = EMAILMODE;
                    ((Label)SearchPanel.Content.FindControl("lblTitle")).Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH_FOR_RECIPIENT");
                }
            }
            // Each Encodable is built from the page and the parameter name rather than from the
            // raw value read here.
            if (Request.QueryString["dockey"] != null)
                DocKey = new Encodable(this, "dockey");
            if (Request.QueryString["parentkey"] != null)
                ParentKey = new Encodable(this, "parentkey");
            if (Request.QueryString["key"] != null)
                CurrentKey = new Encodable(this, "key");
            if (Request.QueryString["folderkey"] != null)
                FolderKey = new Encodable(this, "folderkey");
            if (Request.QueryString["field"] != null)
            {
                if (Request.QueryString["field"].ToString() == "to")
                    Field = TOFIELD;
                else if (Request.QueryString["field"].ToString() == "cc")
                    Field = CCFIELD;
                else if (Request.QueryString["field"].ToString() == "bcc")
                    Field = BCCFIELD;
            }

            // The data-access objects are rebuilt on every request, including postbacks, because
            // button handlers run after Page_Load and depend on them.
            LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            abAccess = abMaster.CreateAbEntryAccess(LoginString);
            emailAccess = abMaster.CreateEmailAccess(LoginString);
            caseAccess = abMaster.CreateCSCaseAccess(LoginString);

            // The case must be loaded before SetListItems, since the first search option's label
            // embeds CurrentCase.ParentName.
            if (Mode == CSCASEMODE)
                CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);

            // List items are added only on the first request, so postbacks do not append a second
            // copy of each option.
            if (!IsPostBack)
            {
                SetListItems();		// do initial search

                // This preselection matches option index 0 of searchBy, so the first screen
                // already lists the contacts of the case's parent entry.
                if (Mode == CSCASEMODE)
                {
                    // do contact search for preselection
                    AbEntry ab = MaxData.getEntryByKey(abAccess, CurrentCase.ParentKey);
                    AbEntryList cl = abAccess.ReadContactList(ab);
                    DisplayContactSearchResult(cl);
                }
            }
        }

        /// <summary>
        /// In case mode index 0 is the parent-contacts option with value "0", and DoContactSearch
        /// tests the index rather than the value. Every other value is a field name passed straight
        /// into the LIKE clause.
        /// </summary>
        private void SetListItems()
        {
            // set items for selectionList according to mode
            SelectionList sl = ((SelectionList)SearchPanel.Content.FindControl("searchBy"));
            if (Mode == CSCASEMODE)
            {
                sl.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY_INDIVIDUAL") + " (" + CurrentCase.ParentName + ")", "0"));
                sl.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                sl.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
            }
            else if (Mode == EMAILMODE)
            {
                sl.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_LAST_NAME"), "LastName"));
                sl.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_COMPANY"), "CompanyName"));
            }

            // A single-item list used as a checkbox. Both searches read only Items[0].Selected.
            SelectionList il = ((SelectionList)SearchPanel.Content.FindControl("ignoreLeads"));
            il.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_IGNORE_LEADS"), "0"));
        }

        /// <summary>
        /// Index 0 lists the parent entry's contacts and ignores the search text. Any other index
        /// runs a field search limited to individuals and contacts, because fmCompany is false, so
        /// a company cannot be assigned as the case contact.
        /// </summary>
        private void DoContactSearch()
        {
            AbEntryList matchingEntries = new AbEntryList();
            if (((SelectionList)SearchPanel.Content.FindControl("searchBy")).SelectedIndex == 0)
            {
                // show all contacts for this case's parent company
                AbEntry ab = MaxData.getEntryByKey(abAccess, CurrentCase.ParentKey);
                matchingEntries = abAccess.ReadContactList(ab);
                DisplayContactSearchResult(matchingEntries);
            }
            else
            {
                // search for some other contact
                String SearchBy = "";
                String SearchFor = "";
                FindMatchingSet fmSet = new FindMatchingSet();
                String queryString;

                SearchBy = ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Selection.Value;
                SearchFor = ((TextBox)SearchPanel.Content.FindControl("searchFor")).Text;

                fmSet.fmCompany = false;
                fmSet.fmIndividual = true;
                fmSet.fmContact = true;

                queryString = ConstructSearchString(SearchBy, SearchFor, fmSet);
                // An empty query means either no search text or no result type was selected; in
                // both cases earlier results are hidden instead of running an unfiltered read.
                if (queryString != "")
                {
                    // Also ignore leads?
                    Boolean ignoreLeads = ((SelectionList)SearchPanel.Content.FindControl("ignoreLeads")).Items[0].Selected;
                    if (ignoreLeads)
                    {
                        // Ticking the option adds LeadStatus = "0" to the existing conditions,
                        // excluding entries whose lead status is anything else.
                        queryString = Search.AND(queryString,
                            Search.EQ("LeadStatus", "0"));
                    }

                    // Results are capped at 1000 entries per search.
                    int maxResults = 1000;
                    matchingEntries = abAccess.ReadList(queryString, maxResults);

                    DisplayContactSearchResult(matchingEntries);
                }
                else
                {
                    this.ClearSearchResult();
                }
            }
        }

        /// <summary>
        /// Fills the single-choice result list used in case mode. Each line is "FullName -
        /// Position", or the full name alone when the position is empty; for example "A B" with
        /// position "P" shows "A B - P". Company entries get empty text and an empty key.
        /// </summary>
        private void DisplayContactSearchResult(AbEntryList entryList)
        {
            ((Label)(ResultPanel.Content.FindControl("lblEntriesAvailable"))).Visible = true;
            ((PlaceHolder)ResultPanel.Content.FindControl("HR")).Visible = true;
            ((Command)ResultPanel.Content.FindControl("btnOk")).Visible = true;

            SelectionList rb = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));
            rb.Visible = true;
            rb.Items.Clear();

            // Sorting returns a new list, so the parameter is replaced rather than reordered in
            // place.
            entryList = this.SortAbEntryList(entryList);

            foreach (AbEntry ae in entryList)
            {
                String s = "";
                String position = "";
                String key = "";
                String entryType = MaxData.GetEntryTypeString(ae);
                if (entryType == "Contact")
                {
                    Contact c = (Contact)ae;
                    s = c.FullName.Value;
                    position = c.Position.Value;
                    key = c.Key;
                }
                else if (entryType == "Individual")
                {
                    Individual i = (Individual)ae;
                    s = i.FullName.Value;
                    position = i.Position.Value;
                    key = i.Key;
                }
                else if (entryType == "Company")
                {
                    // no description
                }

                String dispString = s;
                if (position.Length > 0)
                {
                    dispString += " - " + position;
                }

                MobileListItem item = new MobileListItem(dispString, key);

                // The item is preselected when its key equals the key of the entry read by the
                // case's stored contact key. That entry is read once per result item.
                if (!String.IsNullOrEmpty(CurrentCase.ContactKey.Value))
                {
                    AbEntry cae = MaxData.getEntryByKey(abAccess, CurrentCase.ContactKey.Value);
                    if (key == cae.Key)
                    {
                        item.Selected = true;
                    }
                }

                rb.Items.Add(item);
            }
        }

        /// <summary>
        /// Email-mode search. It differs from the contact search by including companies and by
        /// showing results in the multi-select list.
        /// </summary>
        private void DoSearch()
        {
            String SearchBy = "";
            String SearchFor = "";
            FindMatchingSet fmSet = new FindMatchingSet();

            SearchBy = ((SelectionList)SearchPanel.Content.FindControl("searchBy")).Selection.Value;
            SearchFor = ((TextBox)SearchPanel.Content.FindControl("searchFor")).Text;

            fmSet.fmCompany = true;
            fmSet.fmIndividual = true;
            fmSet.fmContact = true;

            String queryString = ConstructSearchString(SearchBy, SearchFor, fmSet);
            if (queryString != "")
            {
                // Also ignore leads?
                Boolean ignoreLeads = ((SelectionList)SearchPanel.Content.FindControl("ignoreLeads")).Items[0].Selected;
                if (ignoreLeads)
                {
                    queryString = Search.AND(queryString,
                        Search.EQ("LeadStatus", "0"));
                }

                int maxResults = 1000;
                AbEntryList matchingEntries = abAccess.ReadList(queryString, maxResults);

                DisplaySearchResult(matchingEntries);
            }
            else
            {
                this.ClearSearchResult();
            }
        }

        /// <summary>
        /// Builds each line as name, then " - position", then the company in parentheses, or the
        /// company alone when there is no name or position. For example "A B", "P" and "C" give "A
        /// B - P (C)", and a company entry gives "C". The best email is then appended, labelled
        /// with its address description.
        /// </summary>
        private void DisplaySearchResult(AbEntryList entryList)
        {
                ((Label)(ResultPanel.Content.FindControl("lblEntriesAvailable"))).Visible = true;
                ((PlaceHolder)ResultPanel.Content.FindControl("HR")).Visible = true;
                ((Command)ResultPanel.Content.FindControl("btnOk")).Visible = true;
                SelectionList cb = ((SelectionList)ResultPanel.Content.FindControl("cbSearchResultList"));
                cb.Visible = true;
                cb.Items.Clear();

                entryList = this.SortAbEntryList(entryList);

                foreach (AbEntry ae in entryList)
                {
                    String taName = "";
                    String position = "";
                    String company = "";
                    String key = "";
                    String entryType = MaxData.GetEntryTypeString(ae);
                    if (entryType == "Contact")
                    {
                        Contact c = (Contact)ae;
                        taName = c.FullName.Value;
                        position = c.Position.Value;
                        company = c.CompanyName.Value;
                        key = c.Key;
                    }
                    else if (entryType == "Individual")
                    {
                        Individual i = (Individual)ae;
                        taName = i.FullName.Value;
                        position = i.Position.Value;
                        company = i.CompanyName.Value;
                        key = i.Key;
                    }
                    else if (entryType == "Company")
                    {
                        Company c = (Company)ae;
                        company = c.CompanyName.Value;
                        key = c.Key;
                    }

                    String dispString = taName;
                    if (position != "")
                    {
                        dispString += " - " + position;
                    }
                    if (company != "")
                    {
                        if (dispString != "")
                        {
                            dispString += " (" + company + ")";
                        }
                        else
                        {
                            dispString += company;
                        }
                    }

                    // When an address exists, it is compared against the display values of the
                    // EM1, EM2 and EM3 user-defined fields to find which description to show. If
                    // none of the three matches, nothing is appended for this entry.
                    String email = emailAccess.GetBestEmailAddress(key, true, false);
                    if (email != "")
                    {
                        // display in template name
                        UdfAccess udfAccess = abMaster.CreateUdfAccess(LoginString);
                        UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionAndUdfList(key, false);
                        MyUdf em1 = UdfManager.GetMyUdfByID(udfList, (int)UdfIdField.EM1);
                        MyUdf em2 = UdfManager.GetMyUdfByID(udfList, (int)UdfIdField.EM2);
                        MyUdf em3 = UdfManager.GetMyUdfByID(udfList, (int)UdfIdField.EM3);
                        if (email == em1.DisplayValue)
                        {
                            dispString += "; " + ae.EmailAddress1Description.Value + ": " + email;
                        }
                        else if (email == em2.DisplayValue)
                        {
                            dispString += "; " + ae.EmailAddress2Description.Value + ": " + email;
                        }
                        else if (email == em3.DisplayValue)
                        {
                            dispString += "; " + ae.EmailAddress3Description.Value + ": " + email;
                        }
                    }
                    else
                    {
                        // Entries without an address still appear with a localised note, so the
                        // user can see why choosing them adds nothing.
                        dispString += "; " + m_StrMgr.GetString(-1, "GEN_TXT_NO_EMAIL_AVAILABLE");
                    }

                    cb.Items.Add(new MobileListItem(dispString, key));
                }
        }

        /// <summary>
        /// Returns "" for empty search text or an empty result-type filter, and callers treat "" as
        /// "clear results". A "*" becomes the SQL LIKE wildcard "%": "*son" gives "%son". Text
        /// without "*" or "%" gets "%" appended, so "Sm" becomes the prefix match "Sm%". Text
        /// already holding "%" is used unchanged.
        /// </summary>
        private string ConstructSearchString(String SearchBy, String SearchFor, FindMatchingSet fmSet)
        {
            // do searching
	        if (SearchFor.CompareTo (String.Empty) == 0)
		        return "";

	        // Replace * with % to use in LIKE
	        if (SearchFor.IndexOf ("*") > -1 || SearchFor.IndexOf ("%") > -1)
            {
		        SearchFor = SearchFor.Replace("*", "%");
            }
	        else
            {
		        SearchFor += "%";
            }
	 
	        // Apply to all result types 
	        String Results = fmSet.SearchString();
	        // The SearchBy value from the selection list is used as the column name of the LIKE
	        // condition.
	        String Topic = Search.LIKE(SearchBy, SearchFor);
	        if (Results.CompareTo (String.Empty) == 0)
		        return "";
	        else	// Combine search by with result type
		        return Search.AND (Topic, Results);
	 
        }

        /// <summary>
        /// Hides and empties both result lists, because the same clear is shared by case mode and
        /// email mode.
        /// </summary>
        private void ClearSearchResult()
        {
            ((Label)(ResultPanel.Content.FindControl("lblEntriesAvailable"))).Visible = false;
            ((PlaceHolder)ResultPanel.Content.FindControl("HR")).Visible = false;
            ((Command)ResultPanel.Content.FindControl("btnOk")).Visible = false;
            SelectionList rb = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));
            rb.Visible = false;
            rb.Items.Clear();
            SelectionList cb = ((SelectionList)ResultPanel.Content.FindControl("cbSearchResultList"));
            cb.Visible = false;
            cb.Items.Clear();
        }

        /// <summary>
        /// Copies the entries into an ArrayList, sorts them with the full-name comparer and copies
        /// them into a new AbEntryList. ArrayList.Sort is not stable, so entries with equal names
        /// may come out in any order.
        /// </summary>
        private AbEntryList SortAbEntryList(AbEntryList entryList)
        {
            ArrayList eList = new ArrayList(entryList);
            eList.Sort(new Valraria.Wireless.Comparers.AbEntryFullNameComparer());

            AbEntryList retVal = new AbEntryList();
            for (int c=0; c<eList.Count; c++)
            {
                retVal.Add((AbEntry)eList[c]);
            }

            return retVal;
        }

        /// <summary>
        /// Dispatches on Mode, which Page_Load has already restored from the query string for this
        /// postback.
        /// </summary>
        protected void btnSearch_OnClick(Object sender, EventArgs e)
        {
            if (Mode == CSCASEMODE)
            {
                DoContactSearch();
            }
            else if (Mode == EMAILMODE)
            {
                DoSearch();
            }
        }

        protected void btnOk_OnClick(Object sender, EventArgs e)
        {
            // The case is updated only when a result is selected, but the redirect back to the
            // case details happens either way.
            if (Mode == CSCASEMODE)
            {
                SelectionList rb = ((SelectionList)ResultPanel.Content.FindControl("rbSearchResultList"));

                if (rb.Selection != null)
                {
                    CurrentCase.ContactKey.Value = rb.Selection.Value;
                    caseAccess.Update(CurrentCase);
                }

                RedirectToMobilePage (UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
            else if (Mode == EMAILMODE)
            {
                // Every selected item's value is an address book key, because DisplaySearchResult
                // stores each entry's key as the item value.
                SelectionList lb = ((SelectionList)ResultPanel.Content.FindControl("cbSearchResultList"));

                ArrayList sKeys = new ArrayList();
	            foreach (MobileListItem li in lb.Items)
	            {
		            if (li.Selected)
		            {
			            sKeys.Add(li.Value);
		            }
	            }

                if (Field == TOFIELD)
                {
		            // The session entry must already exist, because ToString is called on it
		            // directly.
		            string to = this.Session["To"].ToString (); 
		            for (int i = 0; i < sKeys.Count; i++)
		            {
			            string abKey = sKeys[i].ToString();
			            AbEntry ab = MaxData.getEntryByKey(abAccess, abKey);

			            String email = emailAccess.GetBestEmailAddress(abKey, true, false);

			            if (email != "")
			            {
				            // The "; " separator is added only when the string already has
				            // content. Starting from "" with two picks gives "\"A B\" <a@x>; \"C\"
				            // <c@y>". Picks without an email address are skipped without notice.
				            if (to != "")
					            to += "; ";

				            to += "\"" + GetAbEntryName(ab.Key) + "\" <" + email + ">";
			            }
		            }

		            this.Session["To"] = to;
	            }
	            else if (Field == CCFIELD)
	            {
		            // Same append rule as the To branch, applied to the Cc session string.
		            string cc = this.Session["Cc"].ToString();

		            for (int i = 0; i < sKeys.Count; i++)
		            {
			            string abKey = sKeys[i].ToString ();
			            AbEntry ab = MaxData.getEntryByKey(abAccess, abKey);

			            String email = emailAccess.GetBestEmailAddress(abKey, true, false);

			            if (email != "")
			            {
				            if (cc != "")
					            cc += "; ";

				            cc += "\"" + GetAbEntryName(ab.Key) + "\" <" + email + ">";
			            }
		            }

		            this.Session["Cc"] = cc;
	            }
	            else if (Field == BCCFIELD)
	            {
		            // Same append rule as the To branch, applied to the Bcc session string.
		            string bcc = this.Session["Bcc"].ToString ();

		            for (int i = 0; i < sKeys.Count; i++)
		            {
			            string abKey = sKeys[i].ToString ();
			            AbEntry ab = MaxData.getEntryByKey(abAccess, abKey);

			            String email = emailAccess.GetBestEmailAddress(abKey, true, false);

			            if (email != "")
			            {
				            if (bcc != "")
					            bcc += "; ";

				            bcc += "\"" + GetAbEntryName(ab.Key) + "\" <" + email + ">";
			            }
		            }

		            this.Session["Bcc"] = bcc;
	            }

                // When none of the three keys was supplied, no redirect happens, and the page
                // re-renders after the session has already been updated.
                if (CurrentKey != null)
                {
                    RedirectToMobilePage (UrlManagement.AbEntryWriteEmail(CurrentKey, ""));
                }
                else if (FolderKey != null)
                {
                    RedirectToMobilePage (UrlManagement.CLibraryWriteEmail(FolderKey));
                }
                else if (DocKey != null)
                {
                    RedirectToMobilePage (UrlManagement.DocWriteEmail(DocKey, ParentKey));
                }
            }
        }

        /// <summary>
        /// Builds a fresh access object and reads by key, then uses the first element, so the key
        /// must match at least one entry. Contacts and individuals give "First Last" joined by one
        /// space; companies give the company name; any other type gives "".
        /// </summary>
        private String GetAbEntryName(String sKey)
        {
            String abEntryName = "";

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            String LoginString = SessionManagement.LoginString(this);
            AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(LoginString);
            AbEntryList abEntryList = abAccess.ReadList(Search.KEY(sKey));

            AbEntry ab = abEntryList[0];
            if (MaxData.IsContact(ab))
            {
                Contact c = (Contact)ab;
                abEntryName = c.FirstName.Value + " " + c.LastName.Value;
            }
            else if (MaxData.IsIndividual(ab))
            {
                Individual i = (Individual)ab;
                abEntryName = i.FirstName.Value + " " + i.LastName.Value;
            }
            else if (MaxData.IsCompany(ab))
            {
                Company c = (Company)ab;
                abEntryName = c.CompanyName.Value;
            }

            return abEntryName;
        }

        /// <summary>
        /// Leaves the case and the session recipient strings untouched. It clears the back-link
        /// substitution and then redirects using the same key priority as OK.
        /// </summary>
        protected void btnCancel_OnClick(Object sender, EventArgs e)
        {
            BackLinkManagement.ClearSubst(this);

                if (Mode == CSCASEMODE)
                {
                    RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
                }
                else if (Mode == EMAILMODE)
                {
                    if (CurrentKey != null)
                    {
                        RedirectToMobilePage(UrlManagement.AbEntryWriteEmail(CurrentKey, ""));
                    }
                    else if (FolderKey != null)
                    {
                        RedirectToMobilePage(UrlManagement.CLibraryWriteEmail(FolderKey));
                    }
                    else if (DocKey != null)
                    {
                        RedirectToMobilePage (UrlManagement.DocWriteEmail(DocKey, ParentKey));
                    }
                }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so that any designer wiring exists before
        /// the base initialisation raises its events.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    

        }
        #endregion
    }
}
