/*
 * Shows one opportunity's details on a mobile page, or sends the user on to a related page when a
 * detail action was chosen. Page_Load checks the session and read rights, then takes the "key"
 * query value. DisplayTombstone loads the entry, counts its related items and builds the output
 * assistant over detailsPanel. ManageActions then either redirects for the chosen action or
 * returns false so that DisplayOpportunity renders the fields. The data-access objects and the
 * loaded entry are kept in fields, so GetCurrencyInfo and DisplayOpportunity rely on
 * DisplayTombstone having run first.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput.Opportunities;


namespace Valraria.Wireless.Content.Opportinities
{
    public partial class Details : System.Web.UI.MobileControls.MobilePage
    {
        /// <summary>
        /// Stays null when the request has no "key" query value; in that case nothing is displayed
        /// and no key is added to the session table.
        /// </summary>
        private Encodable CurrentKey;
        /// <summary>
        /// "-none-" is the same value ManageActions compares against what oppDet.GetAction returns,
        /// meaning no action was requested.
        /// </summary>
        private String CurrentAction = "-none-";
        private Opportunity CurrentEntry;
        private AbEntryAccess abAccess;
        private DetailFieldAccess dfAccess;
        private OpportunityAccess eAccess;
        private OpportunityDetailsOutputAssistant oppDet;
        private String Title;
        /// <summary>
        /// Taken from the session in Page_Load, before any localized text is read or the output
        /// assistant is built.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Copied onto the output assistant before its actions and fields are displayed.
        /// </summary>
        public const bool DoNotShowEmptyRows = true;
        /// <summary>
        /// Filled by GetAssociateAbEntryInfo only for the DrawMap action; it stays empty when that
        /// lookup fails.
        /// </summary>
        private string addressInfo = "";

        protected System.Web.Profile.DefaultProfile Profile
        {
            // Casts the request's profile to the typed default profile so the page can use it
            // directly.
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            // Casts the running application object to the site's typed global application class.
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            // Access and back-link bookkeeping run before anything else, even when the user later
            // turns out to lack rights.
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blOppDetailsPage");            

            // Must be read before the rights check, because the no-rights message below is a
            // localized string from this manager.
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
            
            // Without opportunity read rights, the page shows the no-rights result and stops, so
            // no key is read and nothing is displayed.
            if (!SessionManagement.CurrentUser(this).Rights.OpportunityRead.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_OPP_VIEW"));
                return;
            }

            if (Request.QueryString["key"] != null)
            {
                CurrentKey = new Encodable(this, "key");
                DisplayTombstone();
            }
            
            // CurrentKey is set only in the branch above, so this records the key only when one
            // came in the query string.
            if (CurrentKey != null)
            {
                MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);
            }                
        }

        /// <summary>
        /// Returns false when no action was requested, so the caller renders the details. Otherwise
        /// it stores any values the target page reads from the session, clears that page's back
        /// link, redirects and returns true. CurrentEntry, CurrentKey, abAccess and oppDet must
        /// already be set by DisplayTombstone.
        /// </summary>
        private bool ManageActions(EntryCounts counts)
        {
            if ((CurrentAction = oppDet.GetAction(this)) == "-none-")
            {
                return false;
            }
            
            switch (CurrentAction)
            {
                case "ViewNOTES":
                    Session["__note_parentname"] = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + CurrentEntry.ParentName;
                    // The note count decides between the filtered note list and the full list. For
                    // the full list, the session gets a search string that matches on this entry's
                    // key.
                    if (SessionManagement.ShouldDisplayFilter(this, counts.NoteCount) == true)
                    {
                        BackLinkManagement.Clear(this, "blNotesDefaultPage");
                        RedirectToMobilePage(UrlManagement.NoteListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blNoteDetailsPage");
                        Session.Add("__note_srchstr", Search.EQ("KEY", CurrentKey.Value));
                        RedirectToMobilePage(UrlManagement.NoteListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }                    
                    break;                
                case "ViewDOCUMENTS":
                    // Parent key and name go into the session for the document pages; the document
                    // count chooses the filtered or full list, as for notes.
                    Session["__doc_parentkey"] = CurrentEntry.Key;
                    Session["__doc_parentname"] = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + CurrentEntry.ParentName;
                    if (SessionManagement.ShouldDisplayFilter(this, counts.DocumentCount))
                    {
                        BackLinkManagement.Clear(this, "blDocDefaultPage");
                        RedirectToMobilePage(UrlManagement.DocListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blDocSearchPage");
                        Session.Add("__doc_srchstr", Search.EQ("KEY", CurrentKey.Value));
                        RedirectToMobilePage(UrlManagement.DocListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    break;
                case "AddNOTE":
                    BackLinkManagement.Clear(this, "blNoteEditPage");
                    Session["__note_parentname"] = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + CurrentEntry.ParentName;
                    RedirectToMobilePage(UrlManagement.NoteAddUrl(new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    break;
                case "AddTASK":
                    // For tasks, the parent text is the parent name followed by ", " and the
                    // objective, not the localized prefix used for notes and documents.
                    Session["__note_parentname"] = CurrentEntry.ParentName + ", " + CurrentEntry.Objective.Value;
                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
                    break;                
                case "ViewABENTRY":
                    AbEntry abEntry;
                    BackLinkManagement.Clear(this, "blABDetailsPage");
                    // Loads the parent address-book entry so that the redirect carries that
                    // entry's own key, encoded under "key".
                    abEntry = MaxData.getEntryByKey(abAccess, CurrentEntry.ParentKey);
                    RedirectToMobilePage(UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, abEntry.Key)));
                    break;
                case "ViewTASKS":
                    BackLinkManagement.Clear(this, "blCalTasksAbEntry");
                    RedirectToMobilePage(UrlManagement.AbEntryTasksUrl(CurrentKey));                    
                    break;
                case "ViewAPPTS":
                    BackLinkManagement.Clear(this, "blCalApptsAbEntry");
                    RedirectToMobilePage(UrlManagement.AbEntryApptsUrl(CurrentKey));
                    break;
                case "ViewUDFS":
                    Session["__udf_parent_key"] = CurrentEntry.Key;
                    BackLinkManagement.Clear(this, "blUDFsDefaultPage");
                    RedirectToMobilePage(UrlManagement.UDFsListUrl(CurrentKey));
                    break;
                case "AddToFavoriteList":
                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
                    // The second argument comes from a newly constructed Opportunity, not from
                    // CurrentEntry; only the final "ADD" or "REMOVE" differs between these two
                    // cases.
                    RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Opportunity().Key, "ADD"));
                    break;
                case "RemoveFromFavoriteList":
                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
                    RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Opportunity().Key, "REMOVE"));
                    break;
                case "DrawMap":
                    // Fills addressInfo first. If the lookup failed, the map URL is built from an
                    // empty string.
                    GetAssociateAbEntryInfo();
                    BackLinkManagement.Clear(this, "blDrawMap");
                    RedirectToMobilePage(UrlManagement.DrawMapUrl(MaxData.encodeChar(addressInfo)));                    
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Builds all per-request state in a fixed order. The access objects come first, then the
        /// entry read by CurrentKey, then related-item counts. The assistant must exist before
        /// ManageActions, which calls oppDet.GetAction. The detail-field culture is set before
        /// DisplayOpportunity reads detail fields.
        /// </summary>
        private void DisplayTombstone()
        {
            AddressBookMaster abMaster;
            String login;
            EntryStats entryStats;

            abMaster = SessionManagement.ABMaster(this);
            login = SessionManagement.LoginString(this);
                        
            eAccess = abMaster.CreateOpportunityAccess(login);
            abAccess = abMaster.CreateAbEntryAccess(login);

            CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);

            entryStats = new EntryStats(abMaster, login, SessionManagement.CurrentUser(this));
            // The counts gathered here feed both the assistant and ManageActions' choice between
            // filtered and full note and document lists.
            entryStats.Count(CurrentEntry);

            oppDet = new Valraria.Wireless.DetailsOutput.Opportunities.OpportunityDetailsOutputAssistant(detailsPanel, CurrentEntry, entryStats.Counts, m_StrMgr);
            dfAccess = abMaster.CreateDetailFieldAccess(login);
            dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            // The actions and fields are drawn only when no action redirected away.
            if (ManageActions(entryStats.Counts) == false)
            {
                oppDet.DoNotShowEmptyRows = DoNotShowEmptyRows;
                oppDet.DisplayActions();

                DisplayOpportunity();
            }
        }

        private void GetAssociateAbEntryInfo()
        {
            try
            {
                AbEntryAccess abEntryAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));                
                // Asks for at most one entry matching the key.
                AbEntryList abEntryList = abEntryAccess.ReadList(MxSearchString.MakeKEY(CurrentEntry.ParentKey), 1);
                if (abEntryList.Count <= 0)
                {
                    abEntryList = abEntryAccess.ReadList(MxSearchString.MakeKEY(CurrentEntry.ContactKey.Value), 1);
                }

                AbEntry Record = abEntryList[0];
                addressInfo = String.Format("{0}|{1}|{2}|{3}|{4}", Record.CurrentAddress.AddressLine1.Value, Record.CurrentAddress.City.Value,
                                             Record.CurrentAddress.StateProvince.Value, Record.CurrentAddress.ZipCode.Value, Record.CurrentAddress.Country.Value);
            }
            catch (Exception) { addressInfo = ""; }
        }

        private void DisplayViewActionsCombos()
        {
        }


        /// <summary>
        /// Returns false and leaves all three outputs empty when no corporate currency key is
        /// stored. Otherwise an empty entry currency key falls back to the corporate key. The
        /// friendly name is the display value of the first option whose field value matches, or
        /// empty if none does. Both prefixes are read. Example: entry key "" with corporate key "X"
        /// reads the prefix for "X" twice, so the two prefixes are equal.
        /// </summary>
        bool GetCurrencyInfo(string sCurrencyKey, 
                             ref string sCurrencyFriendlyName, 
                             ref string  sCurrencyPrefix, 
                             ref string  sCorporateCurrencyPrefix)
        {
            bool result = true;
            sCurrencyFriendlyName = "";
            sCurrencyPrefix = "";
            sCorporateCurrencyPrefix = "";
            string s_CurrencyKey = sCurrencyKey;
            string s_CorpCurrencyKey = eAccess.ReadCorporateCurrencyKey();
            if ( 0 < s_CorpCurrencyKey.Length )
            {
                if ( 0 == s_CurrencyKey.Length )
                {
                    s_CurrencyKey = s_CorpCurrencyKey.ToString();
                }
                AddressBookMaster thisAddressBookMaster = SessionManagement.ABMaster (this);
                String thisLogin = SessionManagement.LoginString (this);

                // The field descriptor for the option list comes from a new Opportunity's
                // RevenueCurrencyKey, not from the current entry.
                OptionList optionList = MaxData.ReadOptionList (this, thisAddressBookMaster.CreateOptionAccess (thisLogin), new Opportunity().RevenueCurrencyKey);
                foreach (Option nextOption in optionList)
                {
                    if (0 == nextOption.FieldValue.CompareTo(s_CurrencyKey))
                    {
                       sCurrencyFriendlyName = nextOption.DisplayValue.ToString();
                       break;
                    }
                }
                sCurrencyPrefix = eAccess.ReadCurrencyPrefix(s_CurrencyKey);
                sCorporateCurrencyPrefix = eAccess.ReadCurrencyPrefix(s_CorpCurrencyKey);               
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Renders the title and fields through oppDet in display order and finishes with
        /// DisplayEnd. It needs eAccess, dfAccess, oppDet and CurrentEntry from DisplayTombstone.
        /// </summary>
        private void DisplayOpportunity()
        {
            Opportunity opp = CurrentEntry;
            string profileLabel = "";
            string profile = "";
            Hashtable partnerNames = new Hashtable();
            AbEntryList partners = eAccess.ReadPartnerList (opp, ref partnerNames);
            // One partner gets the singular label, more than one the plural label; with none, both
            // the label and the value stay empty.
            if (1 == partners.Count)
                profileLabel = m_StrMgr.GetString(-1, "GEN_OPP_PARTNER_SINGLE");
            else if (0 < partners.Count)
                profileLabel = m_StrMgr.GetString(-1, "GEN_OPP_PARTNER_PLURAL");
            foreach (AbEntry partner in partners)
                profile += partner.FullName + ", ";
            // TrimEnd removes every trailing comma and space character, so "A, B, " becomes "A,
            // B".
            profile = profile.TrimEnd( ", ".ToCharArray() );
   
            Title = m_StrMgr.GetString(-1, "GEN_OPP_WITH") + opp.ParentName;
            oppDet.DisplayTitle(Title);
            oppDet.DisplayField(opp.Objective);                        
            oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_STATUS"), opp.StatusName);
            oppDet.DisplayField(opp.Rating);
            oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_STRATEGY"), opp.StrategyName);
            oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_TEAM"), opp.TeamName);
            oppDet.DisplayField(profileLabel, profile);

            string s_CurrencyFriendlyName = "";
            string s_CurrencyPrefix = "";
            string s_CorporateCurrencyPrefix = "";
            bool b_CurrencyInfoResult = GetCurrencyInfo(opp.RevenueCurrencyKey.ToString(), ref s_CurrencyFriendlyName, ref s_CurrencyPrefix, ref s_CorporateCurrencyPrefix);

            string portalCulture = MaxData.GetPortalCultureString(this);
            // Without corporate currency info, amounts are formatted by Common.WriteCurrency with
            // no explicit prefix.
            if ( false == b_CurrencyInfoResult  )
            {
                // A status value above 2 shows actual revenue; any other value shows forecast
                // revenue. The close date below follows the same test.
                if (2 < opp.Status.Value)
                    oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE"), Common.WriteCurrency(this, opp.ActualRevenue.Value)); //"Actual Revenue"
                else
                    oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_FORECASE_REVENUE"), Common.WriteCurrency(this, opp.ForecastRevenue.Value)); //"Forecast Revenue"

                oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_COST"), Common.WriteCurrency(this, opp.Cost.Value));
            }
            else
            {
                // When the entry's currency prefix differs from the corporate one, the corporate
                // amount follows in brackets, e.g. "<entry amount> [<corporate amount>]"; with
                // equal prefixes only the entry amount is shown.
                if ( 0 != s_CorporateCurrencyPrefix.CompareTo(s_CurrencyPrefix) )
                {
                    if (2 < opp.Status.Value)
                        oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE"), MxDouble.ToCurrencyString(opp.ActualRevenue.Value, portalCulture, s_CurrencyPrefix) 
                            + " [" + MxDouble.ToCurrencyString(opp.CorporateActualRevenue.Value, portalCulture, s_CorporateCurrencyPrefix) + "]"); //"Actual Revenue"
                    else
                        oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_FORECASE_REVENUE"), MxDouble.ToCurrencyString(opp.ForecastRevenue.Value, portalCulture, s_CurrencyPrefix) 
                            + " [" + MxDouble.ToCurrencyString(opp.CorporateForecastRevenue.Value, portalCulture, s_CorporateCurrencyPrefix) + "]"); //"Forecast Revenue"
                }
                else
                {
                    if (2 < opp.Status.Value)
                        oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE"), MxDouble.ToCurrencyString(opp.ActualRevenue.Value, portalCulture, s_CurrencyPrefix)); //"Actual Revenue"
                    else
                        oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_FORECASE_REVENUE"), MxDouble.ToCurrencyString(opp.ForecastRevenue.Value, portalCulture, s_CurrencyPrefix)); //"Forecast Revenue"
                }
                // Cost is always formatted with the corporate prefix in this branch, whatever
                // currency the revenue uses.
                oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_COST"), MxDouble.ToCurrencyString(opp.Cost.Value, portalCulture, s_CorporateCurrencyPrefix));
            }
            

            oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_START_DATE"), Common.WriteDate(this, opp.StartDate.Value)); //"Start Date"
            if (2 < opp.Status.Value)
                oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CLOSE_DATE"), Common.WriteDate(this, opp.CloseDate.Value)); //"Close Date"
            else
                oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CLOSE_DATE"), Common.WriteDate(this, opp.EstimatedCloseDate.Value)); //"Close Date"

			// Reads two detail fields for this entry by numeric id, passing ", " as the separator;
			// the culture set in DisplayTombstone applies.
			String prodServ = dfAccess.GetFieldValue(60028, opp.Key, ", "), 
                   categories = dfAccess.GetFieldValue(60025, opp.Key, ", ");

            oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_PROD_SERV"), prodServ); //Products & Services
            oppDet.DisplayField(m_StrMgr.GetString(-1, "FLD_OPP_CATEGORIES"), categories); //Categories

            // The comment text is HTML-encoded before it is displayed as a long text field.
            oppDet.DisplayLongTextField(opp.Comment.FieldLabel, Context.Server.HtmlEncode(opp.Comment.Value));

            oppDet.DisplayEnd();
        }

        string showDetailsLink(string aKey)
        {
            // URL-encodes the key before building the address-book details URL.
            return UrlManagement.AbDetailsPageUrl(Context.Server.UrlEncode(aKey));
        }

        int prepareContactsLink(string aKey)
        {
            // Returns 0 for any key.
            return 0;
        }

        string showContactsLink()
        {
            return UrlManagement.AbSearchContactsResultsUrl();
        }

        protected override void OnInit(EventArgs e)
        {
            // The component setup runs before the base class's init handling.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
