/*
 * Renders the details page for one address-book entry (contact, company or individual) on mobile
 * devices and handles the action the user picked from it. Page_Load checks session access and read
 * rights, then either redirects to a configured hook page or calls DisplayTombstone.
 * DisplayTombstone opens the data accesses, reads the entry and its UDF lists, counts related
 * records, and lets ManageActions redirect if an action was chosen. Rendering happens only when no
 * action was chosen: the type-specific block, the basic fields and the key fields go into
 * detailsPanel in that order through the shared AddressBookDetailsOutputAssistant. The entry's
 * address text is kept in ViewState so that a later "DrawMap" postback can use it before anything
 * is rendered again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using RenvaZa;
using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;
using Valraria.Wireless.DetailsOutput.AddressBook;

namespace Valraria.Wireless.Content.ABook
{
    /// <summary>
    /// Mobile page that needs session state, because keys, search strings and back-link data for
    /// the following pages are passed through Session.
    /// </summary>
    public class Details : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Default for the output assistant's DoNotShowEmptyRows; DisplayEntryDetails turns it off
        /// for one field and then restores this value.
        /// </summary>
        public const bool DoNotShowEmptyRows = true;

        /// <summary>
        /// UDF IDs looked up in udfDefList through UdfManager.GetMyUdfByID when the basic details
        /// section is built.
        /// </summary>
        private const int DNSBY_UDF_ID = 60031;
        private const int WEBSITE_UDF_ID = 58851;
        private const int LEADSTATUS_UDF_ID = 57998;
        private const int CATEGORY_UDF_ID = 60030;

		/// <summary>
		/// Controls declared for the markup of the page; detailsPanel is the one the output
		/// assistant writes into.
		/// </summary>
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel detailsPanel;
		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.Image mainLink;
		protected System.Web.UI.MobileControls.Label lblABSpace;
		protected System.Web.UI.MobileControls.Image mainABLink;
		protected System.Web.UI.MobileControls.Label lblOppSpace;
		protected System.Web.UI.MobileControls.Image mainOppLink;
		protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
		protected System.Web.UI.MobileControls.Image mainCSCasesLink;
		protected System.Web.UI.MobileControls.Image mainCalendarLink;
		protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
		protected System.Web.UI.MobileControls.Image mainCLibraryLink;
		protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
		protected System.Web.UI.MobileControls.Image mainDashboardsLink;
		protected System.Web.UI.MobileControls.Form Form1;

        #region Protected Properties
        // Strongly Typed Profile Provider -> Default Profile
        protected System.Web.Profile.DefaultProfile Profile
        {
            // Casts the context's profile to the strongly typed default profile.
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        // Strongly Typed Application -> ASP.global_asax
        protected ASP.global_asax ApplicationInstance
        {
            // Casts the running application instance to the site's global application class.
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        #endregion Protected Properties

        //----------------------------------------------
        #region Member variables and aliases

            private string CurrentAction = "-none-";
            /// <summary>
            /// Entry key read from the "key" request value in Page_Load; every redirect URL and
            /// data read on this page is built from it.
            /// </summary>
            private Encodable CurrentKey;

            /// <summary>
            /// Entry loaded in DisplayTombstone; its runtime type (Contact, Company or Individual)
            /// decides which display method and which casts are used.
            /// </summary>
            private Valraria.Data.AbEntry CurrentEntry;

            /// <summary>
            /// Current user, whose rights decide whether UDF-based fields are shown.
            /// </summary>
            private Valraria.Data.User oUser;

            #region Data methods
            /// <summary>
            /// Data accesses, all created in DisplayTombstone from the session's address-book
            /// master and login string, so they are set only after that method has run.
            /// </summary>
            private Valraria.Data.UdfAccess udfAccess;
            private Valraria.Data.UserAccess userAccess;
            private Valraria.Data.GroupAccess groupAccess;
            private Valraria.Data.OptionAccess optAccess;
            private Valraria.Data.AbEntryAccess eAccess;
            private Valraria.Data.DetailFieldAccess dfAccess;
            #endregion Data methods

            /// <summary>
            /// UDFs of the entry; after DisplayTombstone merges sysUdfDefList into it, it also
            /// holds the detail-field definitions, so ID lookups and field blocks search both sets.
            /// </summary>
            private Valraria.Data.UdfDefinitionList udfDefList;
            private Valraria.Data.UdfDefinitionList sysUdfDefList;
            /// <summary>
            /// Output assistant bound to detailsPanel; it also reports which action the user chose,
            /// so it has to exist before ManageActions runs.
            /// </summary>
            private AddressBookDetailsOutputAssistant abDet;

            /// <summary>
            /// String resource manager taken from Session; messages and headers are read from it
            /// with category -1.
            /// </summary>
            private RenvaZa.StrResourceMgr m_StrMgr;
        #endregion Member variables and aliases
        
        //----------------------------------------------

        private string Title;

        /// <summary>
        /// Entry point: checks access, sets the back link for this page, then either shows a
        /// no-rights message, redirects to a hook page, or renders the entry.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blABDetailsPage");

            // Cast with no null check, so the string manager must already be in Session before
            // this page is requested.
            m_StrMgr = (RenvaZa.StrResourceMgr)(this.Session["StringResourceMgr"]);

            // Clears any case key left by earlier pages so that case pages opened from here do not
            // pick up a stale case.
            Session.Remove("__current_case_key");

            if (!SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value)
            {
               // Without AbEntryRead the page shows only the no-rights message, and no key is read
               // or stored.
               UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_ABOOK_VIEW_ENTRIES"));
            }
            else
            {
                CurrentKey = new Encodable(this, "key");
                // Stores the key in the session hash table kept by MaxData before the entry is
                // loaded.
                MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);
                oUser = SessionManagement.CurrentUser(this);

                // When the HookAddressBook setting exists and is not empty, the request goes to
                // that page with the key's query value appended after "?", and nothing of this
                // page is rendered.
                if (System.Configuration.ConfigurationSettings.AppSettings["HookAddressBook"] != null)
                {
                    if (System.Configuration.ConfigurationSettings.AppSettings["HookAddressBook"].ToString() != "")
                    {
                        this.RedirectToMobilePage(System.Configuration.ConfigurationSettings.AppSettings["HookAddressBook"].ToString() + "?" + this.CurrentKey.KeyValue);
                        return;
                    }
                }

                DisplayTombstone();
            }
        }

        /// <summary>
        /// Address text of the entry, kept in ViewState so that it lasts across postbacks; it reads
        /// as an empty string when nothing has been stored yet.
        /// </summary>
        private string AddressInfo
        {
            get
            {
                if (this.ViewState["__addressInfo"]!=null)
                    return (string)this.ViewState["__addressInfo"];
                else
                    return "";
            }
            set
            {
                this.ViewState["__addressInfo"] = value;
            }
        }

        /// <summary>
        /// Returns false when the assistant reports "-none-", so the caller goes on rendering. Any
        /// other action returns true, which ends DisplayTombstone before rendering, even for a
        /// value that matches no case. Each handled case clears the back-link entry of the target
        /// page, may put data for that page into Session, and then redirects.
        /// </summary>
        private bool ManageActions(EntryCounts counts)
        {
            //Default does nothing - either way
            if ((CurrentAction = abDet.GetAction(this)) == "-none-")
            { return false; }

            //Grab the chosen action and launch the appropriate function
            switch (CurrentAction)
            {

                // Appointments and tasks only need the entry key in the URL, so nothing goes into
                // Session first.
                case "ViewAPPTS":
                    BackLinkManagement.Clear(this, "blCalApptsAbEntry");
                    this.RedirectToMobilePage(UrlManagement.AbEntryApptsUrl(CurrentKey));
                    break;

                case "ViewTASKS":
                    BackLinkManagement.Clear(this, "blCalTasksAbEntry");
                    this.RedirectToMobilePage(UrlManagement.AbEntryTasksUrl(CurrentKey));
                    break;

                case "ViewUDFS":
                    // The UDF list page reads its parent key from Session.
                    Session["__udf_parent_key"] = (this.CurrentEntry).Key;
                    BackLinkManagement.Clear(this, "blUDFsDefaultPage");
                    this.RedirectToMobilePage(UrlManagement.UDFsListUrl(CurrentKey));
                    break;

                case "ViewNOTES":
                    Session["__note_parentname"] = this.CurrentEntry.FullName;
                    // ShouldDisplayFilter gets the related-record count; when it returns true the
                    // user goes to the filter page, and otherwise a search string matching this
                    // key is stored and the full result list opens. Documents, cases and
                    // opportunities below follow the same pattern with their own counts and
                    // session keys.
                    if (SessionManagement.ShouldDisplayFilter(this, counts.NoteCount))
                    {
                        BackLinkManagement.Clear(this, "blNotesDefaultPage");
                        this.RedirectToMobilePage(UrlManagement.NoteListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blNotesSearchPage");
                        // Session.Add on an existing key replaces the value, so a search string
                        // left by an earlier visit is overwritten.
                        Session.Add("__note_srchstr", Search.EQ("KEY",CurrentKey.Value));
                        this.RedirectToMobilePage(UrlManagement.NoteListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    break;

                case "ViewDOCUMENTS":
                    Session["__doc_parentkey"] = (this.CurrentEntry).Key;
                    Session["__doc_parentname"] = this.CurrentEntry.FullName;
                    if (SessionManagement.ShouldDisplayFilter(this, counts.DocumentCount))
                    {
                        BackLinkManagement.Clear(this, "blDocDefaultPage");
                        this.RedirectToMobilePage(UrlManagement.DocListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blDocSearchPage");
                        Session.Add("__doc_srchstr", Search.EQ("KEY", CurrentKey.Value));
                        this.RedirectToMobilePage(UrlManagement.DocListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    break;

                case "ViewCSCASES":
                    Session["__cscase_parentname"] = this.CurrentEntry.FullName;
                    if (SessionManagement.ShouldDisplayFilter(this, counts.CSCaseCount))
                    {
                        BackLinkManagement.Clear(this, "blCSCaseDefaultPage");
                        this.RedirectToMobilePage(UrlManagement.CSCaseListUrl(CurrentKey));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blCSCaseSearchResultsPage");
                        // Cases and opportunities build their search string with Search.KEY
                        // instead of Search.EQ("KEY", ...) as notes and documents do.
                        Session.Add("__cscase_srchstr", Search.KEY(CurrentKey.Value));
                        this.RedirectToMobilePage(UrlManagement.CSCaseListAllUrl(CurrentKey));
                    }
                    break;

                case "ViewOPPTS":
                    Session["__opp_parentname"] = this.CurrentEntry.FullName;
                    if (SessionManagement.ShouldDisplayFilter(this, counts.OpportunityCount))
                    {
                        BackLinkManagement.Clear(this, "blOppDefaultPage");
                        this.RedirectToMobilePage(UrlManagement.OpportunityListUrl(CurrentKey));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blOppSearchResultsPage");
                        Session.Add("__opp_srchstr", Search.KEY(CurrentKey.Value));
                        this.RedirectToMobilePage(UrlManagement.OpportunityListAllUrl(CurrentKey));
                    }
                    break;

                case "AddCSCASE":

                    // A new CSCase object is created only for its key. The definitions read for
                    // that key are searched for the UDF with ID 60028, and that UDF's URL-encoded
                    // key becomes the product-edit target for the new case.
                    this.Session["__current_abentry_key"] = this.CurrentEntry.Key;

                    Valraria.Data.CSCase oCase = new Valraria.Data.CSCase();
                    UdfDefinitionList oList = dfAccess.ReadUdfDefinitionAndUdfList(oCase.Key, true);
                    UdfDefinition products = UdfManager.GetUdfDefByID(oList, 60028);
                    string CurrentProductKey = this.Server.UrlEncode(products.Key);

                    // The new case always gets this entry as its parent; the contact key is set
                    // only when the entry is a contact.
                    this.Session["__new_case_parent_key"] = this.CurrentEntry.Key;
                    if (MaxData.GetEntryTypeString(CurrentEntry) == "Contact")
                    {
                        this.Session["__new_case_contact_key"] = CurrentEntry.Key;
                    }

                    BackLinkManagement.Clear(this, "blUDFsModifyPage");
                    RedirectToMobilePage(UrlManagement.EditProductsUrl(CurrentProductKey, oCase.Key, true));
                    break;

                case "AddAPPT":
                    BackLinkManagement.Clear(this, "blCalApptEditDetails");
                    this.RedirectToMobilePage(UrlManagement.EditAppointmentUrl(CurrentKey));
                    break;

                case "AddTASK":
                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    this.RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
                    break;

                case "AddNOTE":
                    Session["__note_parentname"] = this.CurrentEntry.FullName;
                    BackLinkManagement.Clear(this, "blNoteEditPage");
                    this.RedirectToMobilePage(UrlManagement.NoteAddUrl(new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    break;

                case "AddCONTACT":
                    BackLinkManagement.Clear(this, "blABModifyCompanyPage");
                    // Redirects only when the key is not empty; with an empty key the action still
                    // returns true, so the page renders nothing more.
                    if (0 < CurrentKey.Value.Length)
                    {
                        Encodable oParentKey = new Encodable(this, "parentkey", false, CurrentKey.Value);
                        this.RedirectToMobilePage(UrlManagement.AbEntryAddContactUrl(oParentKey));
                    }
                    break;

                case "MODIFY":
                    BackLinkManagement.Clear(this, "blABModifyCompanyPage");
                    this.RedirectToMobilePage(UrlManagement.AbEntryModifyUrl(CurrentKey));
                    break;

                case "DELETE":
                    BackLinkManagement.Clear(this, "blABDeletePage");
                    this.RedirectToMobilePage(UrlManagement.AbEntryDeleteUrl(CurrentKey));
                    break;

                case "AddToFavoriteList":
                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
                    // Passes the key of a newly constructed AbEntry together with "ADD" or
                    // "REMOVE" to the favourite-list page.
                    this.RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Valraria.Data.AbEntry().Key, "ADD"));
                    break;
                case "RemoveFromFavoriteList":
                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");
                    this.RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(CurrentKey, new Valraria.Data.AbEntry().Key, "REMOVE"));
                    break;
                case "DrawMap":
                    BackLinkManagement.Clear(this, "blDrawMap");
                    // Runs before any display method in this request, so AddressInfo here is the
                    // value saved in ViewState by the render that came before this postback,
                    // encoded with MaxData.encodeChar.
                    RedirectToMobilePage(UrlManagement.DrawMapUrl(MaxData.encodeChar(this.AddressInfo)));
                    break;
                default:
                    break;
            }
            return true;
        }


        /// <summary>
        /// Loads everything the page needs and renders it; the steps have to run in this order
        /// because each depends on the fields set by the one before it.
        /// </summary>
        private void DisplayTombstone()
        {
            Trace.Write("Tombstone enter...");

            Valraria.Data.AddressBookMaster db = SessionManagement.ABMaster(this);
            string sLoginStr = SessionManagement.LoginString(this);

            // The option, UDF and detail-field accesses are created first and timed apart from the
            // others by the trace messages.
            optAccess = db.CreateOptionAccess(sLoginStr);
            udfAccess = db.CreateUdfAccess(sLoginStr);
            dfAccess = db.CreateDetailFieldAccess(sLoginStr);
            Trace.Write("Slow ccesses created.");

            eAccess = db.CreateAbEntryAccess(sLoginStr);
            this.userAccess = db.CreateUserAccess(sLoginStr);
            this.groupAccess = db.CreateGroupAccess(sLoginStr);
            Trace.Write("Other access created.");


            // A missing entry sends the user to the address-book default page.
            CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);
            if (null == CurrentEntry)
            {
                //no current entry - redirect
                this.RedirectToMobilePage(UrlManagement.AbEntryDefaultUrl());
            }
            Trace.Write("Enrty read.");

            // Both lists are read for the same entry key: one through the UDF access and one
            // through the detail-field access.
            udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, false);
            sysUdfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentKey.Value, false);
            Trace.Write("Udfs read");

            // EntryStats is built with udfDefList before the system definitions are added to it,
            // and Count then fills the related-record counts used by the action menu and
            // ManageActions.
            EntryStats stats = new EntryStats(db, sLoginStr, SessionManagement.CurrentUser(this), udfDefList);
            foreach (UdfDefinition udf in sysUdfDefList)
            { udfDefList.Add(udf); }

            stats.Count(CurrentEntry);
            EntryCounts counts = stats.Counts;
            Trace.Write("Stats counted.");

            abDet = new AddressBookDetailsOutputAssistant(detailsPanel, CurrentEntry, counts, m_StrMgr);
            // Actions are handled before any output, so a chosen action redirects without
            // rendering the page.
            if (ManageActions(counts)) return;

            // Resets the empty-row setting to the page default before the action list and sections
            // are drawn.
            abDet.DoNotShowEmptyRows = Details.DoNotShowEmptyRows;
            abDet.DisplayActions();

            this.DisplayEntryInfo();
            this.Trace.Write("Info displayed.");

            this.DisplayEntryDetails();
            this.Trace.Write("Details displayed.");

            this.DisplayEntryKeyUDFs();
            this.Trace.Write("Key UDFs displayed.");
        }

        /// <summary>
        /// Shows captions according to AbEntryDetailsDisplayFieldLabels: a missing setting converts
        /// to false, and a value that cannot be parsed is ignored, leaving the current setting.
        /// Captions are set back to true afterwards for the later sections.
        /// </summary>
        private void DisplayEntryInfo()
        {
            try
            {
                abDet.DisplayCaption = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["AbEntryDetailsDisplayFieldLabels"]);
            }
            catch
            {}
            // The contact case sets a session flag that the other two types remove; for any other
            // type string neither happens and nothing is displayed.
            switch (MaxData.GetEntryTypeString(this.CurrentEntry))
            {
                case "Contact":
                    this.Session["__ab_contactsearch"] = "true";
                    DisplayContact();
                    break;
                case "Company":
                    this.Session.Remove("__ab_contactsearch");
                    DisplayCompany();
                    break;
                case "Individual":
                    this.Session.Remove("__ab_contactsearch");
                    DisplayIndividual();
                    break;
            }
            abDet.DisplayCaption = true;
        }

        /// <summary>
        /// Shows the basic fields section. If AbEntryDetailsDisplayBasicFields is missing or false
        /// the section is skipped; if its value cannot be parsed the exception is swallowed and the
        /// section is shown.
        /// </summary>
        private void DisplayEntryDetails()
        {
            try
            {
                if (!System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["AbEntryDetailsDisplayBasicFields"])) return;
            }
            catch
            {}

            String itemType = MaxData.GetEntryTypeString(this.CurrentEntry);
            abDet.DisplayTitle(itemType + " " + m_StrMgr.GetString(-1, "GEN_ABOOK_DETAILS_SUBHEADER"));

            // Empty rows are allowed only for this one field, so it shows even when it has no
            // value; the page default is then restored for the rest.
            abDet.DoNotShowEmptyRows = false;
            MyUdf udfDnsby = UdfManager.GetMyUdfByID(udfDefList, DNSBY_UDF_ID);
            abDet.DisplayField(udfDnsby.Name, udfDnsby.DisplayValue);
            abDet.DoNotShowEmptyRows = Details.DoNotShowEmptyRows;
            MyUdf udfCategory = UdfManager.GetMyUdfByID(udfDefList, CATEGORY_UDF_ID);
            abDet.DisplayField(udfCategory.Name, udfCategory.DisplayValue);

            string sAcMgrLabel = "";
            string sAcMgr = "";
            // Contacts show the entry they report to, while companies and individuals show the
            // account manager's user name. For other types the label and value stay empty strings.
            switch (itemType)
            {
                case "Contact":
                    sAcMgrLabel = ((Valraria.Data.Contact)this.CurrentEntry).ReportsTo.FieldLabel;
                    sAcMgr = MaxData.getEntryName(MaxData.getEntryByKey(eAccess, ((Valraria.Data.Contact)this.CurrentEntry).ReportsTo.Value));
                    break;
                case "Company":
                case "Individual":
                    sAcMgrLabel = this.CurrentEntry.AccountManager.FieldLabel;
                    sAcMgr = MaxData.getUserDisplayNameByKey(this, userAccess, this.CurrentEntry.AccountManager.Value);
                    break;
            }
            abDet.DisplayField(sAcMgrLabel, sAcMgr);
            
            abDet.DisplayField(this.CurrentEntry.Owner.FieldLabel, MaxData.GetOptionListDisplayValue(this, optAccess, this.CurrentEntry.Owner));
            abDet.DisplayField(this.CurrentEntry.ReadAccess.FieldLabel, MaxData.GetOptionListDisplayValue(this, optAccess, this.CurrentEntry.ReadAccess));
            // Only the first partner in the list is displayed, with the fixed label "Partner".
            Hashtable additionalContactInfoHash = new Hashtable();
            AbEntryList partnersList = eAccess.ReadPartnerList(CurrentEntry, ref additionalContactInfoHash);
            if (partnersList.Count > 0)
            {
                abDet.DisplayField("Partner", MaxData.getEntryName(partnersList.Item(0)));
            }
            abDet.DisplayBooleanField(this.CurrentEntry.LeadStatus);
            // The lead-status UDF is shown only to users with UdfRead, and only when it is found
            // and has a field key; its name is cut with TrimLongString to 15.
            if (oUser.Rights.UdfRead.Value)
            {
                MyUdf udfLeadSt = UdfManager.GetMyUdfByID(udfDefList, LEADSTATUS_UDF_ID);
                if (null != udfLeadSt && null != udfLeadSt.FieldKey)
                {
                    abDet.DisplayField(MaxData.TrimLongString(udfLeadSt.Name, 15), udfLeadSt.DisplayValue);
                }
            }

            abDet.DisplayEnd();
        }

        /// <summary>
        /// Shows the key fields section. The setting check works as in DisplayEntryDetails; without
        /// UdfRead an empty titled section is drawn instead.
        /// </summary>
        private void DisplayEntryKeyUDFs()
        {
            try
            {
                if (!System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["AbEntryDetailsDisplayKeyFields"])) return;
            }
            catch
            {}

            if(!oUser.Rights.UdfRead.Value)
            {
                abDet.DisplayTitle("");
                abDet.DisplayEnd();
                return;
            }

            UdfDefinitionList displayUDFS = new UdfDefinitionList();

            // isLead holds true only when the lead status value is exactly 1.
            bool isLead = this.CurrentEntry.LeadStatus.Value == 1 ? true : false;

            // Definitions are sorted with UDFComparer, and only those with a field value are
            // written, formatted for the portal culture.
            if (displayUDFS.Count > 0)
            {
                ArrayList list = new ArrayList(displayUDFS);
                list.Sort(new Valraria.Wireless.Comparers.UDFComparer());
                abDet.DisplayTitle("Key Fields");
                foreach (UdfDefinition udf in list)
                {
                    if (null != udf.Field)
                        abDet.DisplayField(udf.FieldName, udf.Field.ToFriendlyString(MaxData.GetPortalCultureString(this)));
                }
                abDet.DisplayEnd();
            }
        }

        private void DisplayViewActionsCombos()
        {
        }

        /// <summary>
        /// Renders a contact: header, name, position, a link to the parent, phone, email,
        /// department, division, address and website blocks.
        /// </summary>
        private void DisplayContact()
        {
            Valraria.Data.Contact contact = (Valraria.Data.Contact)(this.CurrentEntry);
            Title = "Contact " + m_StrMgr.GetString(-1, "GEN_ABOOK_DETAILS_HEADER");
            abDet.DisplayTitle(Title);

            // The parent key is looked up through the contact. When the parent is an individual,
            // it is linked and its company name is shown; any other parent is cast to Company, and
            // that cast throws if it is not one.
            String parentKey = MaxData.findParentKeyOfContact(eAccess, contact);
            AbEntry parentEntry = MaxData.getEntryByKey(eAccess, parentKey);

            this.abDet.DisplayField(contact.FullName);
            this.abDet.DisplayField(contact.Position);
            if (parentEntry != null)
            {
                if (ObjectType.GetObjectType(parentEntry.Key) == ObjectType.Individual)
                {
                    this.abDet.DisplayFieldAsLink("Individual", parentEntry.FullName, showDetailsLink(parentEntry.Key));
                    this.abDet.DisplayField("Company", ((Individual)parentEntry).CompanyName);
                }
                else
                {
                    this.abDet.DisplayFieldAsLink("Company", ((Company)parentEntry).CompanyName, showDetailsLink(parentEntry.Key));
                }
            }
            this.abDet.DisplayFieldBlock("Phones", udfDefList);
            this.abDet.DisplayFieldBlock("Emails", udfDefList);

            this.abDet.DisplayField(contact.Department);
            this.abDet.DisplayField(contact.Division);

            string sAddress = "";
            // The address block also returns its text through the ref argument, and that text is
            // saved for the DrawMap action.
            this.abDet.DisplayFieldBlock("Address", udfDefList, ref sAddress);
            AddressInfo = sAddress;
            
            this.abDet.DisplayFieldBlock("Website", udfDefList);
            this.abDet.DisplayEnd();
        }

        /// <summary>
        /// Renders a company: header, name, contact-count link, then the same blocks as a contact.
        /// </summary>
        private void DisplayCompany()
        {
            Company company = (Company)(this.CurrentEntry);
            Title = "Company " + m_StrMgr.GetString(-1, "GEN_ABOOK_DETAILS_HEADER");
            abDet.DisplayTitle(Title);
            this.abDet.DisplayField(company.FullName);
            // Also stores the contact search string in Session, so the link opens results for this
            // company's contacts.
            int ContactsCount = this.prepareContactsLink(company.Key);
            if (0 < ContactsCount)
            {
                this.abDet.DisplayFieldAsLink(String.Format("Contacts ({0})",ContactsCount), this.showContactsLink());
            }
            this.abDet.DisplayFieldBlock("Phones", udfDefList);
            this.abDet.DisplayFieldBlock("Emails", udfDefList);

            this.abDet.DisplayField(company.Department);
            this.abDet.DisplayField(company.Division);

            string sAddress = "";
            this.abDet.DisplayFieldBlock("Address", udfDefList, ref sAddress);
            AddressInfo = sAddress;
            this.abDet.DisplayFieldBlock("Website", udfDefList);
            this.abDet.DisplayEnd();
        }

        /// <summary>
        /// Renders an individual: like a company, with position and company name added after the
        /// contacts link.
        /// </summary>
        private void DisplayIndividual()
        {
            Individual individual = (Individual)(this.CurrentEntry);
            Title = "Individual " + m_StrMgr.GetString(-1, "GEN_ABOOK_DETAILS_HEADER");
            abDet.DisplayTitle(Title);
            this.abDet.DisplayField(individual.FullName);
            int ContactsCount = this.prepareContactsLink(individual.Key);
            if (0 < ContactsCount)
            {
                this.abDet.DisplayFieldAsLink(String.Format("Contacts ({0})",ContactsCount), this.showContactsLink());
            }
            this.abDet.DisplayField(individual.Position);
            this.abDet.DisplayField(individual.CompanyName);
            this.abDet.DisplayFieldBlock("Phones", udfDefList);
            this.abDet.DisplayFieldBlock("Emails", udfDefList);

            this.abDet.DisplayField(individual.Department);
            this.abDet.DisplayField(individual.Division);

            string sAddress = "";
            this.abDet.DisplayFieldBlock("Address", udfDefList, ref sAddress);
            AddressInfo = sAddress;
            this.abDet.DisplayFieldBlock("Website", udfDefList);
            this.abDet.DisplayEnd();
        }

        /// <summary>
        /// URL-encodes the key and builds the details-page URL for it; used for parent links on
        /// contacts.
        /// </summary>
        private string showDetailsLink(string aKey)
        {
            return UrlManagement.AbDetailsPageUrl(this.Server.UrlEncode(aKey));
        }

        /// <summary>
        /// Returns the number of contacts under the key. Only when it is above zero is a search
        /// string for those contacts stored under "__ab_cntctssrchstr" for the results page.
        /// </summary>
        private int prepareContactsLink(string aKey)
        {
            int ContactsCount = eAccess.ReadContactCount(aKey);
            if (0 < ContactsCount)
            {
                String contactSearchStr = eAccess.ComposeSearchStringForContactList(aKey);
                this.Session.Add("__ab_cntctssrchstr", contactSearchStr);
            }
            return ContactsCount;
        }

        /// <summary>
        /// Returns "Public" for an empty owner key, otherwise looks up the user or group name by
        /// the key's object type. Any other type throws.
        /// </summary>
        private string GetOwnerDisplayName()
        {
            String ownerKey = this.CurrentEntry.Owner.Value;
            String res;
            if (0 == ownerKey.Length) res = "Public";
            else switch (ObjectType.GetObjectType(ownerKey))
            {
                case ObjectType.User:
                    res = MaxData.getUserDisplayNameByKey(this, userAccess, ownerKey);
                    break;
                case ObjectType.Group:
                    res = MaxData.getGroupDisplayNameByKey(groupAccess, ownerKey);
                    break;
                default:
                    throw new Exception("GetOwnerDisplayName(): Unable to identify the object by Owner's key. ");
            }
            return res;
        }

        /// <summary>
        /// The results URL takes no arguments; which contacts appear comes from the search string
        /// stored by prepareContactsLink.
        /// </summary>
        private string showContactsLink()
        {
            return UrlManagement.AbSearchContactsResultsUrl();
        }

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            // Runs the base initialization after InitializeComponent, which has no body here.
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
