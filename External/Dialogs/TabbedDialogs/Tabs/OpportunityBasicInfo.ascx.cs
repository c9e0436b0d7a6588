/*
 * Shows and edits one opportunity inside a tabbed dialog, with sub-tabs for basic info, UDFs,
 * sales, competitors/partners and status, and saves the edits back through the dialog's
 * opportunity access object. Page_Load localizes the labels and writes client-side ID variables;
 * on first load RefreshContent fills every tab, and on postbacks the event handlers rebuild only
 * what they touch. GlobalSetup is the shared entry point: it runs once per request, resolves the
 * parent dialog, the current opportunity and the access objects, and every tab builder and handler
 * calls it first. When the dialog's Update action arrives, DoAction calls SaveEntry, which copies
 * form values into CurrentOpportunity, inserts or updates it, then syncs competitor links, UDFs
 * and strategy. State is shared across requests through Session keys (key-field choice, comment
 * hashtables, strategy objects, visitor keys) and ViewState (strategy index, previously selected
 * competitor).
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

using RenvaZa;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.External;
using Valraria.External.Dialogs.UDF;
using ActionsFooter = Valraria.Web.UI.ActionsFooter;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public partial class OpportunityBasicInfo : MaxOpportunityContentControl
    {
        /// <summary>
        /// Names the five sub-tab panels; SetPanelVisible maps each value to exactly one panel and
        /// one sub-tab button, so adding a panel means adding a case there too.
        /// </summary>
        private enum Panels { BasicInfo, UDFs, Sales, CompetitorsPartners, Status };

        /// <summary>
        /// Sent as the mode query parameter to the UDFs, Activities and Strategies iframe pages;
        /// EditMode maps to ModeEDIT and every other dialog mode maps to ModeVIEW.
        /// </summary>
        private const string ModeEDIT = "edit";
        private const string ModeVIEW = "view";

        /// <summary>
        /// Localizer members
        /// </summary>
        protected string interfaceStringOpptDescription = "";
        /// <summary>
        /// Like the field above, these start as empty strings and are filled on every request by
        /// SetInterfaceStrings, called at the top of Page_Load, so reading them earlier in the page
        /// cycle gives empty text rather than null.
        /// </summary>
        protected string interfaceStringAnalysis = "";
        protected string interfaceStringKeyFldFor = "";
        protected string interfaceStringDetails = "";
        protected string interfaceStringNextAction = "";
        protected string interfaceStringCompetitor = "";
        protected string interfaceStringNameCityState = "";
        protected string interfaceStringCommentForCompetitor = "";
        protected string interfaceStringPartners = "";
        protected string interfaceStringCommentForPartner = "";
        protected string interfaceStringCreationCloseDate = "";
        protected string interfaceStringCurrWorkingStatus = "";
        protected string interfaceStringRevenue = "";
        protected string interfaceStringCompletionDetails = "";
        protected string interfaceStringNew = "";
        protected string interfaceStringWon = "";
        protected string interfaceStringInProgress = "";
        protected string interfaceStringLostTo = "";
        protected string interfaceStringUpdated = "";
        protected string interfaceStringAbandoned = "";
        protected string interfaceStringSuspended = "";
        
        /// <summary>
        /// Looks up each text with m_StrMgr.GetString(-1, key). m_StrMgr is taken from Session in
        /// InitializeComponent during OnInit, so this must run after OnInit, which holds because
        /// Page_Load calls it.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringOpptDescription = m_StrMgr.GetString(-1, "GEN_OPPT_DESCRIPTION");
            interfaceStringAnalysis = m_StrMgr.GetString(-1, "GEN_OPPT_ANALYSIS");
            interfaceStringKeyFldFor = m_StrMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR");
            interfaceStringDetails = m_StrMgr.GetString(-1, "GEN_OPPT_DETAILS");
            interfaceStringNextAction = m_StrMgr.GetString(-1, "GEN_OPPT_NEXT_ACTION");
            interfaceStringCompetitor=m_StrMgr.GetString(-1, "GEN_OPPT_COMP_OPPT");
            interfaceStringNameCityState=m_StrMgr.GetString(-1, "GEN_OPPT_NAME_CITY_STATE");
            interfaceStringCommentForCompetitor=m_StrMgr.GetString(-1, "GEN_OPPT_COMMENT_COMPETITOR_OPPT");
            interfaceStringPartners=m_StrMgr.GetString(-1, "GEN_OPPT_PARTNER_OPPT");
            interfaceStringCommentForPartner=m_StrMgr.GetString(-1, "GEN_OPPT_COMMENT_PARTNER_OPPT");
            interfaceStringCurrWorkingStatus=m_StrMgr.GetString(-1, "GEN_OPPT_CURR_WORKING_STATUS");
            interfaceStringCreationCloseDate=m_StrMgr.GetString(-1, "GEN_OPPT_CREATION_CLOSE_DATE");
            interfaceStringRevenue=m_StrMgr.GetString(-1, "GEN_OPPT_REVENUE");
            interfaceStringCompletionDetails=m_StrMgr.GetString(-1, "GEN_OPPT_COMPLETION_DETAILS");
            interfaceStringNew=m_StrMgr.GetString(-1, "GEN_OPPT_NEW");
            interfaceStringWon=m_StrMgr.GetString(-1, "GEN_OPPT_WON");
            interfaceStringInProgress= m_StrMgr.GetString(-1, "GEN_OPPT_IN_PROGRESS");
            interfaceStringLostTo=m_StrMgr.GetString(-1, "GEN_OPPT_LOST_TO");
            interfaceStringUpdated=m_StrMgr.GetString(-1, "GEN_OPPT_UPDATED");
            interfaceStringAbandoned=m_StrMgr.GetString(-1, "GEN_OPPT_ABANDONED");
            interfaceStringSuspended=m_StrMgr.GetString(-1, "GEN_OPPT_SUSPENDED");

            // Sub-tab button captions are set here on every request rather than kept only in
            // ViewState, so a language change in the resource manager shows on the next postback.
            btnSubTabBI.Text=m_StrMgr.GetString(-1, "GEN_OPPT_BASIC_INFO");
            btnSubTabUDFs.Text=m_StrMgr.GetString(-1, "GEN_OPPT_UDF_FLD");
            btnSales.Text=m_StrMgr.GetString(-1, "GEN_OPPT_SALES_PLAN");
            // The competitor/partner caption is HTML-decoded first because Button.Text is encoded
            // again when rendered; an entity in the resource string would otherwise show
            // literally.
            btnCompPartns.Text = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_OPPT_COMPETITOR_PARTNER"));
            btnStatus.Text = m_StrMgr.GetString(-1, "GEN_OPPT_STATUS");
            
            
            // Both Assign buttons share one resource key and both Unassign buttons share another,
            // so changing one caption changes both lists.
            btnAssignCompetitor.Text = m_StrMgr.GetString(-1, "GEN_OPPT_ASSIGN");
            btnUnassignCompetitor.Text = m_StrMgr.GetString(-1, "GEN_OPPT_UNASSIGN");
            btnAssignPartner.Text = m_StrMgr.GetString(-1, "GEN_OPPT_ASSIGN");
            btnUnassignPartner.Text = m_StrMgr.GetString(-1, "GEN_OPPT_UNASSIGN");
        }

        #region Fields

        // localizer
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// The opportunity every tab shows and SaveEntry writes. GlobalSetup takes it from
        /// TabDialog.CurrentEntry or creates it from PreviousEntryKey; it is passed by ref to
        /// AdjustFieldModifiabilityForStepCount, which may change its fields' Modifiable flags
        /// before binding and before saving.
        /// </summary>
        private Opportunity CurrentOpportunity;
        /// <summary>
        /// UDF definitions with their current values, read through dbRead for this opportunity's
        /// UDF session. RefreshContent, SaveEntry and the key-field handlers reread them;
        /// GetUDFValueFromSession and GetMyUdfByID search them, so they must be loaded before any
        /// view or edit panel is built.
        /// </summary>
        private UdfDefinitionList udfDefList;
        private UdfDefinitionList sysUdfDefList;
        private Valraria.Data.UserAccess userAccess;
        private AbEntryAccess abEntryAccess;
        private GroupAccess groupAccess;
        private OptionAccess optAccess;
        /// <summary>
        /// Used by DoSaveUDF to insert, update or delete each changed UDF value against
        /// CurrentOpportunity.Key.
        /// </summary>
        private UdfAccess eUdfAccess;

        /// <summary>
        /// True when a corporate currency key is configured (non-empty). It switches revenue text
        /// between plain numbers ("0.00" or "F") and the culture currency format "C", and enables
        /// the currency rows in the basic-info panels.
        /// </summary>
        private bool m_bIsMultiCurrencyActive;
        private string m_sCorporateCurrencyKey;

        /// <summary>
        /// Created in GlobalSetup with UDFSessionID, so every UDF list read goes through the
        /// session-scoped copy for this opportunity rather than a fresh read each time.
        /// </summary>
        private DBRead dbRead;

        /// <summary>
        /// Accumulates the _auc(...) calls made by AddUdfClientCode during one request;
        /// RefreshContent and the key-field handlers copy it into UdfCollectionCodeHolder after all
        /// builders have run. fieldIdCounter keeps the generated view cell ids unique within that
        /// request.
        /// </summary>
        private string g_sUdfClientCode = "";
        private int fieldIdCounter = 0;

        /// <summary>
        /// Derived from CurrentOpportunity.Key in GlobalSetup and passed to DBRead; both UDF list
        /// reads depend on it.
        /// </summary>
        private string UDFSessionID;

        //Used in UDFExtraInfo
        protected HtmlInputHidden NumberOfKUDFsToShow;
        /// <summary>
        /// Hidden inputs whose client IDs Page_Load declares for the client script;
        /// UdfCollectionCodeHolder carries g_sUdfClientCode, CurrentServerDate the server's short
        /// date, NumberOfKUDFsToShow the count of filled key-field slots.
        /// </summary>
        protected HtmlInputHidden UdfCollectionCodeHolder;
        protected HtmlInputHidden CurrentServerDate;
        /// <summary>
        /// Makes GlobalSetup run only once per request even though nearly every method calls it;
        /// DoAction resets it after a successful save so a later call in the same request rebuilds
        /// the state from the saved entry.
        /// </summary>
        private bool GlobalSetupIsDone = false;

        /// <summary>
        /// Wrapper for the confidence system UDF (id 60045); BasicInfo_View, BasicInfo_Edit and
        /// DoSaveUDF each reload it from sysUdfDefList before use.
        /// </summary>
        private MyUdf confidenceRating;

        #endregion Fields

        /// <summary>
        /// Typed access to the request's profile and application instance, cast from HttpContext.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Index in rbSelector that means "show strategy". With no ViewState value it is 1 when
        /// there is no opportunity yet or the creator is non-empty, and 0 when the creator is
        /// empty; once EnableSelector has stored 0, the stored value wins on every later read in
        /// this and following postbacks.
        /// </summary>
        private int StrategyIndex
        {
            get
            {
                if (ViewState["vs_StrategyIndex"] == null)
                {
                    if (CurrentOpportunity == null)
                        return 1;
                    // Reading Creator.Value assumes Creator is not null; an opportunity without
                    // that field would throw here.
                    return CurrentOpportunity.Creator.Value == "" ? 0 : 1;
                }
                return (int)ViewState["vs_StrategyIndex"];
            }
            set
            {
                ViewState["vs_StrategyIndex"] = value;
            }
        }

        
        #region Form UI controls

        // TAB BASIC INFORMATION

        #region View Panel

        protected System.Web.UI.WebControls.Button btnSubTabBI;
        /// <summary>
        /// Sub-tab buttons; SetInterfaceStrings sets their captions and SetPanelVisible switches
        /// their CssClass between subTab and subTabSelected.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnSubTabUDFs;
        protected System.Web.UI.WebControls.Button btnSales;
        protected System.Web.UI.WebControls.Button btnCompPartns;
        protected System.Web.UI.WebControls.Button btnStatus;

        protected System.Web.UI.WebControls.Label labelCompany;
        protected System.Web.UI.WebControls.Label fieldCompany;
        protected System.Web.UI.WebControls.Label labelContact;
        protected System.Web.UI.WebControls.Label fieldContact;
        protected System.Web.UI.WebControls.Label labelObjective;
        protected System.Web.UI.WebControls.Label fieldObjective;
        protected System.Web.UI.WebControls.Label labelProduct;
        protected System.Web.UI.WebControls.Label fieldProduct;
        protected System.Web.UI.WebControls.Label labelCategory;
        protected System.Web.UI.WebControls.Label fieldCategory;
        protected System.Web.UI.WebControls.Label labelDescription;
        protected System.Web.UI.WebControls.Label fieldDescription;
        protected System.Web.UI.WebControls.Label labelStage;
        protected System.Web.UI.WebControls.Label fieldStage;
        protected System.Web.UI.WebControls.Label labelConfidence;
        protected System.Web.UI.WebControls.Label fieldConfidence;
        protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
        /// <summary>
        /// Chooses which key-field list KeyFields_View renders; its edit-panel twin ddEditKeyFields
        /// drives KeyFields_Edit, and both restore and store the same
        /// Session["LastSelectedKeyFieldList"] value.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddKeyFields;
        protected System.Web.UI.WebControls.Label labelKeyFields;

        /// <summary>
        /// Receives the HTML details table that BasicInfo_View builds; Label.Text is rendered
        /// without encoding, which is why every value placed in it is HTML-encoded first.
        /// </summary>
        protected System.Web.UI.WebControls.Label labelOpportunityDetails;

        protected System.Web.UI.WebControls.Panel panelViewBasicInfo;

        #endregion View Panel

        #region Edit Panel



        /// <summary>
        /// Holds the contact key chosen by the client picker wired in BasicInfo_Edit; SaveEntry
        /// copies it to ContactKey when non-empty.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactKey;
        protected System.Web.UI.WebControls.Label labelEditCompany;
        protected System.Web.UI.WebControls.TextBox fieldEditCompany;
        protected System.Web.UI.WebControls.Label labelEditContact;
        protected System.Web.UI.WebControls.TextBox fieldEditContact;
        protected System.Web.UI.WebControls.Button btnEditContact;
        protected System.Web.UI.WebControls.Label labelEditObjective;
        protected System.Web.UI.WebControls.TextBox fieldEditObjective;
        protected System.Web.UI.WebControls.Label labelEditProduct;
        protected System.Web.UI.WebControls.TextBox fieldEditProduct;
        protected System.Web.UI.WebControls.Button btnEditProduct;
        protected System.Web.UI.WebControls.Label labelEditCategory;
        protected System.Web.UI.WebControls.TextBox fieldEditCategory;
        protected System.Web.UI.WebControls.Button btnEditCategory;
        protected System.Web.UI.WebControls.Label labelEditDescription;
        protected System.Web.UI.WebControls.TextBox fieldEditDescription;
        protected System.Web.UI.WebControls.Label labelEditStage;
        protected System.Web.UI.WebControls.Label fieldEditStageReadOnly;
        protected System.Web.UI.WebControls.DropDownList fieldEditStage;
        protected System.Web.UI.WebControls.Label labelEditConfidence;
        protected System.Web.UI.WebControls.DropDownList fieldEditConfidence;
        protected System.Web.UI.WebControls.Label lblEditKeyFieldsLabel;
        protected System.Web.UI.WebControls.DropDownList ddEditKeyFields;

        /// <summary>
        /// Eight fixed label/textbox/button slots for key fields in edit mode. KeyFields_Edit finds
        /// them by name (kudfLabelN, kudfNfld, kudfNbtn), blanks all eight and then fills them in
        /// list order from slot 0.
        /// </summary>
        protected System.Web.UI.WebControls.Label kudfLabel0;
        protected System.Web.UI.WebControls.TextBox kudf0fld;
        protected System.Web.UI.WebControls.Button kudf0btn;
        protected System.Web.UI.WebControls.Label kudfLabel1;
        protected System.Web.UI.WebControls.TextBox kudf1fld;
        protected System.Web.UI.WebControls.Button kudf1btn;
        protected System.Web.UI.WebControls.Label kudfLabel2;
        protected System.Web.UI.WebControls.TextBox kudf2fld;
        protected System.Web.UI.WebControls.Button kudf2btn;
        protected System.Web.UI.WebControls.Label kudfLabel3;
        protected System.Web.UI.WebControls.TextBox kudf3fld;
        protected System.Web.UI.WebControls.Button kudf3btn;
        protected System.Web.UI.WebControls.Label kudfLabel4;
        protected System.Web.UI.WebControls.TextBox kudf4fld;
        protected System.Web.UI.WebControls.Button kudf4btn;
        protected System.Web.UI.WebControls.Label kudfLabel5;
        protected System.Web.UI.WebControls.TextBox kudf5fld;
        protected System.Web.UI.WebControls.Button kudf5btn;
        protected System.Web.UI.WebControls.Label kudfLabel6;
        protected System.Web.UI.WebControls.TextBox kudf6fld;
        protected System.Web.UI.WebControls.Button kudf6btn;
        protected System.Web.UI.WebControls.Label kudfLabel7;
        protected System.Web.UI.WebControls.TextBox kudf7fld;
        protected System.Web.UI.WebControls.Button kudf7btn;

        protected System.Web.UI.WebControls.Panel panelKeyFieldsEdit;

        /// <summary>
        /// Status is shown read-only in the edit panel; the status itself is changed on the Status
        /// tab through hidStatus.
        /// </summary>
        protected System.Web.UI.WebControls.Label labelStatus;
        protected System.Web.UI.WebControls.TextBox fieldStatus;
        protected System.Web.UI.WebControls.Label labelRevenueCurrency;
        protected System.Web.UI.WebControls.DropDownList fieldRevenueCurrency;
        protected System.Web.UI.WebControls.Label labelStartDate;
        protected System.Web.UI.WebControls.TextBox fieldStartDate;
        /// <summary>
        /// Placeholders for the calendar buttons; BasicInfo_Edit toggles their visibility and the
        /// matching textbox width together.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder StartDateCalendarButton;
        protected System.Web.UI.WebControls.Label labelEditCloseDate;
        protected System.Web.UI.WebControls.TextBox fieldEditCloseDate;
        protected System.Web.UI.WebControls.PlaceHolder CloseDateCalendarButton;
        protected System.Web.UI.WebControls.Label labelNextAction;
        protected System.Web.UI.WebControls.DropDownList fieldNextAction;
        protected System.Web.UI.WebControls.Label labelEditRevenue;
        protected System.Web.UI.WebControls.TextBox fieldEditRevenue;
        protected System.Web.UI.WebControls.Label labelCost;
        protected System.Web.UI.WebControls.TextBox fieldCost;
        protected System.Web.UI.WebControls.Label labelSalesTeam;
        /// <summary>
        /// Sales team drives the owner list: changing it fires fieldSalesTeam_SelectedIndexChanged,
        /// which reloads fieldOwner from the team's users.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList fieldSalesTeam;
        protected System.Web.UI.WebControls.Label labelOwner;
        protected System.Web.UI.WebControls.DropDownList fieldOwner;

        protected System.Web.UI.WebControls.Panel panelEditBasicInfo;

        #endregion Edit Panel

        protected System.Web.UI.WebControls.Panel panelBasicInfo;

        // TAB UDF INFORMATION

        #region View Panel

        protected System.Web.UI.WebControls.Panel panelViewUDFs;

        #endregion View Panel

        // TAB SALES

        #region View Panel

        protected System.Web.UI.WebControls.RadioButtonList rbSelector;
        /// <summary>
        /// Passed URL-encoded to Strategies.aspx by ShowStrategies, so their values at that moment
        /// decide which strategy the iframe opens.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentStrategyKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsScheduled;

        #endregion View Panel

        protected System.Web.UI.WebControls.Panel panelSales;

        // TAB COMPETITORS PARTNERS

        #region View Panel

        protected System.Web.UI.HtmlControls.HtmlInputHidden competitorKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden partnerKey;

        protected System.Web.UI.WebControls.ListBox listCompetitors;
        protected System.Web.UI.WebControls.Button btnAssignCompetitor;
        protected System.Web.UI.WebControls.Button btnUnassignCompetitor;
        protected System.Web.UI.WebControls.TextBox txtCommentsCompetitor;
        /// <summary>
        /// Partner and competitor list values are URL-encoded address-book keys, produced by
        /// CreateDataRowFromAbEntry; handlers decode them before database calls.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox listPartners;
        protected System.Web.UI.WebControls.Button btnAssignPartner;
        protected System.Web.UI.WebControls.Button btnUnassignPartner;
        protected System.Web.UI.WebControls.TextBox txtCommentsPartner;

        #endregion View Panel

        protected System.Web.UI.WebControls.Panel panelCompPartns;

        // TAB STATUS

        #region View Panel

        protected System.Web.UI.HtmlControls.HtmlInputHidden hidStatus;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidAlreadyClosed;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCloseDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidPreviousComment;

        protected System.Web.UI.WebControls.Label labelCreatedDate;
        protected System.Web.UI.WebControls.Label fieldCreatedDate;
        protected System.Web.UI.WebControls.Label labelCloseDate;
        protected System.Web.UI.WebControls.Label fieldCloseDate;
        protected System.Web.UI.WebControls.Label labelRevenue;
        protected System.Web.UI.WebControls.TextBox fieldRevenue;
        /// <summary>
        /// Competitor choice for a lost status; its values are URL-encoded keys like
        /// listCompetitors, so the unassign handler can remove a matching item by value.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList dropdownCompetitors;
        protected System.Web.UI.WebControls.Label labelCompletionDate;
        protected System.Web.UI.WebControls.TextBox fieldCompletionDate;
        protected System.Web.UI.WebControls.Label labelReason;
        protected System.Web.UI.WebControls.DropDownList fieldReason;
        protected System.Web.UI.WebControls.Label labelComment;
        protected System.Web.UI.WebControls.TextBox fieldComment;

        #endregion View Panel

        protected System.Web.UI.WebControls.Panel panelStatus;

        /// <summary>
        /// Target for the script DisableSameSelection adds, so the call renders at that spot in the
        /// markup.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder scriptHolder;
        #endregion Form UI controls

        #region Page and controls loading and initial setup



        /// <summary>
        /// Runs on every request: localizes strings and writes client-ID variables, then builds all
        /// tab content only on the first load; on postbacks ViewState restores control values and
        /// each handler rebuilds what it changes.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {     
            SetInterfaceStrings();
            // Response.Write during Page_Load goes into the output before the control tree
            // renders, so these variables exist before any script rendered with the controls runs.
            Response.Write("<script>");
            Response.Write("var fieldRevenue = '" + fieldRevenue.ClientID + "';");
            Response.Write("var dropdownCompetitors = '" + dropdownCompetitors.ClientID + "';");
            Response.Write("var fieldCloseDate = '" + fieldCloseDate.ClientID + "';");
            Response.Write("var fieldCompletionDate = '" + fieldCompletionDate.ClientID + "';");

            Response.Write("var fieldReason = '" + fieldReason.ClientID + "';");
            Response.Write("var fieldComment = '" + fieldComment.ClientID + "';");
            Response.Write("var hidStatus = '" + hidStatus.ClientID + "';");
            Response.Write("var hidAlreadyClosed = '" + hidAlreadyClosed.ClientID + "';");
            Response.Write("var hidPreviousComment = '" + hidPreviousComment.ClientID + "';");
            Response.Write("var hidCloseDate= '" + hidCloseDate.ClientID + "';");

            Response.Write("var fieldEditCloseDate= '" + fieldEditCloseDate.ClientID + "';");
            Response.Write("var fieldStartDate= '" + fieldStartDate.ClientID + "';");
            Response.Write("var listCompetitors= '" + listCompetitors.ClientID + "';");
            Response.Write("var listPartners= '" + listPartners.ClientID + "';");
            Response.Write("var btnUnassignCompetitor= '" + btnUnassignCompetitor.ClientID + "';");
            Response.Write("var btnUnassignPartner= '" + btnUnassignPartner.ClientID + "';");

            Response.Write("</script>");

            // Declares the client IDs of the hidden fields and the radio list through
            // SessionVars.ClientIDDeclaration so client script can locate them by variable.
            Response.Write(Valraria.External.SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
            Response.Write(Valraria.External.SessionVars.ClientIDDeclaration(CurrentServerDate));
            Response.Write(Valraria.External.SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));
            Response.Write(Valraria.External.SessionVars.ClientIDDeclaration(CurrentStrategyKey));
            Response.Write(Valraria.External.SessionVars.ClientIDDeclaration(IsScheduled));
            Response.Write(Valraria.External.SessionVars.ClientIDDeclaration(rbSelector));


            // Skipping RefreshContent on postback keeps user edits in the controls; handlers such
            // as SwitchToStatus and the key-field dropdowns call GlobalSetup themselves.
            if (!IsPostBack)
            {
                RefreshContent();
            }
        }


        /// <summary>
        /// Session-necessary data are here. Usually would be called from RefreshContent.
        /// Use "Global", because it is not a view/edit related.
        /// </summary>
        private void GlobalSetup()
        {
            // Guard that makes the setup idempotent within one request; DoAction clears the flag
            // after a successful save to force a reread.
            if (GlobalSetupIsDone == true) return;
            GlobalSetupIsDone = true;

            // The dialog is found three levels up the control tree, so moving this control inside
            // another container in the markup breaks the cast.
            TabDialog = (MaxTabbedOpportunityDialog)Parent.Parent.Parent;

            // As user can alter its mode (it is intended actually)
            // so we need to keep it always consistent
            if (TabDialog.Mode == MaxTabbedDialogMode.DesignMode)
                TabDialog.Mode = MaxTabbedDialogMode.ViewMode;

            // "Current Entry" is what has been read before for us..
            CurrentOpportunity = TabDialog.CurrentEntry;
            // No entry was preloaded, so a new Opportunity is built from the previous entry key
            // with labels set and status preset to 2.
            if (CurrentOpportunity == null)
            {
                // if not then (usually at "Insert mode").. Read it ourselves. 
                CurrentOpportunity = new Opportunity(TabDialog.PreviousEntryKey);
                CurrentOpportunity.SetFieldLabels();
                CurrentOpportunity.Status.Value = 2;        // Default is always "Completed"
            }

            // Read the (opportunity) sys-Udfs / get the default value
            if (0 == CurrentOpportunity.RevenueCurrencyKey.Value.Length)
            {
                // An empty currency key is filled with the corporate key; when multi-currency is
                // off that key is itself empty, so the field stays empty.
                CurrentOpportunity.RevenueCurrencyKey.Value = TabDialog.oppAccess.ReadCorporateCurrencyKey();
            }

            // The UDF session id is derived from the opportunity key, so both UDF list reads below
            // are tied to this opportunity.
            UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentOpportunity.Key);

            dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString,UDFSessionID);

            // All access objects are created from the dialog's Master with the same login string,
            // so they act as the dialog's user.
            eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
            abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

            // ViewMode shows the static panel and EditMode the edit panel; DesignMode was already
            // turned into ViewMode above.
            panelViewBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.ViewMode;
            panelEditBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.EditMode;

            // A non-empty corporate currency key is the single switch for multi-currency behaviour
            // in this control.
            m_sCorporateCurrencyKey = TabDialog.oppAccess.ReadCorporateCurrencyKey();
            m_bIsMultiCurrencyActive = (0 < m_sCorporateCurrencyKey.Length);

            // Both branches do the same thing: the strategy selector is rebuilt and its first item
            // selected on every request that runs GlobalSetup.
            if (!IsPostBack)
            {
                EnableSelector();
                rbSelector.SelectedIndex = 0;
            }
            else
            {
                EnableSelector();
                rbSelector.SelectedIndex = 0;
            }

            // Access checks run last so they see the final dialog mode and the freshly rebuilt
            // controls.
            SecurityAccess();
        }

        /// <summary>
        /// Rebuilds rbSelector with one strategy item, labelled with a not-using text when there is
        /// no strategy or with the strategy name trimmed to 50 characters. A freshly added ListItem
        /// is not selected, so the loop falls through and item 0 is selected and disabled
        /// client-side.
        /// </summary>
        private void EnableSelector()
        {
            rbSelector.Items.Clear();

            StrategyIndex = 1;
            bool bIsNewEntry = IsItNewEntry();
            // StrategyIndex ends stored as 0 in ViewState, matching the single item added next, so
            // SalesTab treats selection index 0 as the strategy view.
            StrategyIndex = 0;

            rbSelector.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY"), "1"));
            // A strategy value of "" or "0" both count as no strategy.
            if (CurrentOpportunity.Strategy.Value == "" || CurrentOpportunity.Strategy.Value == "0")
            {
                rbSelector.Items.FindByValue("1").Text = m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY_NOT_USING");
            }
            else
            {
                // If reading the opportunity strategy throws, the catch keeps the plain label
                // without the name instead of failing the page.
                try
                {
                    OpportunityStrategy currentStrategy = TabDialog.oppAccess.ReadOpportunityStrategy(CurrentOpportunity.Key);
                    rbSelector.Items[StrategyIndex].Text = m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY") + ": " + MaxData.TrimLongString(CurrentOpportunity.StrategyName.Value, 50);
                }
                catch
                {
                    rbSelector.Items[StrategyIndex].Text = m_StrMgr.GetString(-1, "GEN_OPPT_SHOW_STGY");
                }
            }

            foreach (ListItem item in rbSelector.Items)
            {
                if (item.Selected == true)
                    return;
            }

            rbSelector.Items[0].Selected = true;

            DisableSameSelection(0);
        }

        private void DisableSameSelection(int iSelection)
        {
            // Queues a call to the client function disableRbSelectorOn; index 0 yields
            // "<script>disableRbSelectorOn ( 0);</script>" inside scriptHolder.
            scriptHolder.Controls.Add(new LiteralControl("<script>" + "disableRbSelectorOn " + "(" + " " + iSelection + ");</script>"));
        }

        /// <summary>
        /// Turns the dialog's Edit button on, then off again when the current user lacks the
        /// OpportunityModify right; the UDFs sub-tab button is hidden and disabled for everyone.
        /// </summary>
        private void SecurityAccess()
        {
            TabDialog.EnableEditButton();
            if (!TabDialog.CurrentUser.Rights.OpportunityModify.Value)
                TabDialog.DisableEditButton();

            btnSubTabUDFs.Enabled = false;
            btnSubTabUDFs.Visible = false;
        }

        #endregion

        #region Refreshing content after update, edit etc.

        /// <summary>
        /// Builds every tab in a fixed order: GlobalSetup first, then both UDF lists, because the
        /// key-field dropdown, view and edit panels all read them; the _auc code collected by the
        /// builders is copied to the hidden field last.
        /// </summary>
        public override void RefreshContent()
        {
            // Always read the Session-necessary data first.
            // Set the initial ViewMode / EditMode.
            GlobalSetup();

            // Gives the client the server's current date as a culture short-date string.
            CurrentServerDate.Value = DateTime.Today.ToShortDateString();
            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();

            // The third argument is true here and false in SaveEntry and the key-field handlers;
            // DBRead decides what it means.
            udfDefList = dbRead.GetUdfDefList(CurrentOpportunity.Key, true, true);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, true);
            FillKeyFieldDropdown();
            BasicInfo_View();
            BasicInfo_Edit();
            UDFsTab();
            CompetitorsPartnersTab();
            SalesTab();
            StatusTab();
            UdfCollectionCodeHolder.Value = g_sUdfClientCode;
        }

        /// <summary>
        /// Appends one client registration call; key "K1" with id "kudfviewFldDue_Date3" adds
        /// _auc("K1","kudfviewFldDue_Date3"); to the buffer. Only the key is HTML-encoded.
        /// </summary>
        private void AddUdfClientCode(string key, string id)
        {
            g_sUdfClientCode += String.Format("_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id);
        }

        /// <summary>
        /// Binds one key-field option list to both dropdowns and restores the last choice from
        /// Session. Setting SelectedValue to a value not in the list throws, which the empty catch
        /// absorbs, leaving the default selection; HideEmptyDropDownList then gets the label text,
        /// label and list.
        /// </summary>
        private void FillKeyFieldDropdown()
        {

            OptionList optList = ExternalSessionManagement.GetKeyFieldListListForOpportunities(this.Page);
            MaxData.BindOptionList(this.ddKeyFields, optList);
            MaxData.BindOptionList(this.ddEditKeyFields, optList);

            if (Session["LastSelectedKeyFieldList"] != null)
            {
                try
                {
                    ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
                    ddEditKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
                }
                catch 
                { 
                }
            }

            MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR"), lblKeyFieldsLabel, this.ddKeyFields);
            MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR"), lblEditKeyFieldsLabel, this.ddEditKeyFields);
        }

        /// <summary>
        /// Reads the definitions of the selected key-field list through a new UdfAccess, then takes
        /// each value from the session UDF lists via GetUDFValueFromSession. An empty list leaves
        /// labelKeyFields with empty text.
        /// </summary>
        private void KeyFields_View()
        {
            string content = "";
            UdfDefinitionList udfDefList = null;
            UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
            udfDefList = udfAccess.ReadKeyFieldList(this.ddKeyFields.SelectedValue);

            if (udfDefList.Count > 0)
            {

                content = "<table width=\"100%\">";

                foreach (UdfDefinition udfDef in udfDefList) 
                {
                    content += KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef));
                }

                content += "</table>";
            }

            this.labelKeyFields.Text = content;
        }

        /// <summary>
        /// Resets all eight edit slots to a single space and removes their onclick/onfocus
        /// handlers, then fills the slots in list order. Three definitions, for example, fill slots
        /// 0 to 2 and set NumberOfKUDFsToShow to "3" so client script knows how many to show.
        /// </summary>
        private void KeyFields_Edit()
        {
            UdfDefinitionList udfDefList = null;
            UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
            udfDefList = udfAccess.ReadKeyFieldList(this.ddEditKeyFields.SelectedValue);

            Label KeyLabel;
            TextBox KeyField;
            Button KeyFieldButton;

            for (int i = 0; i < 8; i++) 
            {
                KeyLabel = (Label)this.panelKeyFieldsEdit.FindControl("kudfLabel" + i);
                KeyField = (TextBox)this.panelKeyFieldsEdit.FindControl("kudf" + i + "fld");
                KeyFieldButton = (Button)this.panelKeyFieldsEdit.FindControl("kudf" + i + "btn");

                KeyLabel.Text = " ";
                KeyLabel.Attributes.Remove("onclick");

                KeyField.Text = " ";
                KeyField.Attributes.Remove("onfocus");
            }

            int displayedfields = 0;

            if (udfDefList.Count > 0)
            {
                foreach (UdfDefinition udfDef in udfDefList)
                {

                    KeyLabel = (Label)this.panelKeyFieldsEdit.FindControl("kudfLabel" + displayedfields);
                    KeyField = (TextBox)this.panelKeyFieldsEdit.FindControl("kudf" + displayedfields + "fld");
                    KeyFieldButton = (Button)this.panelKeyFieldsEdit.FindControl("kudf" + displayedfields + "btn");

                    MyUdf myUdf = new MyUdf(udfDef);
                    myUdf.DisplayValue = GetUDFValueFromSession(udfDef);

                    BindField(KeyLabel, KeyField, myUdf);
                    FlattenUDFControl(KeyLabel, KeyField, KeyFieldButton, udfDef);

                    // Key-field values cannot be typed; they are changed only through the popup
                    // opened by the slot's button.
                    KeyField.ReadOnly = true;

                    KeyLabel.Visible = true;
                    KeyField.Visible = true;
                    KeyFieldButton.Visible = true;


                    displayedfields++;

                }
            }

            NumberOfKUDFsToShow.Value = displayedfields.ToString();
        }

        /// <summary>
        /// Formats the field with the portal culture and delegates to the string overload, which
        /// encodes the value.
        /// </summary>
        private string KeyFieldLine(MxField field)
        {

            return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
        }

        /// <summary>
        /// Builds a table row whose value cell is the tag's raw HTML, not encoded; the label is
        /// encoded and gets a red asterisk when mandatory. checked="checked" is rewritten to the
        /// bare checked attribute.
        /// </summary>
        private string KeyFieldLine(MxField field, HtmlTag tag)
        {
            if (field == null)
                return "";
            string leftSide = Server.HtmlEncode(field.FieldLabel);
            if (field.Mandatory)
                leftSide += "<sup><font color=red>*</font></sup>";

            leftSide += ":";

            string rightSide = tag.Code.Replace("checked=\"checked\"", "checked");

            return "<tr><td class=fieldLabel style=\"overflow:hidden\">" + leftSide + "</td><td class=fieldValue style=\"overflow:hidden\">" + rightSide + "</td></tr>";

        }

        /// <summary>
        /// Both label and value are HTML-encoded, so the row shows the text exactly as given.
        /// </summary>
        private string KeyFieldLine(MxField field, string valueToDisplay)
        {
            if (field == null)
                return "";
            string leftSide = Server.HtmlEncode(field.FieldLabel) + ":";
            string rightSide = Server.HtmlEncode(valueToDisplay);
            return "<tr><td class=fieldLabel>" + leftSide + "</td><td class=fieldValue>" + rightSide + "</td></tr>";

        }

        /// <summary>
        /// Same row layout as above, but the label text is used as given, with no colon appended.
        /// </summary>
        private string KeyFieldLine(string fieldLabel, string valueToDisplay)
        {
            string leftSide = Server.HtmlEncode(fieldLabel);
            string rightSide = Server.HtmlEncode(valueToDisplay);
            return "<tr><td class=fieldLabel>" + leftSide + "</td><td class=fieldValue>" + rightSide + "</td></tr>";

        }

        /// <summary>
        /// Each call gives the value cell a unique id from the field name plus the running fieldIdCounter
        /// counter, with spaces replaced by "_". For example, a field "Due Date" with fieldIdCounter 3
        /// gets "kudfviewFldDue_Date3". The id is registered with _auc.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def)
        {
            string rightSide = "";
            string controlId = "";
            string leftSide = "";

            if (def == null)
                return "";

            leftSide = Server.HtmlEncode(def.FieldName) + ":";
            MxField field = def.Field;
            if (field != null)
                rightSide = Server.HtmlEncode(field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));

            controlId = "kudfview" + "Fld" + def.FieldName + (fieldIdCounter++);
            controlId = controlId.Replace(" ", "_");
            AddUdfClientCode(def.Key, controlId);
            return "<tr><td class=fieldLabel>" + leftSide + "</td><td class=fieldValue id=\"" + Server.HtmlEncode(controlId) + "\">" + rightSide + "</td></tr>";

        }


        /// <summary>
        /// Uses the same id scheme and shared fieldIdCounter as the overload above, so ids stay
        /// unique whichever overload builds the row; the value shown is the supplied text,
        /// HTML-encoded.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string controlId = "";
            string leftSide = "";

            if (def == null)
                return "";

            leftSide = Server.HtmlEncode(def.FieldName)+":";
            MxField field = def.Field;
            
            controlId = "kudfview" + "Fld" + def.FieldName + (fieldIdCounter++);
            controlId = controlId.Replace(" ", "_");
            AddUdfClientCode(def.Key, controlId);
            return "<tr><td class=fieldLabel>" + leftSide + "</td><td class=fieldValue id=\"" + Server.HtmlEncode(controlId) + "\">" + Server.HtmlEncode(valueToDisplay) + "</td></tr>";

        }

        /// <summary>
        /// Flatten "Label / TextBox / Button" triple to look like standard "Label/TextBox/Button"
        /// </summary>
        private void FlattenUDFControl(Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
        {

            // Styles the slot button and hides it with display:none; showUdfBtn, run from the
            // textbox's onfocus or the label's onclick, reveals it.
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel(20);
            kudfFieldButton.Height = Unit.Pixel(18);
            kudfFieldButton.Text = "...";

            kudfFieldButton.Attributes.Add("style", "display:none");

            string js = "";
            if (definition != null)
            {
                // Only a multi-select table UDF opens ShowTableUDFValue; every other type,
                // including a single-select table, opens ShowSimpleUDFValue. Both scripts get the
                // URL-encoded opportunity and definition keys plus the textbox client ID to write
                // back into.
                if (!(definition.DataType == UdfDefinition.dtTABLE && !definition.SingleSelect))
                {
                    js = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }
                else
                {
                    js = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }
                // Registers the textbox client ID under the definition key in the _auc buffer, so
                // client code can update that box.
                AddUdfClientCode(definition.Key, kudfField.ClientID);
                kudfFieldButton.Attributes.Add("onclick", js);
            }


            kudfField.Width = Unit.Pixel(110);
            kudfField.Attributes["onfocus"] = "return showUdfBtn('" + kudfLabel.ClientID + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');";

            // UDF controls on edit tab are readonly, so make them "disappear"
            kudfField.Attributes.Add("style", "border:none;background:white;cursor:hand;");
            // The label reuses the textbox's onfocus script, so clicking the label also reveals
            // the button; the tooltip shows the full label text.
            kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
            kudfLabel.ToolTip = kudfLabel.Text;


        }

        /// <summary>
        /// Looks the definition up by key in udfDefList first, then in sysUdfDefList; the first
        /// match wins. A match without a field, or no match at all, gives an empty string.
        /// </summary>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            foreach (UdfDefinition testUdfDef in udfDefList)
            {
                if (testUdfDef.Key == udfDef.Key)
                {
                    if (testUdfDef.Field != null)
                    {
                        return testUdfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                    }
                    else
                        return "";
                }
            }

            foreach (UdfDefinition testUdfDef in sysUdfDefList)
            {
                if (testUdfDef.Key == udfDef.Key)
                {
                    if (testUdfDef.Field != null)
                    {
                        return testUdfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                    }
                    else
                        return "";
                }
            }
            return "";
        }


        /// <summary>
        /// Get the currency information pertaining to the given currency key.
        /// If the key is empty the corporate currency is used.
        /// </summary>
        /// <param name="sCurrencyKey">Currency key.</param>
        /// <param name="sCurrencyFriendlyName">Out param. Currency friendly name.</param>
        /// <param name="sCurrencyPrefix">Out param. Prefix of the given currency.</param>
        /// <param name="sCorporateCurrencyPrefix">Out param. Prefix of the corporate currency.</param>
        /// <returns>true - if process succeeded, false - otherwise.</returns>
        private bool GetCurrencyInfo(string sCurrencyKey,
            ref string sCurrencyFriendlyName,
            ref string sCurrencyPrefix,
            ref string sCorporateCurrencyPrefix)
        {
            // Returns false with all outputs empty when no corporate currency is set. Otherwise an
            // empty key falls back to the corporate key; with corporate key "B" and input "", the
            // friendly name comes from the option whose FieldValue is "B" and both prefixes are
            // read for "B".
            bool bSuccess = true;
            sCurrencyFriendlyName = "";
            sCurrencyPrefix = "";
            sCorporateCurrencyPrefix = "";

            string currentKey = sCurrencyKey;
            string corpKey = m_sCorporateCurrencyKey;

            if (0 < corpKey.Length)
            {
                if (0 == currentKey.Length)
                {
                    // use corporate currency by default
                    currentKey = corpKey.ToString();
                }

                // A new Opportunity is created only to supply the RevenueCurrencyKey field from
                // which the currency option list is read.
                OptionList options = optAccess.ReadList(new Opportunity().RevenueCurrencyKey);
                foreach (Option option in options)
                {
                    if (0 == option.FieldValue.CompareTo(currentKey))
                    {
                        sCurrencyFriendlyName = option.DisplayValue.ToString();
                        break;
                    }
                }

                // prefixes come from the administration settings
                sCurrencyPrefix = TabDialog.oppAccess.ReadCurrencyPrefix(currentKey);
                sCorporateCurrencyPrefix = TabDialog.oppAccess.ReadCurrencyPrefix(corpKey);
            }
            else
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Show basic info in static table
        /// </summary>
        private void BasicInfo_View()
        {
            // Labels come from field metadata and are used unencoded, while every value below is
            // HTML-encoded because Label.Text renders as HTML.
            labelCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ": ";
            fieldCompany.Text = Server.HtmlEncode(CurrentOpportunity.ParentName.Value);

            labelContact.Text = CurrentOpportunity.ContactName.FieldLabel + ": ";
            fieldContact.Text = m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED");
            // The unassigned text stays when the contact name is empty, even if a contact key is
            // set.
            if (CurrentOpportunity.ContactName.Value != "")
                fieldContact.Text = Server.HtmlEncode(CurrentOpportunity.ContactName.Value);
            else
                if (CurrentOpportunity.ContactKey.Value != "")
                {
                }

            labelObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
            // The objective is formatted with the portal culture, encoded, then trimmed to 60
            // characters.
            fieldObjective.Text = MaxData.TrimLongString(Server.HtmlEncode(CurrentOpportunity.Objective.ToFriendlyString(MaxData.GetPortalCultureString(this.Page))), 60);

            // Product and Category are shown from their system UDFs in sysUdfDefList, with the
            // full text as tooltip when the label is trimmed.
            MyUdf prodMyudf = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60028 /* Product */);
            labelProduct.Text = CurrentOpportunity.Product.FieldLabel + ": ";
            fieldProduct.Text = Server.HtmlEncode(MaxData.TrimLongString(prodMyudf.DisplayValue));
            fieldProduct.ToolTip = prodMyudf.DisplayValue;

            MyUdf categoryMyUdf = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60025 /* Category */);
            labelCategory.Text = CurrentOpportunity.Category.FieldLabel + ": ";
            fieldCategory.Text = Server.HtmlEncode(MaxData.TrimLongString(categoryMyUdf.DisplayValue));
            fieldCategory.ToolTip = categoryMyUdf.DisplayValue;

            labelDescription.Text = CurrentOpportunity.Comment.FieldLabel + ": ";
            fieldDescription.Text = Server.HtmlEncode(CurrentOpportunity.Comment.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));

            labelStage.Text = CurrentOpportunity.Rating.FieldLabel + ": ";
            fieldStage.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);

            // Confidence rating comes from system UDF 60045 and a localized label, not from an
            // opportunity field.
            confidenceRating = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60045);
            labelConfidence.Text = m_StrMgr.GetString(-1, "GEN_OPPT_CONFI_RATING");
            fieldConfidence.Text = Server.HtmlEncode(confidenceRating.DisplayValue);

            KeyFields_View();

            string sCurrencyFriendlyName = "";
            string sCurrencyPrefix = "";
            string sCorporateCurrencyPrefix = "";

            // True exactly when a corporate currency exists; it decides whether the currency row
            // appears and how revenue and cost are formatted.
            bool bUseMultiCurrencyCustomMade = GetCurrencyInfo(CurrentOpportunity.RevenueCurrencyKey.ToString(),
                ref sCurrencyFriendlyName,
                ref sCurrencyPrefix,
                ref sCorporateCurrencyPrefix);

            string retstr = "<table width=\"100%\">";
            // Each detail line uses this format; a label "Status" with value "Open" yields
            // "<tr><td>Status:</td><td>Open</td></tr>".
            string retlineformat = "<tr><td>{0}:</td><td>{1}</td></tr>";

            retstr += string.Format(retlineformat,
                Server.HtmlEncode(CurrentOpportunity.Status.FieldLabel),
                Server.HtmlEncode(CurrentOpportunity.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page))));

            if (bUseMultiCurrencyCustomMade)
            {
                retstr += string.Format(retlineformat,
                    Server.HtmlEncode(CurrentOpportunity.RevenueCurrencyKey.FieldLabel),
                    Server.HtmlEncode(sCurrencyFriendlyName) );
            }

            retstr += string.Format(retlineformat,
                Server.HtmlEncode(CurrentOpportunity.StartDate.FieldLabel),
                Server.HtmlEncode(MaxData.ParseMxDateToLongDate( CurrentOpportunity.StartDate )) );

            retstr += string.Format(retlineformat,
                Server.HtmlEncode(CurrentOpportunity.CloseDate.FieldLabel),
                Server.HtmlEncode(MaxData.ParseMxDateToLongDate( CurrentOpportunity.DisplayCloseDate )) );

            retstr += string.Format(retlineformat,
                Server.HtmlEncode(CurrentOpportunity.NextAction.FieldLabel),
                Server.HtmlEncode(CurrentOpportunity.NextAction.Value) );

            if ( bUseMultiCurrencyCustomMade )
            {
                double dForecastCorporateRevenue = CurrentOpportunity.CorporateForecastRevenue.Value;
                // When the opportunity currency prefix differs from the corporate one, forecast
                // revenue shows the amount in its own currency followed by the corporate forecast
                // in square brackets; when they match, only the first amount is shown.
                if( 0 != sCorporateCurrencyPrefix.CompareTo( sCurrencyPrefix ) )
                {
                    retstr += string.Format(retlineformat,
                        Server.HtmlEncode(CurrentOpportunity.ForecastRevenue.FieldLabel),
                        Server.HtmlEncode(MxDouble.ToCurrencyString( CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString( this.Page ), sCurrencyPrefix ) +
                        " [" + MxDouble.ToCurrencyString( dForecastCorporateRevenue, MaxData.GetPortalCultureString( this.Page ), sCorporateCurrencyPrefix ) + "]") );

                }
                else
                {
                    retstr += string.Format(retlineformat,
                        Server.HtmlEncode(CurrentOpportunity.ForecastRevenue.FieldLabel),
                        Server.HtmlEncode(MxDouble.ToCurrencyString( CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString( this.Page ), sCurrencyPrefix )) );
                }

                // Cost is always formatted with the corporate prefix in multi-currency mode.
                retstr += string.Format(retlineformat,
                    Server.HtmlEncode(CurrentOpportunity.Cost.FieldLabel),
                    Server.HtmlEncode(MxDouble.ToCurrencyString( CurrentOpportunity.Cost.Value, MaxData.GetPortalCultureString( this.Page ), sCorporateCurrencyPrefix )) );
            }
            else
            {
                // Without multi-currency, amounts use the "C" format of the current thread
                // culture.
                retstr += string.Format( retlineformat,
                    Server.HtmlEncode(CurrentOpportunity.ForecastRevenue.FieldLabel),
                    Server.HtmlEncode(CurrentOpportunity.ForecastRevenue.Value.ToString( "C" )) );

                retstr += string.Format( retlineformat,
                    Server.HtmlEncode(CurrentOpportunity.Cost.FieldLabel),
                    Server.HtmlEncode(CurrentOpportunity.Cost.Value.ToString( "C" )) );
            }
            
            retstr += string.Format(retlineformat,
                Server.HtmlEncode(CurrentOpportunity.TeamName.FieldLabel),
                Server.HtmlEncode(CurrentOpportunity.TeamName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page))));

            // The team leader value is a user key, shown through GetUserDisplayNameByKey.
            retstr += string.Format(retlineformat,
                Server.HtmlEncode(CurrentOpportunity.TeamLeader.FieldLabel),
                Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this.Page, this.userAccess, CurrentOpportunity.TeamLeader.Value))
                );

            retstr += "</table>";

            labelOpportunityDetails.Text = retstr;
        }


        /// <summary>
        /// Mark field labeled with "*" if this field is mandatory.
        /// </summary>
        /// <param name="label">Label to put "*" mark to.</param>
        /// <param name="field">Field to check.</param>
        private void MarkIfMandatory(Label label, MxField field)
        {
            // Adds the mandatory marker only when the field says so; the label text is set before
            // this call.
            if (field.Mandatory)
                MarkLabelAsMandatory(label);
        }

        /// <summary>
        /// Mark field labeled with "*" if this field is mandatory.
        /// </summary>
        /// <param name="label">Label to put "*" mark to.</param>
        /// <param name="udffield">Field to check.</param>
        private void MarkIfMandatory(Label label, MyUdf udffield)
        {
            // A UDF whose definition is missing is treated as optional.
            if (udffield.definition != null)
            {
                if (udffield.definition.Mandatory)
                    MarkLabelAsMandatory(label);
            }
        }

        private void MarkLabelAsMandatory(Label label)
        {
            // Appended as raw HTML, which works because Label.Text is not encoded on render;
            // calling it twice adds two asterisks.
            label.Text += "<sup><font color=red size=1>*</font></sup>";
        }

        /// <summary>
        /// Edit basic info tab.
        /// </summary>
        private void BasicInfo_Edit()
        {
            // Company name falls back to an address-book lookup by ParentKey when the stored name
            // is empty.
            labelEditCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ": ";
            if ((CurrentOpportunity.ParentName.Value != ""))
                fieldEditCompany.Text = CurrentOpportunity.ParentName.Value;
            else
                if ((CurrentOpportunity.ParentKey != ""))
                    fieldEditCompany.Text = MaxData.getEntryName(MaxData.getEntryByKey(this.abEntryAccess, CurrentOpportunity.ParentKey));

            labelEditContact.Text = CurrentOpportunity.ContactName.FieldLabel + ": ";
            fieldEditContact.Text = m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED");
            if (CurrentOpportunity.ContactName.Value != "")
                fieldEditContact.Text = CurrentOpportunity.ContactName.Value;
            else
                if (CurrentOpportunity.ContactKey.Value != "")
                {
                    fieldEditContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(this.abEntryAccess, CurrentOpportunity.ContactKey.Value));
                }
            // Paired with SaveEntry, which clears ContactKey when this textbox is empty, so
            // emptying the box is how a contact is removed.
            MaxData.AllowDeleteOnly(fieldEditContact);
            labelEditObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
            fieldEditObjective.Text = CurrentOpportunity.Objective.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));

            MyUdf prodMyudf = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60028 /* Product */);
            labelEditProduct.Text = CurrentOpportunity.Product.FieldLabel + ": ";
            MarkIfMandatory(labelEditProduct, CurrentOpportunity.Product);
            fieldEditProduct.Text = prodMyudf.DisplayValue;
            AssignUDFControls(fieldEditProduct, btnEditProduct, prodMyudf.definition);

            MyUdf categoryMyUdf = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60025 /* Category */);
            labelEditCategory.Text = CurrentOpportunity.Category.FieldLabel + ":  ";
            MarkIfMandatory(labelEditCategory, CurrentOpportunity.Category);
            fieldEditCategory.Text = categoryMyUdf.DisplayValue;
            AssignUDFControls(fieldEditCategory, btnEditCategory, categoryMyUdf.definition);

            labelEditDescription.Text = CurrentOpportunity.Comment.FieldLabel + ": ";
            fieldEditDescription.Text = CurrentOpportunity.Comment.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));

            hidContactKey.Value = CurrentOpportunity.ContactKey.Value;
            // The picker is scoped to the company; a non-empty result is put into hidContactKey
            // and the postback proceeds to btnEditContact_Click, while an empty result cancels it.
            btnEditContact.Attributes.Add("onclick", "if ( (cntKey=openContactPicker('" + Server.UrlEncode(CurrentOpportunity.ParentKey) + "'))!='') {GBI('" + hidContactKey.ClientID + "').value = cntKey;return true;} return false;");

            //
            // If opportunity has a strategy that is currently ongoing, enforce
            // using strategy ratings, disable rating field on the dialog and
            // display current enforced rating instead.
            //
            labelEditStage.Text = m_StrMgr.GetString(-1, "GEN_OPPT_STAGE") + " ";
            // Without a strategy, the stage list is bound from the ProbabilityClosing options and
            // the current rating is selected by matching display text.
            if (CurrentOpportunity.Strategy.Value == "")
            {
                //--------------------------------
                // Read stage drop down values
                //--------------------------------
                OptionList options = optAccess.ReadList(CurrentOpportunity.ProbabilityClosing);
                fieldEditStage.DataSource = options;
                fieldEditStage.DataTextField = "DisplayValue";
                fieldEditStage.DataValueField = "FieldValue";
                fieldEditStage.DataBind();
                //--------------------------------
                // Set value in stage drop down
                //--------------------------------
                ListItem findItem = fieldEditStage.Items.FindByText(CurrentOpportunity.Rating.Value);
                if (findItem != null)
                    fieldEditStage.SelectedIndex = fieldEditStage.Items.IndexOf(findItem);

                fieldEditStageReadOnly.Visible = false;
                fieldEditStage.Visible = true;
            }
            else
            {
                //--------------------------------
                // Enforce strategy stage
                //--------------------------------
                fieldEditStageReadOnly.Visible = true;
                // With a strategy, the stage is fixed: only the encoded current rating is shown
                // and the dropdown is hidden.
                fieldEditStage.Visible = false;
                fieldEditStageReadOnly.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);
            }

            //--------------------------------
            // Confidence rating
            //--------------------------------
            labelEditConfidence.Text = m_StrMgr.GetString(-1, "GEN_OPPT_CONFI_RATING") + " ";
            confidenceRating = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60045);
            // The confidence list is bound from the sorted UDF table items with a blank first
            // entry, and the current value is selected by matching display text.
            fieldEditConfidence.DataSource = MaxData.SortUdfTableItems(confidenceRating.definition);
            fieldEditConfidence.DataTextField = "DisplayValue";
            fieldEditConfidence.DataValueField = "FieldValue";
            fieldEditConfidence.DataBind();
            fieldEditConfidence.Items.Insert(0, new ListItem("", ""));

            if (confidenceRating.definition != null)
            {
                if (confidenceRating.definition.Field != null)
                {
                    ListItem findItem = fieldEditConfidence.Items.FindByText(confidenceRating.DisplayValue);

                    if (findItem != null)
                    {
                        fieldEditConfidence.SelectedIndex = fieldEditConfidence.Items.IndexOf(findItem);
                    }
                }
            }

            KeyFields_Edit();
            // BindField sets the label from StatusName; the next line replaces it with the Status
            // field label.
            BindField(labelStatus, fieldStatus, CurrentOpportunity.StatusName);
            labelStatus.Text = CurrentOpportunity.Status.FieldLabel + ":";

            if (TabDialog.oppAccess.ReadIsOpportunityScheduled(CurrentOpportunity.Key) && CurrentOpportunity.StartDate.DateValue != string.Empty)
            {
                // For a scheduled opportunity with a start date, that date is stored as the
                // strategy schedule date in StrategySession.
                StrategySession.set_StrategyScheduleDate(this.Page, DateTime.Parse(MaxData.ParseMxDateToDateTime(CurrentOpportunity.StartDate)));
            }

            if (Session["___strat__CurrentStrategy"] != null)
            {
                // Modifiability is adjusted before the date and money fields are bound, so their
                // ReadOnly state reflects the strategy step count; a strategy in Session takes
                // precedence over the saved strategy key, which takes precedence over none.
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity,
                    (OpportunityStrategy)Session["___strat__CurrentStrategy"]);
            }
            else
            {
                if (CurrentOpportunity.Strategy.Value != string.Empty)
                {
                    TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity, CurrentOpportunity.Strategy.Value);
                }
                else
                {
                    TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity);
                }
            }

            BindField(labelStartDate, fieldStartDate, CurrentOpportunity.StartDate);

            // Disable calendar button if the field is non-Modifiable:
            if (!fieldStartDate.ReadOnly)
            {
                fieldStartDate.Width = Unit.Pixel(222);
                StartDateCalendarButton.Visible = false;
            }
            else
            {
                fieldStartDate.Width = Unit.Pixel(205);
                StartDateCalendarButton.Visible = true;
            }


            BindField(labelEditCloseDate, fieldEditCloseDate, CurrentOpportunity.DisplayCloseDate );
            // The close date is displayed from DisplayCloseDate but its editability follows
            // CloseDate.Modifiable; read-only gets the wider textbox and no calendar button.
            fieldEditCloseDate.ReadOnly = !CurrentOpportunity.CloseDate.Modifiable;
            if (fieldEditCloseDate.ReadOnly)
            {
                fieldEditCloseDate.CssClass = "toolbar_entry_white_disabled";
                fieldEditCloseDate.Width = Unit.Pixel(222);
                CloseDateCalendarButton.Visible = false;
            }
            else
            {
                fieldEditCloseDate.Width = Unit.Pixel(205);
                fieldEditCloseDate.CssClass = "toolbar_entry";
                CloseDateCalendarButton.Visible = true;
            }

            // Next action list gets a blank first item so "no action" can be chosen.
            BindDropDown(labelNextAction, fieldNextAction, CurrentOpportunity.NextAction, true, false);

            string sCurrencyFriendlyName = "";
            string sCurrencyPrefix = "";
            string sCorporateCurrencyPrefix = "";
            bool bUseMultiCurrencyCustomMade = GetCurrencyInfo(CurrentOpportunity.RevenueCurrencyKey.ToString(),
                ref sCurrencyFriendlyName,
                ref sCurrencyPrefix,
                ref sCorporateCurrencyPrefix);
            
            // The currency label and list are shown only in multi-currency mode and bound only
            // then.
            labelRevenueCurrency.Visible = bUseMultiCurrencyCustomMade;
            fieldRevenueCurrency.Visible = bUseMultiCurrencyCustomMade;

            if (bUseMultiCurrencyCustomMade)
            {
                BindDropDown(labelRevenueCurrency, fieldRevenueCurrency, CurrentOpportunity.RevenueCurrencyKey, false, false);
            }
            // Passing true makes BindField use the "C" currency format when multi-currency is off
            // and plain "F" otherwise.
            BindField(labelEditRevenue, fieldEditRevenue, CurrentOpportunity.ForecastRevenue, true);
            BindField(labelCost, fieldCost, CurrentOpportunity.Cost, true);

            BindDropDown(labelSalesTeam, fieldSalesTeam, ExternalSessionManagement.GetSalesTeamListForOpportunities(this.Page), CurrentOpportunity.Team, false, false);
            // A "*Single user" entry with an empty value is put first; an opportunity without a
            // team selects it.
            fieldSalesTeam.Items.Insert(0, new ListItem("*Single user", string.Empty));
            if (CurrentOpportunity.Team.Value == string.Empty)
                fieldSalesTeam.SelectedIndex = 0;

            ListItem Item = fieldSalesTeam.Items.FindByValue(CurrentOpportunity.Team.Value);
            if (Item == null)
            {
                // A team not in the bound list is inserted at the top from TeamName so the stored
                // team still shows and stays selected.
                fieldSalesTeam.Items.Insert(0, new ListItem(CurrentOpportunity.TeamName.Value, CurrentOpportunity.Team.Value));
                fieldSalesTeam.SelectedIndex = 0;
            }

            // For a new opportunity (empty OpportunityId), the default team is found by comparing
            // each item's SalesTeamKeyToInt result, as text, to the default id; the inner loop
            // then marks every item with that value selected and all others unselected. No match
            // selects index 0.
            if (0 == CurrentOpportunity.OpportunityId.Value.Length)       // apply default for the new opportunity
            {
                // default sales team
                string sTeamDefaultId = ExternalSessionManagement.GetOpportunityDefaultTeamId(this.Page);

                // set combo to the default
                bool bFound = false;
                foreach (ListItem li in fieldSalesTeam.Items)
                {
                    if (0 == optAccess.SalesTeamKeyToInt(li.Value).ToString().CompareTo(sTeamDefaultId))
                    {
                        // match selected items
                        foreach (ListItem liTest in fieldSalesTeam.Items)
                        {
                            if (0 == li.Value.ToString().CompareTo(liTest.Value.ToString()))
                            {
                                liTest.Selected = true;
                            }
                            else
                            {
                                liTest.Selected = false;
                            }
                        }

                        bFound = true;
                        break;
                    }
                }

                // no default opp team, or default team could not be found
                if (!bFound)
                {
                    fieldSalesTeam.SelectedIndex = 0;
                }
            }




            // Owners depend on the selected team, so the owner list is loaded only after the team
            // selection is final.
            LoadTeamMembers();

            // If modifing an existing opportunity, then disable ownership info.
            if (0 != CurrentOpportunity.OpportunityId.Value.Length)
            {
                // Existing opportunities lock team and owner; LoadTeamMembers also copies the team
                // list's Enabled state to the owner list.
                fieldSalesTeam.Enabled = false;
                fieldOwner.Enabled = false;
                fieldSalesTeam.CssClass = "toolbar_entry_white_disabled";
                fieldOwner.CssClass = "toolbar_entry_white_disabled";
            }

            MaxData.RestrictInputForDouble(fieldEditRevenue);       // Only numbers allowed, no ,s
            MaxData.RestrictInputForDouble(fieldCost);
        }

        /// <summary>
        /// Calls GlobalSetup because it also runs from the team dropdown's change handler. Users of
        /// the selected team fill fieldOwner; with no stored leader, the default leader is matched
        /// via SalesTeamLeaderKeyToString, falling back to index 0. Any failure is rethrown as a
        /// plain Exception whose message carries the original text.
        /// </summary>
        private void LoadTeamMembers()
        {
            GlobalSetup();
            // Load team members list
            try
            {
                string sTeamKey = string.Empty;
                // With no selection the empty team key is used to read users.
                if (fieldSalesTeam.SelectedIndex != -1)
                    sTeamKey = fieldSalesTeam.SelectedValue;

                OptionList options = TabDialog.oppAccess.ReadUserList(sTeamKey);
                BindDropDown(labelOwner, fieldOwner, options, CurrentOpportunity.TeamLeader, false, false);

                // set combo to the default team leader.
                if (CurrentOpportunity.TeamLeader.Value == "")       // apply default for the new opportunity
                {
                    string sTeamLeaderDefaultId = ExternalSessionManagement.GetOpportunityDefaultTeamLeaderId(this.Page);

                    bool bFound = false;
                    foreach (ListItem li in fieldOwner.Items)
                    {
                        if (0 == optAccess.SalesTeamLeaderKeyToString(li.Value).CompareTo(sTeamLeaderDefaultId))
                        {
                            li.Selected = true;
                            bFound = true;
                            break;
                        }
                    }

                    // no default opp team leader, or target team leader could not be found
                    if (!bFound)
                    {
                        fieldOwner.SelectedIndex = 0;
                    }
                }

                fieldOwner.Enabled = fieldSalesTeam.Enabled;
            }
            catch (Exception e)
            {
                throw new Exception("LoadTeamMembers exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Assigns UDF controls to a set of input controls.
        /// This is used at the Edit Basic Info panel.
        /// </summary>
        private void AssignUDFControls(TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
        {
            // Like FlattenUDFControl but the button stays visible and nothing is registered with
            // _auc; a null definition leaves the button without an onclick script.
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel(20);
            kudfFieldButton.Height = Unit.Pixel(18);
            kudfFieldButton.Text = "...";

            string js = "";
            if (definition != null)
            {
                if (!(definition.DataType == UdfDefinition.dtTABLE && !definition.SingleSelect))
                {
                    js = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }
                else
                {
                    js = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentOpportunity.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }

                kudfFieldButton.Attributes.Add("onclick", js);
            }
        }

        /// <summary>
        /// Emits a script that points the ifrUDFs iframe at the UDFs page. For EditMode and key "K"
        /// the url is "Tabs/UDFs.aspx?ShowBlank=&lt;flag&gt;&amp;mode=edit&amp;key=K" with the key
        /// URL-encoded.
        /// </summary>
        private void UDFsTab()
        {
            //------------------------------------------------
            // Create UDF tab here, not in HTML:
            // We expected the the page load is triggered by <iframe> which will ensure the
            // UDF tab will load only when it is selected.
            // This result is expected to be cleaner and easier to maintain.
            //------------------------------------------------

            GlobalSetup();

            string html2 = "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";
            string url2 = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";
            string strMode = (TabDialog.Mode == MaxTabbedDialogMode.EditMode) ? ModeEDIT : ModeVIEW;

            url2 = string.Format(url2, MaxData.ShowBlankUdfsFlag(Page), strMode, Server.UrlEncode(CurrentOpportunity.Key));
            html2 = string.Format(html2, url2);

            //----------------------------------------------------------------
            // Must use literal controls, or we end up having <iframe> inside the <div>.
            //----------------------------------------------------------------
            Controls.Add(new LiteralControl(html2));
        }

        /// <summary>
        /// Reads the visitor's parent key from Session; if that entry is missing, ToString on null
        /// throws NullReferenceException.
        /// </summary>
        private string GetVisitorParentKey()
        {
            return Session["visitorParentKey"].ToString();
        }

        /// <summary>
        /// Two text columns in the order Name, Key, matching the two-element rows from
        /// CreateDataRowFromAbEntry.
        /// </summary>
        private DataTable CreateNameKeyDataTable(string sTableName)
        {
            DataTable table = new DataTable(sTableName);
            DataColumn[] columns = new DataColumn[2] {
                new DataColumn("Name"),
                new DataColumn("Key") };
            table.Columns.AddRange(columns);
            return table;
        }

        /// <summary>
        /// The comment box is read-only in view mode, or when the list is empty or nothing is
        /// selected; its CSS depends only on the mode.
        /// </summary>
        private void ApplyCssStyleToCommentTextbox(TextBox aTextbox, ListBox aListBox)
        {
            bool bIsViewMode = (TabDialog.Mode == MaxTabbedDialogMode.ViewMode);
            bool bReadOnly = bIsViewMode || (aListBox.Items.Count == 0) || (aListBox.SelectedIndex == -1);
            aTextbox.ReadOnly = bReadOnly;
            aTextbox.CssClass = bIsViewMode ? "toolbar_entry_white_disabled" : "toolbar_entry_white";
        }

        /// <summary>
        /// Fills both lists from the database. In view mode the competitor comment table in Session
        /// is discarded and refilled from saved comments, while in edit mode it is kept so comments
        /// typed before saving survive rebuilds.
        /// </summary>
        private void CompetitorsPartnersTab()
        {
            this.GlobalSetup();
            bool bIsViewMode = this.TabDialog.Mode == MaxTabbedDialogMode.ViewMode;
            // The picker's return value is written into competitorKey before the postback, where
            // btnAssignCompetitor_Click reads it.
            btnAssignCompetitor.Attributes.Add("onclick", "GBI('" + competitorKey.ClientID + "').value=openCompetitorPicker();return true;");
            
            DataTable table = CreateNameKeyDataTable("Competitors");
            Hashtable allRelatedEntryComments = new Hashtable();
            Valraria.Data.AbEntryList selectedCompetitorAbEntryList = TabDialog.oppAccess.ReadCompetitorList(CurrentOpportunity.Key, ref allRelatedEntryComments);
            if (bIsViewMode)
            {
                Session[this.CompetitorCommentsHashtableSessionId] = null;
            }

            foreach (AbEntry entry in selectedCompetitorAbEntryList)
            {
                table.Rows.Add( CreateDataRowFromAbEntry(entry, false) );

                if (bIsViewMode)
                {
                    // Comments are keyed by the entry key normalized with ToAbEntryKey, the same
                    // normalization StoreComment and GetComment apply.
                    this.StoreComment(this.CompetitorCommentsHashtableSessionId, entry.Key, allRelatedEntryComments[Valraria.Data.AbEntry.ToAbEntryKey(entry.Key)] as string);
                }
            }

            listCompetitors.DataSource = table.DefaultView;
            listCompetitors.DataValueField = "Key";
            listCompetitors.DataTextField = "Name";
            listCompetitors.DataBind();

            btnUnassignCompetitor.Enabled = false;      // NOTE: Explicitly disabling the button has NO immedate effect.
            if (selectedCompetitorAbEntryList.Count > 0)
            {
                btnUnassignCompetitor.Enabled = true;       // NOTE: Explicitly enabling the button has NO immedate effect.
            }

            this.ApplyCssStyleToCommentTextbox( this.txtCommentsCompetitor, this.listCompetitors );

            btnAssignPartner.Attributes.Add("onclick", "GBI('" + partnerKey.ClientID + "').value=openPartnerPicker();return true;");

            table = CreateNameKeyDataTable("Partners");
            allRelatedEntryComments = new Hashtable();
            Valraria.Data.AbEntryList selectedPartnerAbEntryList = TabDialog.oppAccess.ReadPartnerList(CurrentOpportunity.Key, ref allRelatedEntryComments);
            string sVisitorParentKey = GetVisitorParentKey();
            foreach (AbEntry entry in selectedPartnerAbEntryList)
            {
                // The visitor and the visitor's parent are left out of the partner list;
                // Session["visitorKey"] must be present or ToString throws.
                if (entry.Key.CompareTo(Session["visitorKey"].ToString()) != 0 && 0 != entry.Key.CompareTo(sVisitorParentKey))
                {
                    table.Rows.Add(CreateDataRowFromAbEntry(entry, false));

                    if (bIsViewMode)
                    {
                        this.StoreComment(this.PartnerCommentsHashtableSessionId, entry.Key, allRelatedEntryComments[Valraria.Data.AbEntry.ToAbEntryKey(entry.Key)] as string);
                    }
                }
            }

            listPartners.DataSource = table.DefaultView;
            listPartners.DataValueField = "Key";
            listPartners.DataTextField = "Name";
            listPartners.DataBind();

            btnUnassignPartner.Enabled = false;
        }

        /// <summary>
        /// Fills the Status tab. Closed statuses (won, lost, abandoned, suspended, or native 2) set
        /// hidAlreadyClosed to "true" and show actual revenue; other statuses show forecast
        /// revenue. With multi-currency, 1234.5 shows as "1234.50"; otherwise it uses the culture
        /// "C" format.
        /// </summary>
        private void StatusTab()
        {
            GlobalSetup();

            labelCreatedDate.Text = CurrentOpportunity.CreationDate.FieldLabel + ":";
            labelCloseDate.Text = CurrentOpportunity.CloseDate.FieldLabel + ":";
            fieldCreatedDate.Text = MaxData.ParseMxDateToLongDate( CurrentOpportunity.CreationDate );
            fieldCloseDate.Text = MaxData.ParseMxDateToLongDate( CurrentOpportunity.DisplayCloseDate );
            hidCloseDate.Value = MaxData.ParseMxDateToLongDate( CurrentOpportunity.DisplayCloseDate );

            if (CurrentOpportunity.Status.Value == OppStatus.Real.WON ||
                CurrentOpportunity.Status.Value == OppStatus.Real.LOST ||
                CurrentOpportunity.Status.Value == OppStatus.Real.ABANDONED ||
                CurrentOpportunity.Status.Value == OppStatus.Real.SUSPENDED ||
                OppStatus.RealToNative(CurrentOpportunity.Status.Value) == 2)    // Completed
            {
                hidAlreadyClosed.Value = "true";

                // NOTE: We must display the alter-corporate too if status <> future forecast
                if (m_bIsMultiCurrencyActive)
                {
                    fieldRevenue.Text = CurrentOpportunity.ActualRevenue.Value.ToString("0.00");
                }
                else
                {
                    fieldRevenue.Text = CurrentOpportunity.ActualRevenue.Value.ToString("C");
                }
            }
            else
            {
                hidAlreadyClosed.Value = "false";

                // NOTE: We must display the alter-corporate too if status <> future forecast
                if (m_bIsMultiCurrencyActive)
                {
                    fieldRevenue.Text = CurrentOpportunity.ForecastRevenue.Value.ToString("0.00");
                }
                else
                {
                    fieldRevenue.Text = CurrentOpportunity.ForecastRevenue.Value.ToString("C");
                }

            }

            MaxData.RestrictInputForDouble(fieldRevenue);

            labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";
            labelCompletionDate.Text = m_StrMgr.GetString(-1, "FLD_DLG_DATE") + ": ";
            labelComment.Text = CurrentOpportunity.CompletionComment.FieldLabel;

            // The completion date shows CloseDate, while the read-only close date above uses
            // DisplayCloseDate.
            fieldCompletionDate.Text = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CloseDate);
            fieldComment.Text = CurrentOpportunity.CompletionComment.Value;
            // The loaded comment is kept in a hidden field for the client script to compare or
            // restore.
            hidPreviousComment.Value = fieldComment.Text;

            Hashtable allRelatedEntryComments = new Hashtable();
            Valraria.Data.AbEntryList competitorAbEntryList = TabDialog.oppAccess.ReadCompetitorList(CurrentOpportunity.Key, ref allRelatedEntryComments);
            DataTable table = new DataTable("Competitors");
            DataColumn[] columns = new DataColumn[2] {
                new DataColumn("Name"),
                new DataColumn("Key") };
            table.Columns.AddRange(columns);

            foreach (AbEntry entry in competitorAbEntryList)
            {
                // Names only here (ShowJustName true), unlike the list on the competitors tab; a
                // blank first item allows no competitor.
                table.Rows.Add(CreateDataRowFromAbEntry(entry, true));
            }

            dropdownCompetitors.DataSource = table.DefaultView;
            dropdownCompetitors.DataValueField = "Key";
            dropdownCompetitors.DataTextField = "Name";
            dropdownCompetitors.DataBind();
            dropdownCompetitors.Items.Insert(0, new ListItem("", ""));

            // The client works with native status numbers; SaveEntry maps them back with
            // NativeToReal.
            hidStatus.Value = OppStatus.RealToNative(CurrentOpportunity.Status.Value).ToString();

            // Populate LostTo control with relevant info
            if (hidStatus.Value == "4")       // if opportunity loss status
            {
                // For a lost opportunity the saved LostTo key is looked up in the address book,
                // URL-encoded like the dropdown values, and selected if present.
                dropdownCompetitors.Enabled = true;
                string strCompKey = CurrentOpportunity.LostTo.Value;
                if (strCompKey !="")
                {
                    AbEntryList entries=abEntryAccess.ReadList(Search.KEY(strCompKey));
                    if ((entries!=null)&&(entries.Count>0))
                    {
                        string strKeyToFind=Server.UrlEncode(entries.Item(0).Key);
                        if (dropdownCompetitors.Items.FindByValue(strKeyToFind)!=null)
                        {
                            dropdownCompetitors.SelectedIndex=-1;
                            dropdownCompetitors.Items.FindByValue(strKeyToFind).Selected=true;
                        }
                    }
                }
            }

            //
            // Read reason drop-down values
            //
            fieldReason.Items.Clear();
            // Reasons are bound for the current status; the client may replace them, which is why
            // SaveEntry reads the reason from Request.Form.
            MaxData.BindOptionList(fieldReason, TabDialog.oppAccess.GetReasonListForStatus(CurrentOpportunity.Status.Value));
            // Use reason value for "_fillReasonDropdown()" function in Javascript.
            if (CurrentOpportunity.Reason.Value != 0)
            {
                ListItem findReasonNativeKeyItem = fieldReason.Items.FindByValue(CurrentOpportunity.Reason.Value.ToString());

                // Exposes the stored reason as currentReasonValue so client script can reselect it
                // after rebuilding the list.
                Page.ClientScript.RegisterClientScriptBlock(
                    Page.GetType(), 
                    "curReasonValue", 
                    String.Format("var currentReasonValue = \"{0}\";", CurrentOpportunity.Reason.Value),
                    true);

                if (findReasonNativeKeyItem != null)
                {
                    fieldReason.SelectedIndex = -1;
                    findReasonNativeKeyItem.Selected = true;
                }
            }

            // Adds the reason arrays and the mode-specific startup script after the status
            // controls are filled.
            EnableStatusControls();
        }

        #endregion

        #region Binding data to the UI

        private void BindField(Label label, TextBox textbox, MxField field)
        {
            BindField( label, textbox, field, false );
        }

        /// <summary>
        /// Picks the formatting by the field's type name. An MxString that parses as a User key
        /// shows the user's display name; MxKey throws for other text, and the empty catch keeps
        /// the raw value. An MxDateTime parsed with invariant culture shows as a current-culture
        /// short date, or empty if unparseable.
        /// </summary>
        private void BindField(Label label, TextBox textbox, MxField field, bool bCurrency)
        {
            if (label != null)
            {
                if (field != null) label.Text = field.FieldLabel;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
            if (textbox != null)
                textbox.CssClass = "toolbar_entry";
            if (field != null)
            {
                if (field.Mandatory)
                {
                    if (textbox != null)
                        textbox.CssClass = "toolbar_entry_required";
                }
                if (textbox != null)
                {
                    if (field.GetType().Name.IndexOf("MxString") > -1)
                    {
                        textbox.Text = ((MxString)field).Value;
                        textbox.MaxLength = ((MxString)field).MaximumCharacters;
                        try
                        {
                            MxKey key1 = new MxKey(textbox.Text);
                            if (key1.IsForObject("User"))
                                textbox.Text = MaxData.GetUserDisplayNameByKey(this.Page, this.userAccess, textbox.Text);
                        }
                        catch { }
                    }
                    else
                        if (field.GetType().Name.IndexOf("MxDouble") > -1)
                        {
                            // Currency format applies only when asked for and multi-currency is
                            // off; otherwise "F" gives a plain two-decimal number.
                            if( bCurrency && !m_bIsMultiCurrencyActive )
                            {
                                textbox.Text = ((MxDouble)field).Value.ToString( "C" );
                            }
                            else
                            {
                                textbox.Text = ((MxDouble)field).Value.ToString( "F" );
                            }
                        }
                        else
                            if (field.GetType().Name.IndexOf("MxInteger") > -1)
                            {
                                textbox.Text = ((MxInteger)field).Value.ToString();
                            }
                            else
                                if (field.GetType().Name.IndexOf("MxDateTime") > -1)
                                {
                                    string datetime = ((MxDateTime)field).ToString();
                                    string str = "";
                                    try
                                    {
                                        DateTime dtdatetime = DateTime.Parse(datetime, System.Globalization.DateTimeFormatInfo.InvariantInfo );
                                        str = dtdatetime.ToShortDateString();
                                    }
                                    catch (Exception)
                                    {
                                        str = "";
                                    }
                                    textbox.Text = str;

                                }

                    // A field that is not modifiable becomes read-only and its disabled style
                    // overrides the required style.
                    textbox.ReadOnly = !field.Modifiable;
                    if (textbox.ReadOnly)
                        textbox.CssClass = "toolbar_entry_white_disabled";
                }
            }
        }

        /// <summary>
        /// Binds a UDF wrapper; without a definition the textbox stays empty, editable, and with
        /// the plain style.
        /// </summary>
        private void BindField(Label label, TextBox textbox, MyUdf udf)
        {
            if (label != null)
            {
                label.Text = udf.Name;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
            textbox.CssClass = "toolbar_entry";
            textbox.Text = "";

            if (udf.definition != null)
            {
                if (udf.definition.Mandatory)
                {
                    textbox.CssClass = "toolbar_entry_required";
                }

                // Read current (session) UDF value
                textbox.Text = udf.DisplayValue;
                textbox.MaxLength = udf.definition.MaximumCharacters;
                textbox.ReadOnly = !udf.definition.Modifiable;
            }

        }

        /// <summary>
        /// Reads the field's option list through optAccess and delegates to the full overload.
        /// </summary>
        private void BindDropDown(Label label, DropDownList ddl, MxField field, bool doAddEmptyItem, Boolean doInsertCurrentUserIfNotFound)
        {
            BindDropDown(label, ddl, optAccess.ReadList(field), field, doAddEmptyItem, doInsertCurrentUserIfNotFound);
        }

        /// <summary>
        /// Only MxString fields are bound; other types just get their label, style and Enabled
        /// state. A found non-empty value is selected; an empty value that matches an item selects
        /// index 0; a missing value is inserted as a user display name only when requested. The
        /// blank item, if asked for, is inserted last so it sits at the top.
        /// </summary>
        private void BindDropDown( Label label, DropDownList ddl, OptionList anOptionList, MxField field, 
            bool doAddEmptyItem, bool doInsertCurrentUserIfNotFound)
        {
            if (label != null)
            {
                if (field != null) label.Text = field.FieldLabel;

                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            if (ddl != null) ddl.CssClass = "toolbar_entry";

            if (field != null)
            {
                if (field.Mandatory)
                {
                    if (ddl != null) ddl.CssClass = "toolbar_entry_required";
                }
                if (field.GetType().Name.IndexOf("MxString") > -1)
                {
                    if (ddl != null && anOptionList != null)
                    {
                        ddl.Items.Clear();
                        ddl.DataSource = anOptionList;
                        ddl.DataTextField = "DisplayValue";
                        ddl.DataValueField = "FieldValue";
                        ddl.DataBind();

                        // If the value was not found inside the dropdown list,
                        // it will be displayed if doInsertCurrentUserIfNotFound.

                        ListItem items = ddl.Items.FindByValue(((MxString)field).Value);
                        if (items != null)
                        {
                            if (0 < ((MxString)field).Value.Length)
                            {
                                ddl.Items.FindByValue(((MxString)field).Value).Selected = true;
                            }
                            else
                            {
                                if (0 < ddl.Items.Count)
                                {
                                    ddl.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            if (doInsertCurrentUserIfNotFound)
                            {
                                ddl.Items.Insert(0, new ListItem(MaxData.GetUserDisplayNameByKey(this.Page, this.userAccess, ((MxString)field).Value), ((MxString)field).Value));
                            }
                        }

                        if (doAddEmptyItem)
                            ddl.Items.Insert(0, new ListItem("", ""));
                    }
                }
                if (ddl != null) ddl.Enabled = field.Modifiable;
            }

        }

        /// <summary>
        /// Returns {display name, URL-encoded key}. With name "Name", city "City" and state "State"
        /// the text is "Name, City, State"; the name is trimmed to 80 characters before the city
        /// and the combined text to 100 before the state.
        /// </summary>
        private object[] CreateDataRowFromAbEntry( AbEntry entry, bool ShowJustName)
        {

            string sEntryName = entry.FullName.Value;
            if (!ShowJustName)
            {
                if ((entry.CurrentAddress.City.Value != ""))
                {
                    sEntryName=MaxData.TrimLongString(sEntryName,80);
                    sEntryName = sEntryName + ", " + entry.CurrentAddress.City.Value;
                }
                if ((entry.CurrentAddress.StateProvince.Value != ""))
                {
                    sEntryName=MaxData.TrimLongString(sEntryName,100);
                    sEntryName = sEntryName + ", " + entry.CurrentAddress.StateProvince.Value;
                }
            }
            object[] values = new object[2] { sEntryName, Server.UrlEncode(entry.Key) };
            return values;
        }

        /// <summary>
        /// To refresh the list of reasons, put it into the .aspx page
        /// </summary>
        private void PrepareReasonsLists()
        {
            //--------------------------------
            // Prepare reason lists
            //--------------------------------

            String sContent = "<script>";

            // For each real status from 3 through 6, declares a JavaScript array named reasonList_
            // plus the native number, holding [display, value] pairs. The loop body's comment
            // refers to avoiding Response.Write, so the block is added as a control instead.
            for (int nStatus = 3; nStatus < 7; nStatus++)
            {
                // Avoid validation error.
                String sList = "";


                OptionList Options = TabDialog.oppAccess.GetReasonListForStatus(nStatus);
                string sReasonListArrayName = "reasonList_" + OppStatus.RealToNative(nStatus);
                sContent = sContent + "var " + sReasonListArrayName + " = new Array();";

                int i = 0;
                foreach (Option Opt in Options)
                {
                    sList += string.Format(sReasonListArrayName + "[{0}] = [\"{1}\",\"{2}\"];", i, Opt.DisplayValue, Opt.FieldValue);
                    i++;
                }

                // Do not use Response.Write, or else it will duplicate showing.
                sContent += sList;
            }

            sContent += "</script>";

            Controls.Add(new LiteralControl(sContent));

        }

        /// <summary>
        /// Each call appends its own literal script blocks, so the reason arrays and startup script
        /// are added once per call in a request.
        /// </summary>
        private void EnableStatusControls()
        {
            GlobalSetup();

            // Since the reasons for "lost" and "return" will be different,
            // We need to pass a data structure containing all language locale texts and possible values in the hidden field
            // so it could be programmable in the display.
            PrepareReasonsLists();

            //------------------------------------------------
            // Add Startup Java Script here:
            //------------------------------------------------
            string sJS = "<script language=javascript>";
            if (TabDialog.Mode == MaxTabbedDialogMode.EditMode)
            {
                sJS += "edit_mode();disable_new_and_update();</script>";
            }
            else
            {
                // View mode also disables the completion fields on the server so they cannot post
                // new values.
                fieldCompletionDate.Enabled = false;
                fieldReason.Enabled = false;
                fieldComment.Enabled = false;

                sJS += "disable_for_view_mode();</script>";
            }

            //----------------------------------------------------------------
            // Must use literal controls, or we end up having <iframe> inside the <div>
            //----------------------------------------------------------------
            this.Controls.Add(new LiteralControl(sJS));
        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent runs before base.OnInit so m_StrMgr and the change handlers are in
        /// place before Load and postback events.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// m_StrMgr comes from Session["StringResourceManager"]; without it every GetString call
        /// throws. The change handlers are attached here on every request so postback events are
        /// raised.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
            this.ddEditKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddEditKeyFields_SelectedIndexChanged);
            this.fieldSalesTeam.SelectedIndexChanged += new System.EventHandler(this.fieldSalesTeam_SelectedIndexChanged);
            this.listCompetitors.SelectedIndexChanged += new System.EventHandler(this.listCompetitors_SelectedIndexChanged);
            this.listPartners.SelectedIndexChanged += new System.EventHandler(this.listPartners_SelectedIndexChanged);
        }

        #endregion

        #region Event: Internal Controls Event Handling
        /// <summary>
        /// Button press action should be able to used to change the panel content as well.
        /// </summary>
        protected void btnAssignCompetitor_Click(object sender, EventArgs e)
        {
            // In edit mode a picked competitor is linked in the database at once and the list is
            // rebuilt; otherwise it is only added to the list box and becomes the competitor whose
            // comment is stored next, leaving the database change to DoSaveCompetitorsPartners.
            GlobalSetup();
            string temp = "";
            if (TabDialog.Mode == MaxTabbedDialogMode.EditMode)
            {
                if (this.competitorKey.Value != "" && this.competitorKey.Value != "undefined")
                {
                    // Add this to the database table to store is as it will be needed
                    TabDialog.oppAccess.AddCompetitorLink(CurrentOpportunity, this.competitorKey.Value, false, temp);
                }
                OnContentUpdate();
                CompetitorsPartnersTab();
            }
            else
            {
                if (this.competitorKey.Value != "" && this.competitorKey.Value != "undefined")
                {
                    AbEntry entry = MaxData.getEntryByKey(this.abEntryAccess, this.competitorKey.Value);
                    object[] objarray = CreateDataRowFromAbEntry(entry, false);
                    string sName = objarray[0] as string;
                    string sKey = objarray[1] as string;

                    ListItem item = new ListItem(sName, sKey);
                    listCompetitors.Items.Add(item);
                    
                    PreviouslySelectedCompetitorKey = sKey;
                }

                OnContentUpdate();
            }
        }

        protected void btnUnassignCompetitor_Click(object sender, EventArgs e)
        {
            // Clears the remembered competitor and the comment box first, so the removed entry's
            // text is not stored under another key.
            PreviouslySelectedCompetitorKey = null;
            txtCommentsCompetitor.Text = string.Empty;

            if (listCompetitors.Items.Count == 0)
            {
                this.ApplyCssStyleToCommentTextbox( this.txtCommentsCompetitor, this.listCompetitors );
                this.btnUnassignCompetitor.Enabled = false;
                return;
            }

            // No selection: alert and keep the comment box locked.
            if (listCompetitors.SelectedIndex == -1)
            {
                SessionVars.Alert(this.Page, "Please select a Competitor to unassign.");
                this.ApplyCssStyleToCommentTextbox(this.txtCommentsCompetitor, this.listCompetitors);
                return;
            }

            GlobalSetup();
            if (TabDialog.Mode == MaxTabbedDialogMode.EditMode)
            {
                // In edit mode the competitor is removed from the lost-to dropdown and the list
                // only; the database link goes when DoSaveCompetitorsPartners finds it missing
                // from the list. Otherwise the link is deleted immediately with the decoded key.
                ListItem item = dropdownCompetitors.Items.FindByValue(listCompetitors.SelectedItem.Value);
                if (item != null)
                {
                    dropdownCompetitors.Items.Remove(item);
                }

                listCompetitors.Items.Remove(listCompetitors.SelectedItem);

                OnContentUpdate();
                this.ApplyCssStyleToCommentTextbox( this.txtCommentsCompetitor, this.listCompetitors );
            }
            else
            {
                TabDialog.oppAccess.DeleteCompetitorLink(CurrentOpportunity, Server.UrlDecode(listCompetitors.SelectedValue));

                CompetitorsPartnersTab();
                OnContentUpdate();
            }
        }

        /// <summary>
        /// Mirrors the competitor assign logic for partners, without comment tracking.
        /// </summary>
        protected void btnAssignPartner_Click(object sender, EventArgs e)
        {
            GlobalSetup();
            string temp = "";
            if (TabDialog.Mode == MaxTabbedDialogMode.EditMode)
            {
                if (this.partnerKey.Value != "" && this.partnerKey.Value != "undefined")
                {
                    // Add this to the database table to store is as it will be needed
                    TabDialog.oppAccess.AddPartnerLink(CurrentOpportunity, this.partnerKey.Value, false, temp);
                }
                OnContentUpdate();
                CompetitorsPartnersTab();
            }
            else
            {
                if (this.partnerKey.Value != "" && this.partnerKey.Value != "undefined")
                {
                    AbEntry entry = MaxData.getEntryByKey(this.abEntryAccess, this.partnerKey.Value);
                    object[] objarray = CreateDataRowFromAbEntry(entry, false);
                    string sName = objarray[0] as string;
                    string sKey = objarray[1] as string;

                    ListItem item = new ListItem(sName, sKey);
                    listPartners.Items.Add(item);
                }
                OnContentUpdate();
            }
        }

        protected void btnUnassignPartner_Click(object sender, EventArgs e)
        {
            
            // Same guards as the competitor version: an empty list disables the button, no
            // selection alerts.
            if (listPartners.Items.Count == 0)
            {
                this.btnUnassignPartner.Enabled = false;
                return;
            }

            if (listPartners.SelectedIndex == -1)
            {
                SessionVars.Alert(this.Page, "Please select a Partner to unassign.");
                return;
            }
            
            GlobalSetup();
            // In edit mode the partner leaves the list only; otherwise the database link is
            // deleted and the list rebuilt.
            if (TabDialog.Mode == MaxTabbedDialogMode.EditMode)
            {
                listPartners.Items.Remove(listPartners.SelectedItem);

                OnContentUpdate();
            }
            else
            {
                TabDialog.oppAccess.DeletePartnerLink(CurrentOpportunity, Server.UrlDecode(listPartners.SelectedValue));
                OnContentUpdate();
                CompetitorsPartnersTab();
            }
        }

        /// <summary>
        /// When the posted status maps to WON, the Status tab revenue is copied into the edit
        /// revenue box so both tabs show the same amount.
        /// </summary>
        protected void SwitchToBasicInfo(object sender, EventArgs e)
        {
            SetPanelVisible(Panels.BasicInfo);

            //Non dynamic content fix :- backup original value

            if (hidStatus.Value != "")
            {
                int real = OppStatus.NativeToReal(System.Convert.ToInt32(hidStatus.Value));
                if (real == OppStatus.Real.WON)
                {

                    fieldEditRevenue.Text = fieldRevenue.Text;
                }
            }


            this.OnContentUpdate();
        }

        /// <summary>
        /// The UDFs iframe script is emitted again because the tab content is loaded only when
        /// shown.
        /// </summary>
        protected void SwitchToUDFs(object sender, EventArgs e)
        {
            SetPanelVisible(Panels.UDFs);
            this.OnContentUpdate();
            UDFsTab();

        }

        protected void SwitchToCompetitorsPartners(object sender, EventArgs e)
        {
            SetPanelVisible(Panels.CompetitorsPartners);
            // Partner buttons are disabled whenever the tab is opened.
            btnAssignPartner.Enabled = false;
            btnUnassignPartner.Enabled = false;
            this.OnContentUpdate();
        }
        protected void SwitchToStatus(object sender, EventArgs e)
        {
            // After the scripts, revenue is copied from the edit box into the Status box when
            // Status.Value is anything but 3, and also when the posted status maps to WON.
            SetPanelVisible(Panels.Status);
            this.OnContentUpdate();
            EnableStatusControls();
            //
            //Non dynamic content fix :- backup original value
            if (CurrentOpportunity.Status.Value != 3)
            {
                
                    fieldRevenue.Text = fieldEditRevenue.Text;
                
            }
            if (hidStatus.Value != "")
            {
                int real = OppStatus.NativeToReal(System.Convert.ToInt32(hidStatus.Value));
                if (real == OppStatus.Real.WON)
                {

                    fieldRevenue.Text = fieldEditRevenue.Text;
                }
            }


        }

        protected void SwitchToSales(object sender, EventArgs e)
        {
            SetPanelVisible(Panels.Sales);
            SalesTab();
        }

        /// <summary>
        /// Disables the chosen option client-side, then loads the matching content.
        /// </summary>
        protected void rbSelector_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DisableSameSelection(rbSelector.SelectedIndex);

            SalesTab();
        }

        /// <summary>
        /// A selection equal to StrategyIndex loads strategies, anything else activities; with the
        /// single item and index 0 stored, selecting item 0 shows strategies.
        /// </summary>
        private void SalesTab()
        {
            if (rbSelector.SelectedIndex == StrategyIndex)
            {
                ShowStrategies();
            }
            else
            {
                ShowActivities();
            }
        }

        /// <summary>
        /// Points the ifrActivs iframe at the activities page and makes it visible; the doubled
        /// braces survive string.Format as single braces in the script.
        /// </summary>
        private void ShowActivities()
        {
            GlobalSetup();

            // Load the content only when the tab is shown.
            string html = Valraria.External.SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) {{ifr.src = \"{0}\"; ifr.style.display=\"\";}}");
            string url = "Tabs/Activities.aspx?mode={0}&key={1}";
            string strMode = (TabDialog.Mode == MaxTabbedDialogMode.EditMode) ? ModeEDIT : ModeVIEW;
            url = string.Format(url, strMode, Server.UrlEncode(CurrentOpportunity.Key));
            html = string.Format(html, url);
            this.Controls.Add(new LiteralControl(html));
        }

        private void ShowStrategies()
        {
            GlobalSetup();

            // Load the content only when the tab is shown.
            string html = Valraria.External.SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) {{ifr.src = \"{0}\"; ifr.style.display=\"\";}}");
            string url = "Tabs/Strategies.aspx?mode={0}&key={1}&currentstrategykey={2}&isscheduled={3}";
            string strMode = (TabDialog.Mode == MaxTabbedDialogMode.EditMode) ? ModeEDIT : ModeVIEW;
            url = string.Format(url, strMode, Server.UrlEncode(CurrentOpportunity.Key), Server.UrlEncode(CurrentStrategyKey.Value), Server.UrlEncode(IsScheduled.Value));
            // CurrentOpportunity is placed in Session under "___strat__CurrentOpportunity" before
            // the strategies iframe loads.
            Session["___strat__CurrentOpportunity"] = CurrentOpportunity;
            html = string.Format(html, url);
            this.Controls.Add(new LiteralControl(html));
        }

        /// <summary>
        /// Hides every panel and resets every sub-tab style first, so exactly one panel and button
        /// end up selected.
        /// </summary>
        private void SetPanelVisible(Panels whichPanel)
        {
            panelBasicInfo.Visible = false;
            panelViewUDFs.Visible = false;
            panelSales.Visible = false;
            panelCompPartns.Visible = false;
            panelStatus.Visible = false;

            btnSubTabBI.CssClass = "subTab";
            btnSubTabUDFs.CssClass = "subTab";
            btnSales.CssClass = "subTab";
            btnCompPartns.CssClass = "subTab";
            btnStatus.CssClass = "subTab";

            switch (whichPanel)
            {
                case Panels.BasicInfo:
                    panelBasicInfo.Visible = true;
                    btnSubTabBI.CssClass = "subTabSelected";
                    break;

                case Panels.UDFs:
                    panelViewUDFs.Visible = true;
                    btnSubTabUDFs.CssClass = "subTabSelected";
                    break;

                case Panels.Sales:
                    panelSales.Visible = true;
                    btnSales.CssClass = "subTabSelected";
                    break;

                case Panels.CompetitorsPartners:
                    panelCompPartns.Visible = true;
                    btnCompPartns.CssClass = "subTabSelected";
                    break;

                case Panels.Status:
                    panelStatus.Visible = true;
                    btnStatus.CssClass = "subTabSelected";
                    break;
            }
        }

        #endregion Event: Internal Controls Event Handling
        #region Triggering event: Action Footer: Update button

        /// <summary>
        /// For Update, a successful save resets GlobalSetupIsDone and marks the dialog dirty, then
        /// falls through to base.DoAction. A failed save forces EditMode, rebuilds the tabs and
        /// returns false without calling the base, so the user keeps the typed values. Other
        /// actions clear the strategy session data first.
        /// </summary>
        public override bool DoAction(ActionsFooter.MaxActionEnum Action)
        {
            switch (Action)
            {
                case ActionsFooter.MaxActionEnum.ActionUpdate:

                    GlobalSetup();
                    if (SaveEntry())
                    {
                        // Force reload of all the info since the save might
                        // result in a save of a existing entry for Insert
                        GlobalSetupIsDone = false;
                        TabDialog.Dirty = true;
                    }
                    else
                    {
                        // refill up with the original values .. cause it didn't save
                        TabDialog.Mode = MaxTabbedDialogMode.EditMode;
                        EnableStatusControls();
                        panelViewBasicInfo.Visible = false;
                        panelEditBasicInfo.Visible = true;
                        UDFsTab();
                        CompetitorsPartnersTab();
                        SalesTab();
                        StatusTab();
                        return false;
                    }

                    break;
                default:
                    break;
            }

            // Session Strategy Variables are cleared for any action other than Update
            if (Action != ActionsFooter.MaxActionEnum.ActionUpdate)
            {
                Session.Remove("___strat__CurrentStrategy");
                Session.Remove("___strat__ScheduledStrategyDate");
                StrategySession.clear_StrategyScheduleDate(this.Page);
            }

            return base.DoAction(Action);
        }

        /// <summary>
        /// Validate and save the given data
        /// </summary>
        /// <returns></returns>
        private bool SaveEntry()
        {
            // Validates and copies form values into CurrentOpportunity in a fixed order and
            // returns false, after an alert, at the first failure; fields assigned before a
            // failure stay changed on the object. The UDF lists are reread so DoSaveUDF works on
            // the current session values.
            GlobalSetup();
            udfDefList = dbRead.GetUdfDefList(CurrentOpportunity.Key, true, false);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, false);
            // Length is checked before emptiness; with a limit of 50, 51 characters fail with "Too
            // many characters in field ... Maximium=50.".
            if (fieldEditObjective.Text.Length > CurrentOpportunity.Objective.MaximumCharacters)
            {
                return CantSave(String.Format("Too many characters in field {0}. Maximium={1}.",
                    CurrentOpportunity.Objective.FieldLabel,
                    CurrentOpportunity.Objective.MaximumCharacters));
            }
            if ((fieldEditObjective.Text == "") && CurrentOpportunity.Objective.Mandatory)
            {
                return CantSave(String.Format("Field {0} cannot be empty.", CurrentOpportunity.Objective.FieldLabel));
            }
            CurrentOpportunity.Objective.Value = fieldEditObjective.Text;

            if (fieldEditDescription.Text.Length > CurrentOpportunity.Comment.MaximumCharacters)
            {
                return CantSave(String.Format("Too many characters in field {0}. Maximium={1}.",
                    CurrentOpportunity.Comment.FieldLabel,
                    CurrentOpportunity.Comment.MaximumCharacters));
            }
            if ((fieldEditDescription.Text == "") && CurrentOpportunity.Comment.Mandatory)
            {
                return CantSave(String.Format("Field {0} cannot be empty.", CurrentOpportunity.Comment.FieldLabel));
            }
            CurrentOpportunity.Comment.Value = fieldEditDescription.Text;

            // A picked contact key is applied first; an emptied contact textbox then clears it, so
            // clearing wins.
            if (hidContactKey.Value != String.Empty)
                CurrentOpportunity.ContactKey.Value = hidContactKey.Value;
            if (fieldEditContact.Text == String.Empty)
                CurrentOpportunity.ContactKey.Value = String.Empty;

            //
            // ProbabilityClosing
            //
            if (fieldEditStage.Enabled)
            {
                // Stage is saved only when the dropdown is enabled and the field modifiable; an
                // empty selection stores 0.
                if (CurrentOpportunity.ProbabilityClosing.Modifiable)
                {
                    if (0 < fieldEditStage.SelectedValue.Length)
                    {
                        CurrentOpportunity.ProbabilityClosing.Value = Convert.ToInt32(fieldEditStage.SelectedValue);
                    }
                    else
                    {
                        CurrentOpportunity.ProbabilityClosing.Value = 0;
                    }
                }
            }


            if (Session["___strat__CurrentStrategy"] != null)
            {
                // Modifiability is recomputed with the same precedence as in BasicInfo_Edit, since
                // SaveDate and SaveStringAsDouble skip fields that are not modifiable.
                TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity,
                    (OpportunityStrategy)Session["___strat__CurrentStrategy"]);
            }
            else
            {
                if (CurrentOpportunity.Strategy.Value != string.Empty)
                {
                    TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity, CurrentOpportunity.Strategy.Value);
                }
                else
                {
                    TabDialog.oppAccess.AdjustFieldModifiabilityForStepCount(ref CurrentOpportunity);
                }
            }

            // Each saver alerts on its own failure, so a false result only needs to stop the save.
            bool bSaved = SaveDate(CurrentOpportunity.StartDate, fieldStartDate);
            if (!bSaved) return false;

            bSaved = SaveDate(CurrentOpportunity.CloseDate, fieldEditCloseDate);
            if (!bSaved) return false;
            bSaved = SaveStringAsDouble(CurrentOpportunity.ForecastRevenue, fieldEditRevenue);
            if (!bSaved) return false;
            bSaved = SaveStringAsDouble(CurrentOpportunity.Cost, fieldCost);
            if (!bSaved) return false;


            //
            // Status
            //
            int nRealStatus = -1;
            try
            {
                // A non-numeric hidStatus throws and is reported against the Status field.
                nRealStatus = OppStatus.NativeToReal(Convert.ToInt32(hidStatus.Value));

                if (CurrentOpportunity.Status.Modifiable)
                    CurrentOpportunity.Status.Value = nRealStatus;
            }
            catch (Exception ex)
            {
                return CantSave(CurrentOpportunity.Status.FieldLabel, ex);
            }

            if (nRealStatus == OppStatus.Real.WON)
            {
                try
                {
                    if (CurrentOpportunity.ActualRevenue.Modifiable)
                        CurrentOpportunity.ActualRevenue.Value = Convert.ToDouble( fieldRevenue.Text.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol,"").Replace(" ","") );

                    if (CurrentOpportunity.ForecastRevenue.Modifiable)
                        CurrentOpportunity.ForecastRevenue.Value = CurrentOpportunity.ActualRevenue.Value;
                }
                catch (Exception ex)
                {
                    return CantSave(CurrentOpportunity.ActualRevenue.FieldLabel, ex);
                }
            }
            else
            {
                // A status that was already closed but is no longer WON still saves the Status tab
                // revenue as actual and forecast.
                if (hidAlreadyClosed.Value == "true")
                {
                    try
                    {
                        if (CurrentOpportunity.ActualRevenue.Modifiable)
                            CurrentOpportunity.ActualRevenue.Value = Convert.ToDouble( fieldRevenue.Text.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol,"").Replace(" ","") );

                        if (CurrentOpportunity.ForecastRevenue.Modifiable)
                            CurrentOpportunity.ForecastRevenue.Value = CurrentOpportunity.ActualRevenue.Value;
                    }
                    catch (Exception ex)
                    {
                        return CantSave(CurrentOpportunity.ActualRevenue.FieldLabel, ex);
                    }
                }
            }

            // if the Status is Lost, store the competitor it was lost to
            if (nRealStatus == OppStatus.Real.LOST)
            {
                try
                {
                    // The blank first dropdown item stores an empty LostTo.
                    if (dropdownCompetitors.SelectedIndex != -1)
                        CurrentOpportunity.LostTo.Value = Server.UrlDecode(dropdownCompetitors.SelectedValue);
                }
                catch (Exception ex)
                {
                    return CantSave("LostTo", ex);
                }
            }

            //
            // Next action    Most of the time value is name of flag.
            //
            if (fieldNextAction.Enabled)
            {
                // Next action is taken only when the dropdown is enabled, which BindDropDown ties
                // to the field's Modifiable flag.
                CurrentOpportunity.NextAction.Value = fieldNextAction.SelectedValue;
            }

            //
            // Revenue Currency
            //
            bool bUseMultiCurrency = (0 < TabDialog.oppAccess.ReadCorporateCurrencyKey().Length);
            if ((fieldRevenueCurrency.Enabled) && (bUseMultiCurrency))
            {
                CurrentOpportunity.RevenueCurrencyKey.Value = fieldRevenueCurrency.SelectedValue;
            }

            //------------------------------------------------
            // Save Completion Date.
            //------------------------------------------------
            switch (OppStatus.RealToNative(CurrentOpportunity.Status.Value))
            {
                case 0:       // Unknown
                case 2:       // Completed
                case 4:       // Lost
                case 5:       // Abandoned
                    try
                    {
                        if (fieldCompletionDate.Text != "")
                            CurrentOpportunity.CloseDate.DateValue = MaxData.ParseStringToMxDate(fieldCompletionDate.Text);
                    }
                    catch (Exception ex)
                    {
                        return CantSave("Completion Date", ex);
                    }

                    try
                    {
                        // The reason is read from the raw posted form because client script
                        // rebuilds the options, so the server-side list may not contain the posted
                        // value.
                        if (Request.Form[fieldReason.UniqueID] != null)
                        {
                            if (Request.Form[fieldReason.UniqueID] != "")
                            {
                                CurrentOpportunity.Reason.Value = Convert.ToInt32(Request.Form[fieldReason.UniqueID]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        return CantSave(CurrentOpportunity.Reason.FieldLabel, ex);
                    }

                    try
                    {
                        if (fieldComment.Text.Length > CurrentOpportunity.CompletionComment.MaximumCharacters)
                        {
                            return CantSave(String.Format("Too many characters in field {0}. Maximium={1}.",
                                CurrentOpportunity.CompletionComment.FieldLabel,
                                CurrentOpportunity.CompletionComment.MaximumCharacters));
                        }
                        if (fieldComment.Text != "")
                            CurrentOpportunity.CompletionComment.Value = fieldComment.Text;
                    }
                    catch (Exception ex)
                    {
                        return CantSave(CurrentOpportunity.CompletionComment.FieldLabel, ex);
                    }

                    break;
            }


            try
            {
                // Team and owner are saved even when their dropdowns are disabled, using their
                // current selections.
                CurrentOpportunity.Team.Value = fieldSalesTeam.SelectedValue;
            }
            catch (Exception ex)
            {
                return CantSave(CurrentOpportunity.Team.FieldLabel, ex);
            }

            try
            {
                CurrentOpportunity.TeamLeader.Value = fieldOwner.SelectedValue;
            }
            catch (Exception ex)
            {
                return CantSave(CurrentOpportunity.TeamLeader.FieldLabel, ex);
            }

            // Save Strategy to Opportunity

            if (Session["___strat__CurrentStrategy"] != null && !StrategySession.IsStrategyScheduled(this.Page))
            {
                // A strategy chosen in this session is attached only when it is not scheduled.
                OpportunityStrategy currentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
                CurrentOpportunity.Strategy.Value = currentStrategy.Key;
            }


            try
            {
                // IsItNewEntry decides insert versus update by a database lookup. After an insert
                // the dialog is told the new key, Session["newlyAddedEntryKey"] is set, the
                // selector rebuilt, and links saved with the visitor parent added as partner.
                bool bIsNewEntry = IsItNewEntry();

                if (bIsNewEntry)
                {
                    TabDialog.oppAccess.Insert(CurrentOpportunity);

                    TabDialog.AddEntryToList( CurrentOpportunity.Key );
                    TabDialog.CurrentEntry = CurrentOpportunity;
                    TabDialog.CurrentEntryKey =CurrentOpportunity.Key;
                    Session["newlyAddedEntryKey"] = CurrentOpportunity.Key;

                    EnableSelector();
                    DoSaveCompetitorsPartners(bIsNewEntry);
                }
                else
                {
                    TabDialog.oppAccess.Update(CurrentOpportunity);
                    DoSaveCompetitorsPartners(bIsNewEntry);
                }
                // UDFs are saved after the entry exists, so inserts have a key to attach them to.
                DoSaveUDF();
            }
            catch (MxMaAccessUpdateException Ex)
            {
                // An update error whose detail starts with "#2005" gets the rights message; all
                // others show message and detail.
                if (Ex.ErrorDetail.StartsWith("#2005"))
                    CantSave("You do not have rights to modify this opportunity. ");
                else
                    CantSave("Update Exception: " + Ex.ErrorMessage + Ex.ErrorDetail);
                return false;   // For all non-error cases, return is done at the bottom of the calling Do() function.
            }
            catch (MxException Ex)
            {
                CantSave("Exception: " + Ex.ErrorMessage + Ex.ErrorDetail);
                return false;   // For all non-error cases, return is done at the bottom of the calling Do() function.
            }
            catch (Exception ex)
            {
                CantSave("General exception: " + ex.ToString());
                return false;   // The returning is done at the bottom of the calling Do() function.
            }

            try
            {
                try
                {
                    // get_StrategyScheduleDate throws NoStrategyScheduledException when nothing is
                    // scheduled, which is caught and ignored, skipping UpdateOpportunityStrategy.
                    DateTime scheduledDate = StrategySession.get_StrategyScheduleDate(this.Page);

                    if (Session["___strat__CurrentStrategy"] != null)
                        TabDialog.oppAccess.UpdateOpportunityStrategy(CurrentOpportunity, (OpportunityStrategy)Session["___strat__CurrentStrategy"]);
                }
                catch (Valraria.External.NoStrategyScheduledException)
                {

                }
                catch (Valraria.Data.MxException ex)
                {
                    SessionVars.Alert(this.Page, "MxException from UpdateOpportunityStrategy: " + ex.ErrorMessage + ex.ErrorDetail);
                    return false;
                }
                catch (Exception ex)
                {
                    SessionVars.Alert(this.Page, "Exception from UpdateOpportunityStrategy: " + ex.ToString());
                    return false;
                }
            }
            finally
            {
                // After the strategies have been saved for the opportunity we need to clear the variables from the session
                StrategySession.Clear(this.Page);


            }

            return true;       // SUCCESS. All checks went through without failure.
        }

        /// <summary>
        /// Save "Competitors" and "Partners".
        /// </summary>
        private void DoSaveCompetitorsPartners(bool bIsInsert)
        {
            Hashtable oldAllRelatedEntryComments = new Hashtable();
            Hashtable placeHolder = new Hashtable();

            Valraria.Data.AbEntryList hasBeenSavedSelectedCompetitorAbEntryList = TabDialog.oppAccess.ReadCompetitorList(CurrentOpportunity.Key, ref oldAllRelatedEntryComments);
            Valraria.Data.AbEntryList hasBeenSavedSelectedPartnerAbEntryList = TabDialog.oppAccess.ReadPartnerList(CurrentOpportunity.Key, ref placeHolder);
            
            foreach( AbEntry entryInContainer in hasBeenSavedSelectedCompetitorAbEntryList )
            {
                if ( !IsAbEntryInItemList( listCompetitors.Items, entryInContainer ) )
                {
                    TabDialog.oppAccess.DeleteCompetitorLink(CurrentOpportunity, entryInContainer);
                }
            }


            // The comment still in the textbox is stored for the last selected competitor before
            // comments are read.
            StoreCurrentCompetitorComment(PreviouslySelectedCompetitorKey);
            foreach (ListItem item in listCompetitors.Items)
            {
                string itemvalue = Server.UrlDecode(item.Value);
                AbEntry entryInSelection = MaxData.getEntryByKey(this.abEntryAccess, itemvalue);
                TabDialog.oppAccess.AddCompetitorLink(CurrentOpportunity, entryInSelection,false, GetComment(this.CompetitorCommentsHashtableSessionId, itemvalue) );
            }

            if (bIsInsert)
            {
                // NOTE: adding the parent as a default partner ONLY
                // when inserting a new opportunity

                string strComment = "";
                TabDialog.oppAccess.AddPartnerLink(CurrentOpportunity, GetVisitorParentKey(), false, strComment);
            }
        }

        /// <summary>
        /// List values are URL-encoded keys, so the entry key is encoded before comparing.
        /// </summary>
        private bool IsAbEntryInItemList(System.Web.UI.WebControls.ListItemCollection oList, AbEntry oAbEntry)
        {
            bool bFound = false;
            foreach (ListItem item in oList)
            {
                string val = item.Value;
                string temp = Server.UrlEncode(oAbEntry.Key);
                if (0 == temp.CompareTo(val))
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Determines if current opportunity does not exist in DB yet.
        /// </summary>
        /// <returns>True if it was not found or the database read fails, otherwise false.</returns>
        private bool IsItNewEntry()
        {
            try
            {
                // Any read failure is swallowed and counts as a new entry.
                OpportunityList CurOpp = TabDialog.oppAccess.ReadList(Search.KEY(CurrentOpportunity.Key));
                if ( !(CurOpp == null || CurOpp.Count <= 0) )
                    return false;
            }
            catch { }
            return true;
        }
        #endregion
        #region Saving Fields

        /// <summary>
        /// An empty textbox leaves the value unchanged and succeeds. Otherwise the text is parsed
        /// after stripping the currency symbol and spaces and range-checked; with MinimumValue 0,
        /// "-5" fails with a range error. A non-modifiable field passes validation but keeps its
        /// value.
        /// </summary>
        private bool SaveStringAsDouble(MxDouble dblDest, TextBox oTextBox)
        {
            if (oTextBox.Text == String.Empty) return true;
            double theValue = 0;
            try
            {
                theValue = Convert.ToDouble(oTextBox.Text.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", ""));
            }
            catch
            {
                return CantSave(String.Format("Unrecognizable data format in the field {0}. It has to be a number. ", dblDest.FieldLabel));
            }

            if (dblDest.MinimumValue > theValue)
                return CantSave(String.Format("Range validation error: {0} cannot be less than {1}. ", dblDest.FieldLabel, dblDest.MinimumValue));

            if (dblDest.MaximumValue < theValue)
                return CantSave(String.Format("Range validation error: {0} cannot be greater than {1}. ", dblDest.FieldLabel, dblDest.MaximumValue));

            try
            {
                if (dblDest.Modifiable)
                    dblDest.Value = theValue;
            }
            catch (Exception ex)
            {
                return CantSave(dblDest.FieldLabel, ex);
            }

            return true;
        }

        /// <summary>
        /// Non-modifiable dates are left alone without reading the textbox; an empty textbox clears
        /// the date, ignoring any error.
        /// </summary>
        private bool SaveDate(MxDateTime mxDateTime, TextBox oTextBox)
        {
            if (!mxDateTime.Modifiable)
                return true;
            
            if (oTextBox.Text != String.Empty)
            {
                try
                {
                    mxDateTime.DateValue = MaxData.ParseStringToMxDate(oTextBox.Text );
                }
                catch (Exception ex)
                {
                    return CantSave(mxDateTime.FieldLabel, ex);
                }
            }
            else
            {
                try
                {
                    mxDateTime.DateValue = String.Empty;
                }
                catch{}
            }

            return true;
        }


        /// <summary>
        /// Saving Tab UDF tab, since the saving would be saved on other tabs during edit
        /// (for example, the SubTab or RBSelect), we don't want to save it.
        /// </summary>
        private void DoSaveUDF()
        {
            // Acts on the flags in UserInt: bit 1 inserts, else bit 4 deletes, else bit 2 updates,
            // unless the value is empty, which deletes instead. DataType 1 is checked as
            // MxDateTime, 0 and 2 are never deleted, and other types are checked as MxString.
            if (udfDefList != null)
            {
                foreach (UdfDefinition udfDef in udfDefList)
                {
                    if (udfDef.Field != null)
                    {
                        if ((udfDef.UserInt & 1) > 0)
                        {
                            eUdfAccess.Insert(udfDef.Field, CurrentOpportunity.Key);
                        }
                        else if ((udfDef.UserInt & 4) > 0)
                        {
                            eUdfAccess.Delete(udfDef.Field, CurrentOpportunity.Key);
                        }
                        else if ((udfDef.UserInt & 2) > 0)
                        {
                            bool bShouldIDelete = false;
                            switch (udfDef.DataType)
                            {
                                case 0:
                                    break;
                                case 1:
                                    if (((MxDateTime)udfDef.Field).Value == "")
                                        bShouldIDelete = true;
                                    break;
                                case 2:
                                    break;
                                default:
                                    if (((MxString)udfDef.Field).Value == "")
                                        bShouldIDelete = true;
                                    break;
                            }
                            if (bShouldIDelete)
                            {
                                try
                                {
                                    eUdfAccess.Delete(udfDef.Field, CurrentOpportunity.Key);
                                }
                                catch (Exception Ex)
                                {
                                    CantSave("Unable to delete " + udfDef.Field.FieldName, Ex);
                                    // The rethrown exception reaches SaveEntry's handlers, which
                                    // alert again and return false.
                                    throw Ex;

                                }
                            }
                            else
                                eUdfAccess.Update(udfDef.Field, CurrentOpportunity.Key);
                        }
                    }
                }
            }

            if (sysUdfDefList != null)
            {
                foreach (UdfDefinition udfDef in sysUdfDefList)
                {
                    // Confidence is always saved: bit 2 is set, and bit 1 too when it had no
                    // value. Its table is cleared and refilled with the item whose FieldValue
                    // equals the dropdown selection, so the blank choice leaves it empty.
                    if (udfDef.TypeId == 60045/*Confidence */)   // Forcibly save "Confidence" UDF, because this is not standard UDF
                    {
                        MxField mxUdf = udfDef.Field;
                        udfDef.UserInt |= 2;
                        if (udfDef.Field == null)
                        {
                            mxUdf = udfDef.NewEmptyField(true);
                            udfDef.UserInt |= 1;
                        }

                        MxTable mxTable = (MxTable)mxUdf;
                        mxTable.Items.Clear();
                        confidenceRating = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60045);

                        for (int i = 0; i < confidenceRating.definition.Items.Count; i++)
                        {
                            if (confidenceRating.definition.Items.Item(i).FieldValue == fieldEditConfidence.SelectedValue)
                            {
                                mxTable.Items.Add(confidenceRating.definition.Items.Item(i));
                            }
                        }
                    }

                    if (udfDef.Field != null)
                    {
                        if ((udfDef.UserInt & 1) > 0)
                        {
                            eUdfAccess.Insert(udfDef.Field, CurrentOpportunity.Key);
                        }
                        else if ((udfDef.UserInt & 2) > 0)
                        {
                            eUdfAccess.Update(udfDef.Field, CurrentOpportunity.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Alerts on the first mandatory, modifiable UDF without a value in either list and returns
        /// false; the name is shown as [Folder/Name], or [Name] without a folder.
        /// </summary>
        private bool CheckMandatoryUDF()
        {
            if (udfDefList != null)
            {
                foreach (UdfDefinition udfDef in udfDefList)
                {
                    if (udfDef.Mandatory && udfDef.Field == null && udfDef.Modifiable)
                    {
                        string sMsg = "\\nField name: [";
                        if (udfDef.Folder != "")
                            sMsg += udfDef.Folder + "/";
                        sMsg += udfDef.FieldName + "]";
                        Valraria.External.SessionVars.Alert(this.Page, m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs") + sMsg);
                        return false;
                    }
                }
            }

            if (sysUdfDefList != null)
            {
                foreach (UdfDefinition udfDef in sysUdfDefList)
                {
                    if (udfDef.Mandatory && udfDef.Field == null && udfDef.Modifiable)
                    {
                        string sMsg = "\\nField name: [";
                        if (udfDef.Folder != "")
                            sMsg += udfDef.Folder + "/";
                        sMsg += udfDef.FieldName + "]";
                        Valraria.External.SessionVars.Alert(this.Page, m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs") + sMsg);

                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
        #region Error Handling

        /// <summary>
        /// Both overloads alert and return false, so callers can write return CantSave(...).
        /// </summary>
        private bool CantSave(string fieldName, Exception ex)
        {
            Valraria.External.SessionVars.Alert(this.Page, String.Format("Unable to save field \"{0}\". Check the input. {1}", fieldName, ex.Message));
            return false;
        }

        private bool CantSave(string errorMessage)
        {
            Valraria.External.SessionVars.Alert(this.Page, errorMessage);
            return false;
        }
        #endregion
        #region Events of the controls
        /// <summary>
        /// Remembers the choice in Session, rereads the UDF lists and rebuilds the view rows; on a
        /// postback RefreshContent has not run, so the buffer holds only the ids registered by this
        /// rebuild.
        /// </summary>
        private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = this.ddKeyFields.SelectedValue;

            GlobalSetup();
            UdfCollectionCodeHolder.Value = "";
            udfDefList = dbRead.GetUdfDefList(CurrentOpportunity.Key, true, false);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, false);
            KeyFields_View();
            UdfCollectionCodeHolder.Value = g_sUdfClientCode;
            this.OnContentUpdate();
        }

        /// <summary>
        /// Edit-panel twin of the handler above, rebuilding the edit slots instead.
        /// </summary>
        private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = this.ddEditKeyFields.SelectedValue;

            GlobalSetup();
            UdfCollectionCodeHolder.Value = "";
            udfDefList = dbRead.GetUdfDefList(CurrentOpportunity.Key, true, false);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, false);
            KeyFields_Edit();
            UdfCollectionCodeHolder.Value = g_sUdfClientCode;
            this.OnContentUpdate();
        }

        /// <summary>
        /// After a contact is picked, the contact name is looked up and the Product and Category
        /// system UDFs are reread and rebound.
        /// </summary>
        protected void btnEditContact_Click(object sender, EventArgs e)
        {
            if (!(hidContactKey.Value == "" || hidContactKey.Value == "undefined"))
            {
                GlobalSetup();
                fieldEditContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(this.abEntryAccess, hidContactKey.Value));
                sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, false);
                MyUdf prodMyudf = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60028 /* Product */);
                fieldEditProduct.Text = prodMyudf.DisplayValue;
                AssignUDFControls(fieldEditProduct, btnEditProduct, prodMyudf.definition);

                MyUdf categoryMyUdf = Valraria.External.UdfManager.GetMyUdfByID(sysUdfDefList, 60025 /* Category */);
                fieldEditCategory.Text = categoryMyUdf.DisplayValue;
                AssignUDFControls(fieldEditCategory, btnEditCategory, categoryMyUdf.definition);
            }
        }

        /// <summary>
        /// Reloads owners for the newly selected team.
        /// </summary>
        private void fieldSalesTeam_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadTeamMembers();
        }
        #endregion Events of the controls

        #region BSEC for comment.

        /// <summary>
        /// Session keys of the competitor and partner comment hashtables, and ViewState keys for
        /// the remembered selections.
        /// </summary>
        private string CompetitorCommentsHashtableSessionId = "CompetitorCommentsHashtableSessionId";
        private string PartnerCommentsHashtableSessionId = "PartnerCommentsHashtableSessionId";
        private string PreviouslySelectedCompetitorKey_ViewStateID = "__PreviouslySelectedCompetitorKey";
        private string PreviouslySelectedPartnerKey_ViewStateID = "__PreviouslySelectedPartnerKey";
        /// <summary>
        /// Decoded key of the competitor whose comment is currently in txtCommentsCompetitor;
        /// ViewState keeps it across postbacks.
        /// </summary>
        private string PreviouslySelectedCompetitorKey
        {
            get
            {
                return ViewState[PreviouslySelectedCompetitorKey_ViewStateID] as string;
            }
            set
            {
                ViewState[PreviouslySelectedCompetitorKey_ViewStateID] = value;
            }
        }

        private string PreviouslySelectedPartnerKey
        {
            get
            {
                return ViewState[PreviouslySelectedPartnerKey_ViewStateID] as string;
            }
            set
            {
                ViewState[PreviouslySelectedPartnerKey_ViewStateID] = value;
            }
        }

        /// <summary>
        /// A null or empty key means no competitor is in the textbox, so nothing is stored.
        /// </summary>
        private void StoreCurrentCompetitorComment(string sCompetitorKey)
        {
            if ( !MaxData.IsNullOrIsEmpty( sCompetitorKey ) )
            {
                this.StoreComment(this.CompetitorCommentsHashtableSessionId, sCompetitorKey, this.txtCommentsCompetitor.Text);
            }
        }

        /// <summary>
        /// Updates the comment for an existing normalized key or adds a new one, then writes the
        /// table back to Session. Returning right after the update avoids continuing a foreach over
        /// Keys after the Hashtable has changed, which would throw.
        /// </summary>
        private void StoreComment( string sHashSessionId, string sEntryKey, string sCommentText )
        {
            sEntryKey = AbEntry.ToAbEntryKey( sEntryKey );
            Hashtable localSessionTable = new Hashtable();
            if ( Session[ sHashSessionId] != null )
            {
                localSessionTable = (Hashtable)Session[ sHashSessionId ];
                foreach (string item in localSessionTable.Keys)
                {
                    if (item == sEntryKey)
                    {
                        localSessionTable[item] = sCommentText;
                        Session[sHashSessionId] = localSessionTable;
                        return;
                    }
                }
            }
            localSessionTable.Add(sEntryKey, sCommentText);
            Session[sHashSessionId] = localSessionTable;
        }

        /// <summary>
        /// Returns the stored comment cut to 253 characters, so a 300-character comment gives its
        /// first 253; a missing table, key or value gives an empty string.
        /// </summary>
        private string GetComment(string sHashSessionId, string sEntryKey)
        {
            sEntryKey = AbEntry.ToAbEntryKey(sEntryKey);
            
            if (Session[sHashSessionId] != null)
            {
                Hashtable localSessionTable = new Hashtable();
                localSessionTable = (Hashtable)Session[sHashSessionId];
                if (localSessionTable.ContainsKey(sEntryKey))
                {
                    string txtTemp = localSessionTable[ sEntryKey ] as string;
                    if ( txtTemp != null )
                    {
                        int nLength = txtTemp.Length;
                        if ( nLength > 253 )
                        {
                            nLength = 253;
                        }
                        return txtTemp.Substring( 0, nLength );
                    }
                }
                
            }


            return string.Empty;
        }
 

        /// <summary>
        /// The outgoing comment is stored under the previous key before that key is replaced, then
        /// the new selection's comment is loaded; reversing these steps would file the text under
        /// the wrong competitor.
        /// </summary>
        private void listCompetitors_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.ApplyCssStyleToCommentTextbox( this.txtCommentsCompetitor, this.listCompetitors );
            string sKeyEncoded = listCompetitors.SelectedValue;       
            string sKeyDecoded = Server.UrlDecode(sKeyEncoded);
            
            this.StoreCurrentCompetitorComment(this.PreviouslySelectedCompetitorKey);
            
            this.PreviouslySelectedCompetitorKey = sKeyDecoded;
            this.txtCommentsCompetitor.Text = this.GetComment(this.CompetitorCommentsHashtableSessionId, sKeyDecoded);
            
        }

        /// <summary>
        /// Shows the selected partner's stored comment; partner comments are only read here, never
        /// stored from the textbox.
        /// </summary>
        private void listPartners_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string sKeyEncoded = listPartners.SelectedValue;
            string sKeyDecoded = Server.UrlDecode(sKeyEncoded);
            this.txtCommentsPartner.Text = this.GetComment(this.PartnerCommentsHashtableSessionId, sKeyDecoded);
        }
        #endregion BSEC for comment.
    }
}
