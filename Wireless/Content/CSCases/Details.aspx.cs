/*
 * Shows one customer-service case on a mobile page, or sends the user on to a related page when a
 * case action has been chosen. Page_Load checks session access and read rights, then, when the
 * query string carries "key", builds CurrentKey and calls DisplayTombstone. DisplayTombstone loads
 * the case, counts its related entries and creates the output assistant. It then lets
 * ManageActions redirect, or renders the actions and the case through DisplayCSCase. CurrentKey,
 * CurrentEntry, caseDet, dfAccess and userAccess are set in that order by Page_Load and
 * DisplayTombstone, and ManageActions and DisplayCSCase read them.
 */
namespace Valraria.Wireless.Content.CSCases
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.MobileControls;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Linq;
    using System.Collections.Generic;
    
    using RenvaZa;
    using Valraria.Data;
    using Valraria.Wireless.DetailsOutput.CSCases;
    using System.Text;

    /// <summary>
    /// Every control field below is a designer-declared mobile control; only detailsPanel is used
    /// by this code, as the container the output assistant writes into.
    /// </summary>
    public class Details : System.Web.UI.MobileControls.MobilePage
    {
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

        /// <summary>
        /// Request state filled in by Page_Load and DisplayTombstone; each stays null until its
        /// step runs, so the later methods depend on that order.
        /// </summary>
        private Encodable CurrentKey;
        private CSCase CurrentEntry;
        private DetailFieldAccess dfAccess;
        private CSCaseAccess eAccess;
        private UserAccess userAccess;
        /// <summary>
        /// Renders rows into detailsPanel and also reports which action, if any, the user picked.
        /// </summary>
        private CSCaseDetailsOutputAssistant caseDet;
        /// <summary>
        /// Passed to the assistant as the page heading; DisplayCSCase sets it to an empty string
        /// first.
        /// </summary>
        private string Title;
        /// <summary>
        /// Localized string source taken from session; every label and message on this page is
        /// looked up through it.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)(System.Web.HttpContext.Current.Profile); }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        
        /// <summary>
        /// Copied onto the assistant before rendering, so rows whose value is empty are left out of
        /// the case display.
        /// </summary>
        public const bool DoNotShowEmptyRows = true;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs before anything else, so the rest of the page only runs for a request that
            // passed the session check.
            SessionManagement.CheckAccess(this);

            // Registers this page under its back-link name, so pages reached from here can link
            // back to it.
            BackLinkManagement.Set(this, "blCSCaseDetailsPage");

            m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
            
            // Access Privilege
            if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceRead.Value)
            {
                // Without read rights for customer-service cases, the user is sent to the
                // no-rights page with a localized reason, and nothing is loaded.
                UrlManagement.NoRights(this, m_StrMgr.GetString("GEN_CSCASES_VIEW"));
                return;
            }

            // With no "key" in the query string, nothing is loaded or rendered and CurrentKey
            // stays null.
            if (Request.QueryString["key"] != null)
            {
                this.CurrentKey = new Encodable(this, "key");
                this.DisplayTombstone();
            }


            // Records the viewed case key in the session hash table; this is skipped when no key
            // was given.
            if (this.CurrentKey != null)
                MaxData.AddKeyToSessionHashTable(this, this.CurrentKey.Value);
        }

        /// <summary>
        /// Sentinel meaning no action was chosen; ManageActions compares against this exact text.
        /// </summary>
        private string CurrentAction = "-none-";

        /// <summary>
        /// Returns false only when the assistant reports "-none-", which lets DisplayTombstone go
        /// on to render the case. For any other value, including one no case matches, it returns
        /// true and nothing is rendered. Each matched case clears the back-link entry of its target
        /// page, stores any session values that page reads, then redirects.
        /// </summary>
        private bool ManageActions(EntryCounts counts)
        {
            if ((CurrentAction = this.caseDet.GetAction(this)) == "-none-")
                return false;


            // Reads the UDF definitions for this case. Ids 60028 and 60025 are the same ids
            // DisplayCSCase uses for the products and categories rows.
            UdfDefinitionList udfdl = this.dfAccess.ReadUdfDefinitionAndUdfList(this.CurrentKey.Value, true);
            UdfDefinition product = 
                UdfManager.GetUdfDefByID(udfdl, 60028);
            UdfDefinition category =
                UdfManager.GetUdfDefByID(udfdl, 60025);
            // Both keys are URL-encoded before they go into query strings. This runs for every
            // action, not only the product and category edits.
            string encProdKey = Server.UrlEncode(product.Key);
            string encCategoryKey = Server.UrlEncode(category.Key);
            switch (CurrentAction)
            {
                case "AddAPPT":
                    BackLinkManagement.Clear(this, "blCalApptEditDetails");

                    RedirectToMobilePage(UrlManagement.EditAppointmentUrl(CurrentKey));
                    return true;
                case "AddNOTE":
                    BackLinkManagement.Clear(this, "blNoteEditPage");

					// The note pages read the parent name from session; it is the localized case
					// prefix followed by the parent entry's name.
					this.Session["__note_parentname"] = this.m_StrMgr.GetString("GEN_CSCASES_CASE_FOR") + this.CurrentEntry.ParentName;
					RedirectToMobilePage(UrlManagement.NoteAddUrl(new Encodable(this, "parentkey", true, CurrentKey.Value)));
					return true;
				case "AddTASK":
                    // For tasks the stored name is the parent name, a comma and the case subject.
                    // For example, parent "North Office" and subject "Printer down" give "North
                    // Office, Printer down".
                    this.Session["__note_parentname"] = this.CurrentEntry.ParentName + ", " + this.CurrentEntry.Subject.Value;

                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");

                    RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
                    return true;
                case "ViewAPPTS":
                    BackLinkManagement.Clear(this, "blCalApptsAbEntry");

                    RedirectToMobilePage(UrlManagement.AbEntryApptsUrl(CurrentKey));
                    return true;
                case "ViewNOTES":
					this.Session["__note_parentname"] = this.m_StrMgr.GetString("GEN_CSCASES_CASE_FOR") + this.CurrentEntry.ParentName;
					// The note count decides between the filter list page and the full list. For
					// the full list, a KEY-equals-current-key search is stored in session to limit
					// the notes to this case.
					if (SessionManagement.ShouldDisplayFilter(this, counts.NoteCount))
                    {
                        BackLinkManagement.Clear(this, "blNotesDefaultPage");

                        RedirectToMobilePage(UrlManagement.NoteListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    else
                    {
                        BackLinkManagement.Clear(this, "blNoteDetailsPage");

                        this.Session.Add("__note_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.NoteListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    return true;
                case "ViewDOCUMENTS":
                    // The document pages read the parent key and name from session. The count
                    // check below follows the same filter-or-full-list rule as notes.
                    this.Session["__doc_parentkey"] = CurrentEntry.Key;
					this.Session["__doc_parentname"] = this.m_StrMgr.GetString("GEN_CSCASES_CASE_FOR") + this.CurrentEntry.ParentName;
					if (SessionManagement.ShouldDisplayFilter(this, counts.DocumentCount))
                    {
                        BackLinkManagement.Clear(this, "blDocDefaultPage");

						RedirectToMobilePage(UrlManagement.DocListUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
					}
                    else
                    {
                        BackLinkManagement.Clear(this, "blDocSearchPage");

                        this.Session.Add("__doc_srchstr", Search.EQ("KEY", CurrentKey.Value));
						RedirectToMobilePage(UrlManagement.DocListAllUrl(CurrentKey, new Encodable(this, "parentkey", true, CurrentKey.Value)));
                    }
                    return true;
                case "ViewTASKS":
                    BackLinkManagement.Clear(this, "blCalTasksAbEntry");

                    RedirectToMobilePage(UrlManagement.AbEntryTasksUrl(CurrentKey));
                    return true;
                case "ViewUDFS":
                    // The UDF list page reads the parent case key from session.
                    this.Session["__udf_parent_key"] = CurrentEntry.Key;

                    BackLinkManagement.Clear(this, "blUDFsDefaultPage");

                    RedirectToMobilePage(UrlManagement.UDFsListUrl(CurrentKey));
                    return true;
                case "ResolveCase":
                    BackLinkManagement.Clear(this, "blCSCaseResolveCasePage");

                    RedirectToMobilePage(UrlManagement.CSCaseResolveCaseUrl(CurrentKey));
                    return true;
                case "AssignCase":
                    BackLinkManagement.Clear(this, "blCSCaseAssignCasePage");

                    RedirectToMobilePage(UrlManagement.CSCaseAssignCaseUrl(CurrentKey));
                    return true;
                case "EscalateCase":
                    BackLinkManagement.Clear(this, "blCSCaseEscalateCasePage");

                    RedirectToMobilePage(UrlManagement.CSCaseEscalateCaseUrl(CurrentKey));
                    return true;
                case "MODIFY":
                    // The modify page reads the case key from session as well as from the URL.
                    this.Session["__current_case_key"] = CurrentEntry.Key;

                    BackLinkManagement.Clear(this, "blCSCaseModifyPage");

                    RedirectToMobilePage(UrlManagement.CSCaseModifyUrl(CurrentKey));
                    return true;
                case "EditContact":
                    BackLinkManagement.Clear(this, "blCSCaseEditContactPage");
                    
                    RedirectToMobilePage(UrlManagement.CSCaseEditContactUrl(CurrentKey, "cscase"));
                    return true;
                case "EditProducts":
                    BackLinkManagement.Clear(this, "blUDFsModifyPage");

                    // Opens the product editor for this existing case; the last argument is false,
                    // unlike the new-case path below.
                    RedirectToMobilePage(UrlManagement.EditProductsUrl(encProdKey, this.CurrentKey.Value.ToString(), false));
                    return true;
                case "EditCategories":
                    BackLinkManagement.Clear(this, "blUDFsModifyPage");

                    RedirectToMobilePage(UrlManagement.EditCategoriesUrl(encCategoryKey, this.CurrentKey.Value.ToString(), false));
                    return true;
                case "DELETE":
                    BackLinkManagement.Clear(this, "blCSCaseDeletePage");

                    RedirectToMobilePage(UrlManagement.CSCaseDeleteUrl(CurrentKey));
                    return true;

                // Starts a new case from this one. The current key, parent key and, if present,
                // contact key go into session so the new case can inherit them. A fresh CSCase
                // supplies the key, and the product editor is opened with true, so creation begins
                // at product selection.
                case "AddCSCASE":

                    this.Session["__current_case_key"] = CurrentEntry.Key;
                    CSCase nCase = new CSCase();
                    UdfDefinition CasesCategoryUdf = new UdfDefinition(product);
                    string encCasesCategory = Server.UrlEncode(CasesCategoryUdf.Key);


                    this.Session["__new_case_parent_key"] = CurrentEntry.ParentKey;
                    if (!String.IsNullOrEmpty(CurrentEntry.ContactKey.Value))
                        this.Session["__new_case_contact_key"] = CurrentEntry.ContactKey.Value;
                                      
                    BackLinkManagement.Clear(this, "blUDFsModifyPage");

                    RedirectToMobilePage(UrlManagement.EditProductsUrl(encCasesCategory,
                        nCase.Key, true));
                    return true;

                case "AddToFavoriteList":
                    
                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");

                    // Favorites are changed on a separate page; the verb "ADD" or "REMOVE" and a
                    // fresh CSCase's Key go with the current case key.
                    RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(
                        this.CurrentKey, new CSCase().Key,
                        "ADD"));
                    return true;
                case "RemoveFromFavoriteList":

                    BackLinkManagement.Clear(this, "blModifyFavoriteListPage");

                    RedirectToMobilePage(UrlManagement.ModifyFavoriteListUrl(
                        this.CurrentKey, new CSCase().Key,
                        "REMOVE"));
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Creates the case and user access objects from the session's address-book master and
        /// login string, then loads the case. Related entry counts are gathered before the
        /// assistant is built, because both the assistant and ManageActions use them.
        /// </summary>
        private void DisplayTombstone()
        {
            AddressBookMaster addrMaster = SessionManagement.ABMaster(this);
            string LS = SessionManagement.LoginString(this);
            eAccess = addrMaster.CreateCSCaseAccess(LS);
            userAccess = addrMaster.CreateUserAccess(LS);

            this.CurrentEntry = MaxData.getEntryByKey(eAccess, this.CurrentKey.Value);

            EntryStats stats = new EntryStats(addrMaster, LS, SessionManagement.CurrentUser(this));
            stats.Count(this.CurrentEntry);

            this.caseDet = new CSCaseDetailsOutputAssistant(
                this.detailsPanel, eAccess, this.CurrentEntry, stats.Counts, m_StrMgr);

            // dfAccess must exist before ManageActions runs, since that method reads UDF
            // definitions through it.
            this.dfAccess = addrMaster.CreateDetailFieldAccess(LS);
            this.dfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

            // A redirect has been issued, so the page does not render the case.
            if (ManageActions(stats.Counts))
                return;

            // Set before any rendering call, so it applies to every row.
            this.caseDet.DoNotShowEmptyRows = DoNotShowEmptyRows;

            this.caseDet.DisplayActions();
            DisplayCSCase();


        }

        private void GetAssociateAbEntryInfo()
        {
            try
            {
                AbEntryAccess abAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(SessionManagement.LoginString(this));

                AbEntryList abList = abAccess.ReadList(
                    MxSearchString.MakeKEY(this.CurrentEntry.ParentKey), 1);
                if (abList.Count <= 0)
                {
                    abList = abAccess.ReadList(
                    MxSearchString.MakeKEY(this.CurrentEntry.ContactKey.Value), 1);
                }
                AbEntry entry = abList[0];
                addressInfo = String.Format("{0}|{1}|{2}|{3}|{4}",
                    entry.CurrentAddress.AddressLine1.Value,
                    entry.CurrentAddress.City.Value,
                    entry.CurrentAddress.StateProvince.Value,
                    entry.CurrentAddress.ZipCode.Value,
                    entry.CurrentAddress.Country.Value);

            }
            catch (Exception)
            {
                this.addressInfo = String.Empty;
            }

        }

        /// <summary>
        /// Holds the result of GetAssociateAbEntryInfo.
        /// </summary>
        private string addressInfo = "";

        private void DisplayViewActionsCombos()
        {


        }



        /// <summary>
        /// The order of assistant calls sets the layout. It shows the parent and contact links,
        /// then the description section, then details. The resolution section appears only when the
        /// case has resolution data, and billing comes last before DisplayEnd closes the output.
        /// </summary>
        private void DisplayCSCase()
        {
            CSCase nc = this.CurrentEntry;
            Title = "";

            this.caseDet.DisplayTitle(this.Title);

            this.caseDet.DisplayCaptionOnly(this.CurrentEntry.ParentName.FieldLabel);
            // The parent name links to that address-book entry, and its key is encoded as the
            // "key" query value.
            this.caseDet.DisplayLink(nc.ParentName.Value, UrlManagement.CSCaseViewAbEntryUrl(new Encodable(this, "key", true, nc.ParentKey)));

            this.caseDet.DisplayCaptionOnly(m_StrMgr.GetString("GEN_ABOOK_CONTACT"));

            // A contact link needs both a key and a name. Otherwise the unassigned text is shown,
            // plus a warning when the contact field is mandatory.
            if (!String.IsNullOrEmpty(nc.ContactKey.Value) && !String.IsNullOrEmpty(nc.ContactName.Value))
            {
                this.caseDet.DisplayLink(nc.ContactName.Value, UrlManagement.CSCaseViewAbEntryUrl(new Encodable(this, "key", true, nc.ContactKey.Value)));
            }
            else
            {
                this.caseDet.DisplayOneRowField(m_StrMgr.GetString("FLD_CS_UNASSIGNED"));

                if (this.CurrentEntry.ContactName.Mandatory)
                    this.caseDet.DisplayWarning(m_StrMgr.GetString("MSG_CSCASES_CONTACT_MANDATORY"));
            }

            // blank line
            this.caseDet.DisplayOneRowField("");
            this.caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_CASE_DESCRIPTION"));
            this.caseDet.DisplayHorizontalRule();
            this.caseDet.DisplayField(nc.CaseNumber);
            this.caseDet.DisplayField(nc.ElapsedTime);

            // GetFieldValue joins several values with ", ", so a case with two products shows them
            // in one row, for example "A, B".
            string prod = this.dfAccess.GetFieldValue(60028, nc.Key, ", ");
            string cat = this.dfAccess.GetFieldValue(60025, nc.Key, ", ");

            this.caseDet.DisplayField(
                m_StrMgr.GetString("FLD_CSCASES_PROD_SERV"),prod);

            // Only categories get the mandatory check. An empty mandatory value shows the
            // unassigned text and a warning instead of an empty row.
            if (this.CurrentEntry.Category.Mandatory && cat == "")
            {
                this.caseDet.DisplayField(m_StrMgr.GetString("FLD_CSCASES_CATEGORIES"), m_StrMgr.GetString("FLD_CS_UNASSIGNED"));
                this.caseDet.DisplayWarning(m_StrMgr.GetString("MSG_CSCASES_CATEGORY_MANDATORY"));
            }
            else
                this.caseDet.DisplayField(
                    m_StrMgr.GetString("FLD_CSCASES_CATEGORIES"), cat);

            this.caseDet.DisplayField(nc.Subject);
            // The description is HTML-encoded before display, so markup in the stored text shows
            // as plain text.
            this.caseDet.DisplayLongTextField(nc.Description.FieldLabel, Server.HtmlEncode(nc.Description.Value));

            // blank line
            this.caseDet.DisplayOneRowField("");

            this.caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_CASE_DETAILS"));
            this.caseDet.DisplayHorizontalRule();
            this.caseDet.DisplayField(nc.Queue.FieldLabel, nc.QueueName);
            this.caseDet.DisplayField(nc.Type.FieldLabel, nc.TypeName);
            this.caseDet.DisplayField(nc.Reason.FieldLabel, nc.ReasonName);
            this.caseDet.DisplayField(nc.Origin.FieldLabel, nc.OriginName);

            string dt = "";
            // The deadline is parsed and shown as short date plus short time in the current
            // culture. An empty value or a parse failure leaves an empty string, which the
            // DoNotShowEmptyRows setting can then hide.
            if (nc.DeadlineDate.Value.Length > 0)
            {
                try
                {
                    DateTime d = DateTime.Parse(nc.DeadlineDate.Value);
                    dt = d.ToShortDateString() + " " + d.ToShortTimeString();
                }
                catch (Exception) { dt = ""; }
            }
            this.caseDet.DisplayField(nc.DeadlineDate.FieldLabel, dt);

            this.caseDet.DisplayField(nc.Status.FieldLabel, nc.StatusName);
            // Owner and assignee keys are turned into display names through userAccess.
            this.caseDet.DisplayField(nc.CaseOwner.FieldLabel, MaxData.getUserDisplayNameByKey(this, this.userAccess, nc.CaseOwner.Value));
            this.caseDet.DisplayField(nc.AssignedTo.FieldLabel, MaxData.getUserDisplayNameByKey(this, this.userAccess, nc.AssignedTo.Value));
            this.caseDet.DisplayField(nc.Priority.FieldLabel, nc.PriorityName);
            this.caseDet.DisplayField(nc.Severity.FieldLabel, nc.SeverityName);

            // blank line
            this.caseDet.DisplayOneRowField("");

            // The resolution section is shown when either the resolved date or the resolved-by
            // value is non-empty.
            if (!String.IsNullOrEmpty(nc.ResolvedDate.Value) || !String.IsNullOrEmpty(nc.ResolvedBy.Value))
            {
                this.caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_RESOLUTION"));
                this.caseDet.DisplayHorizontalRule();

                string rdt = "";
                if (nc.ResolvedDate.Value.Length > 0)
                {
                    try
                    {
                        DateTime d = DateTime.Parse(nc.ResolvedDate.Value);
                        rdt = d.ToShortDateString() + " " + d.ToShortTimeString();
                    } catch (Exception) { rdt = ""; }
                }
                this.caseDet.DisplayField(nc.ResolvedDate.FieldLabel, rdt);

                this.caseDet.DisplayField(nc.ResolvedBy.FieldLabel, MaxData.getUserDisplayNameByKey(this, this.userAccess, nc.ResolvedBy.Value));

                // blank line
                this.caseDet.DisplayOneRowField("");
            }

            this.caseDet.DisplayCaptionWithoutColon(m_StrMgr.GetString("GEN_CSCASES_BILLING"));
            this.caseDet.DisplayHorizontalRule();
            this.caseDet.DisplayField(nc.FeeType.FieldLabel, nc.FeeTypeName);
            // Billable time, rate and fee are formatted with the portal culture, so decimal and
            // time formats follow that setting.
            this.caseDet.DisplayField(
                m_StrMgr.GetString("GEN_CSCASES_BILLABLE_TIME"),
                nc.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this)));
            this.caseDet.DisplayField(
                nc.BillingRate.FieldLabel,
                nc.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this)));
            this.caseDet.DisplayField(
                nc.Fee.FieldLabel,
                nc.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this)));

            this.caseDet.DisplayOneRowField("");
            this.caseDet.DisplayEnd();
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so designer wiring is in place before the
        /// base class starts its own initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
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


    }
}
