/*
 * A user control that edits one opportunity held by the surrounding tabbed dialog. It spreads the
 * fields over five sub-tabs: basic info, user-defined fields, sales plan, competitors/partners and
 * status. Page_Load applies the user's rights and, on postback, calls SaveData to copy the posted
 * control values onto TabDialog.CurrentEntry before it rebuilds the basic-info controls. Each tab
 * button calls SaveContentData and then SetPanelVisible, which saves again and renders only the
 * chosen panel. State crosses requests through the tab dialog's MainContentDataStorage and
 * CompetitorsPartnersStorage, through Session, and through hidden inputs that client scripts fill.
 * Those scripts find the controls through JavaScript variables that Page_Load writes out.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Employee.Dialogs.UDF;
using RenvaZa;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI;
using System.Collections.Generic;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// The protected control fields below are assigned by ASP.NET from the control's markup by
    /// matching ID. Every request rebuilds the tab contents from TabDialog and those posted
    /// controls.
    /// </summary>
    public class OpportunityGlobalEditBasicInfo : MaxOpportunityGlobalEditContentControl
	{
        /// <summary>
        /// Whichever tab button matches the visible panel gets the selected class. SetPanelVisible
        /// first resets all five buttons to the plain class.
        /// </summary>
        private const string CssSelectedTabClass = "subTabSelected";
        private const string CssTabClass = "subTab";
        /// <summary>
        /// Each value selects exactly one panel and one tab button in the switch inside
        /// SetPanelVisible.
        /// </summary>
        private enum Panels
        {
            BasicInfo,
            UDFs,
            Sales,
            CompetitorsPartners,
            Status
        };

        // Save dropdown values 
        private const string SingleUserValue = "__SingleUserValue__";

        private const string ModeEDIT = "edit";
        private const string ModeVIEW = "view";

        protected HtmlInputHidden UdfCollectionCodeHolder;
        protected HtmlInputHidden CurrentServerDate;
        protected HtmlInputHidden CurrentRevenue;
        protected Button btnSubTabBI;
        protected Button btnSubTabUDFs;
        protected Button btnSales;
        protected Button btnCompPartns;
        protected Button btnStatus;
        /// <summary>
        /// Holds the key of the chosen contact. The client picker wired in ShowContactName writes
        /// it, and SaveData copies it into CurrentEntry.ContactKey.
        /// </summary>
        protected HtmlInputHidden hidContactKey;
        protected Label labelContact;
        /// <summary>
        /// Filled on the client by OpenContactIndividualPickerDlg, whose onclick Page_Load
        /// attaches. btnPickupContact_Click reads it back to add the contact to ddlContactName.
        /// </summary>
        protected HtmlInputHidden SelectedContactKey;
        protected DropDownList ddlContactName;
        protected Button btnPickupContact;
        protected TextBox fieldContact;
        protected Button btnContact;
        protected Label labelObjective;
        protected MaxComboBox mcbObjective;
        protected TextBox fieldObjective;
        protected Label labelProduct;
        protected TextBox fieldProduct;
        protected Button btnProduct;
        protected Label labelCategory;
        protected TextBox fieldCategory;
        protected Button btnCategory;
        protected Label labelDescription;
        protected TextBox fieldDescription;
        protected HtmlInputButton btnPickupDesc;
        protected HtmlGenericControl ddPickupDescEmpty;
        protected HtmlGenericControl ddPickupDescRemove;
        protected Label labelStage;
        protected DropDownList fieldStage;
        protected Label labelConfidence;
        protected DropDownList fieldConfidence;
        protected Label labelStatus;
        protected TextBox fieldStatus;
        protected Label labelRevenueCurrency;
        protected DropDownList fieldRevenueCurrency;
        protected Label labelStartDate;
        /// <summary>
        /// The client IDs of these date holders are written out in Page_Load so client script can
        /// reach them by the variable names it declares.
        /// </summary>
        protected HtmlInputHidden hidStartDateValue;
        protected DropDownList ddlStartDate;
        protected TextBox fieldStartDate;
        protected PlaceHolder StartDateCalendarButton;
        protected Label labelCloseDate;
        protected HtmlInputHidden hidCloseDateValue;
        protected DropDownList ddlCloseDate;
        protected HtmlAnchor ddlCloseDateBtn;
        protected TextBox fieldCloseDate;
        protected PlaceHolder CloseDateCalendarButton;
        protected Label labelNextAction;
        protected DropDownList fieldNextAction;
        protected Label labelRevenue;
        protected MaxComboBox mcbRevenue;
        protected TextBox fieldRevenue;
        protected Label labelCost;
        protected MaxComboBox mcbCost;
        protected TextBox fieldCost;
        protected Label labelSalesTeam;
        protected DropDownList fieldSalesTeam;
        protected Label labelOwner;
        protected DropDownList fieldOwner;
        protected Panel panelBasicInfo;
        protected TreeView tvwUdfs;
        protected TableCell cellTreeView;
        protected Table tblUdfTreeView;
        protected TableCell cellUdf;
        protected TableRow ContentRow;
        protected CheckBox chkShowHidden;
        protected Table tblUdfContent;
        protected Panel panelViewUDFs;
        /// <summary>
        /// SaveData skips AdjustFieldModifiability when this holds "GE_DO_NOT_MODIFY" or is empty.
        /// Any non-empty value is copied into CurrentEntry.Strategy.
        /// </summary>
        protected HtmlInputHidden CurrentStrategyKey;
        protected HtmlInputHidden IsScheduled;
        protected Panel panelSales;
        /// <summary>
        /// openCompetitorPicker fills these two inputs on the client before the assign postback.
        /// The click handlers ignore the values "" and "undefined".
        /// </summary>
        protected HtmlInputHidden competitorKey;
        protected HtmlInputHidden partnerKey;
        protected ListBox listCompetitors;
        protected Button btnAssignCompetitor;
        protected Button btnUnassignCompetitor;
        protected TextBox txtCommentsCompetitor;
        protected ListBox listPartners;
        protected Button btnAssignPartner;
        protected Button btnUnassignPartner;
        protected TextBox txtCommentsPartner;
        protected Panel panelCompPartns;
        /// <summary>
        /// Holds the native status code, or "-1" or empty when no status applies. The server
        /// converts it with OppStatus.NativeToReal in btnSubTabBI_Click, btnStatus_Click and
        /// SaveStatus.
        /// </summary>
        protected HtmlInputHidden hidStatus;
        /// <summary>
        /// ShowStatusTab resets this to "false" and hidPreviousComment to empty each time the
        /// status tab is shown.
        /// </summary>
        protected HtmlInputHidden hidAlreadyClosed;
        /// <summary>
        /// Holds the completion date as a short date string once btnSubTabBI_Click has read it.
        /// ShowBasicInfoTab appends it to ddlCloseDate, and btnStatus_Click copies it into the
        /// completion date box.
        /// </summary>
        protected HtmlInputHidden hidCloseDate;
        protected HtmlInputHidden hidPreviousComment;
        protected Label labelStatusRevenue;
        protected HiddenField hidRevenue_Status;
        protected TextBox fieldStatusRevenue;
        /// <summary>
        /// Lists the assigned competitors by name only, with a blank first item. SaveStatus copies
        /// its URL-decoded selection into LostTo when the status is Lost.
        /// </summary>
        protected DropDownList dropdownCompetitors;
        protected Label labelCompletionDate;
        protected TextBox fieldCompletionDate;
        protected Label labelReason;
        protected DropDownList fieldReason;
        protected Label labelComment;
        protected TextBox fieldComment;
        protected Panel panelStatus;

		/// <summary>
		/// Set in SetInterfaceStrings during OnInit, so it is ready before Page_Load and every
		/// handler that formats messages.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Recreated in every Page_Load. Its sorted user list is handed back and forth through
		/// Session so the list survives between requests.
		/// </summary>
		private OptionAccess optAccess;
		/// <summary>
		/// Recreated in every Page_Load. It is used for every address-book lookup: contact names,
		/// competitor and partner entries, and key lists.
		/// </summary>
		private AbEntryAccess abAccess;
        /// <summary>
        /// Filled lazily from the tab dialog's CurrentEntry. The competitors and status tabs
        /// refresh it each time they are shown.
        /// </summary>
        private Opportunity CurrentOpportunity;

		/// <summary>
		/// The localized label for the remove choice. It is passed to every BindDropDownList call
		/// and written to the client as itemRemoveStr.
		/// </summary>
		private string m_RemoveStr;
        
        /// <summary>
        /// Typed shortcuts that cast the request's Context profile and application objects to their
        /// generated types.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

		// Interface strings
		protected string interfaceStringOpptDescription = "";
		/// <summary>
		/// These strings are filled in SetInterfaceStrings. They are protected so that binding
		/// expressions in the markup can read them when DataBind runs.
		/// </summary>
		protected string interfaceStringAnalysis = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringNextAction = "";
		protected string interfaceStringCompetitors = "";
		protected string interfaceStringNameCityState = "";
		protected string interfaceStringCommentForCompetitor = "";
		protected string interfaceStringPartners = "";
		protected string interfaceStringCommentForPartner = "";
		protected string interfaceStringCurrWorkingStatus = "";
		protected string interfaceStringRevenue = "";
		protected string interfaceStringCompletionDetails = "";
		protected string interfaceStringNew = "";
		protected string interfaceStringWon = "";
		protected string interfaceStringInProgress = "";
		protected string interfaceStringLostTo = "";
		protected string interfaceStringLost = "";
        protected string interfaceStringUpdated = "";
        protected string interfaceStringAbandoned = "";
        protected string interfaceStringSuspended = "";

		/// <summary>
		/// Runs from OnInit. It relies on Session["StringResourceManager"] already holding a
		/// StrResourceMgr; if it is missing, the cast yields null and the first GetString call
		/// throws.
		/// </summary>
		private void SetInterfaceStrings ()
		{
			// The -1 first argument is passed to every GetString call in this control.
			m_StrResMgr = (StrResourceMgr) Session ["StringResourceManager"];
			m_RemoveStr = m_StrResMgr.GetString( -1, "GEN_GLOBAL_REMOVE");

			// View display strings
			interfaceStringOpptDescription		= m_StrResMgr.GetString (-1, "GEN_OPPT_DESCRIPTION");
			interfaceStringAnalysis				= m_StrResMgr.GetString (-1, "GEN_OPPT_ANALYSIS");
			interfaceStringDetails				= m_StrResMgr.GetString (-1, "GEN_OPPT_DETAILS");
			interfaceStringNextAction			= m_StrResMgr.GetString (-1, "GEN_OPPT_NEXT_ACTION");
			interfaceStringCompetitors			= m_StrResMgr.GetString (-1, "GEN_OPPT_COMPETITOR");
			interfaceStringNameCityState		= m_StrResMgr.GetString (-1, "GEN_OPPT_NAME_CITY_STATE");
			interfaceStringCommentForCompetitor	= m_StrResMgr.GetString (-1, "GEN_OPPT_COMMENT_COMPETITOR");
			interfaceStringPartners				= m_StrResMgr.GetString (-1, "GEN_OPPT_PARTNER");
			interfaceStringCommentForPartner	= m_StrResMgr.GetString (-1, "GEN_OPPT_COMMENT_PARTNER");
			interfaceStringCurrWorkingStatus	= m_StrResMgr.GetString (-1, "GEN_OPPT_CURR_WORKING_STATUS");
			interfaceStringRevenue				= m_StrResMgr.GetString (-1, "GEN_OPPT_REVENUE");
			interfaceStringCompletionDetails	= m_StrResMgr.GetString (-1, "GEN_OPPT_COMPLETION_DETAILS");

            // Sub-tabs ("OppParams.Sub_Tab_Array")
            btnSubTabBI.Text = m_StrResMgr.GetString (-1, "GEN_OPPT_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString (-1, "GEN_OPPT_UDF_FLD");
            btnSales.Text = m_StrResMgr.GetString (-1, "GEN_OPPT_SALES_PLAN");
            // Only this resource string is HTML-decoded before use; the other button texts are
            // taken as returned.
            btnCompPartns.Text = Server.HtmlDecode (m_StrResMgr.GetString (-1, "GEN_OPPT_COMPETITOR_PARTNER"));
            btnStatus.Text = m_StrResMgr.GetString (-1, "GEN_OPPT_STATUS");

            // Controls 
            btnAssignCompetitor.Text = m_StrResMgr.GetString (-1, "GEN_OPPT_ASSIGN");
            btnUnassignCompetitor.Text = m_StrResMgr.GetString (-1, "GEN_OPPT_UNASSIGN");
            btnAssignPartner.Text    = m_StrResMgr.GetString (-1, "GEN_OPPT_ASSIGN");
            btnUnassignPartner.Text  = m_StrResMgr.GetString (-1, "GEN_OPPT_UNASSIGN");
			interfaceStringNew        = m_StrResMgr.GetString (-1, "GEN_OPPT_NEW");
            interfaceStringWon        = m_StrResMgr.GetString (-1, "GEN_OPPT_WON");
            interfaceStringInProgress = m_StrResMgr.GetString (-1, "GEN_OPPT_IN_PROGRESS");
            interfaceStringLostTo     = m_StrResMgr.GetString (-1, "GEN_OPPT_LOST_TO");
            interfaceStringLost       = m_StrResMgr.GetString (-1, "GEN_OPPT_LOST");
            interfaceStringUpdated    = m_StrResMgr.GetString (-1, "GEN_OPPT_UPDATED");
            interfaceStringAbandoned  = m_StrResMgr.GetString (-1, "GEN_OPPT_ABANDONED");
            interfaceStringSuspended  = m_StrResMgr.GetString (-1, "GEN_OPPT_SUSPENDED");

            ddPickupDescRemove.InnerText = m_RemoveStr;
            chkShowHidden.Text = m_StrResMgr.GetString (-1, "GEN_SHOW_HIDDEN_FLD");
            // Evaluates the control's binding expressions now, during Init, so the strings set
            // above already appear in the first render.
            this.DataBind ();
		}


		/// <summary>
		/// Order matters. Data access and client variables come first, then rights, then saving
		/// posted values, then rebuilding the basic-info controls. Postback click handlers run
		/// after Load, so they see an entry that SaveData has already updated.
		/// </summary>
		protected void Page_Load (object sender, System.EventArgs e)
		{
            // Built from the dialog's master and login string. It must exist before SaveData and
            // ShowContactName, which both look up address-book entries.
            abAccess = ( ( Valraria.Web.MaxData )this.TabDialog).Master.CreateAbEntryAccess( (( Valraria.Web.MaxData )this.TabDialog).LoginString);

            // Written straight to the response, so these variables reach the client ahead of the
            // control markup. Client functions find the status, completion, description and date
            // controls through them.
            Response.Write("<script language=\"JavaScript\">");
            Response.Write("var fieldRevenue_Status = '" + this.fieldStatusRevenue.ClientID + "';");
            Response.Write("var dropdownCompetitors = '" + this.dropdownCompetitors.ClientID + "';");
            Response.Write("var fieldCompletionDate = '" + this.fieldCompletionDate.ClientID + "';");
            Response.Write("var fieldReason = '" + this.fieldReason.ClientID + "';");
            Response.Write("var fieldComment = '" + this.fieldComment.ClientID + "';");
            Response.Write("var hidStatus = '" + this.hidStatus.ClientID + "';");
            Response.Write("var hidAlreadyClosed = '" + this.hidAlreadyClosed.ClientID + "';");
            Response.Write("var hidPreviousComment = '" + this.hidPreviousComment.ClientID + "';");
            Response.Write("var hidCloseDate= '" + this.hidCloseDate.ClientID + "';");

            // UDF
		    Response.Write("var itemRemoveStr = '" + m_RemoveStr + "';");    

            // Objective Description management
            Response.Write("var btnPickupDescID = '" + this.btnPickupDesc.ClientID + "';");
            Response.Write("var ddPickupDescEmptyID = '" + this.ddPickupDescEmpty.ClientID + "';");
            Response.Write("var ddPickupDescRemoveID = '" + this.ddPickupDescRemove.ClientID + "';");
            Response.Write("var fieldDescriptionID = '" + this.fieldDescription.ClientID + "';");


            // Last Contact date management
            Response.Write("var ddlCloseDateCtrlID= '" + this.ddlCloseDate.ClientID + "';");
            Response.Write("var hidCloseDateValueCtrlID= '" + this.hidCloseDateValue.ClientID + "';");

            // Next Contact date management
            Response.Write("var ddlStartDateCtrlID= '" + this.ddlStartDate.ClientID + "';");
            Response.Write("var hidStartDateValueCtrlID= '" + this.hidStartDateValue.ClientID + "';");

		    Response.Write("</script>");


            // SessionVars.ClientIDDeclaration builds a client-side declaration for each control
            // given, and each one is written to the response as well.
            Response.Write(SessionVars.ClientIDDeclaration(this.hidRevenue_Status));
            Response.Write(SessionVars.ClientIDDeclaration(this.fieldStartDate));
            Response.Write(SessionVars.ClientIDDeclaration(this.fieldCloseDate));
            Response.Write(SessionVars.ClientIDDeclaration(this.CurrentStrategyKey));
            Response.Write(SessionVars.ClientIDDeclaration(this.IsScheduled));
            Response.Write(SessionVars.ClientIDDeclaration(this.CurrentRevenue));

            // The session cache holds the list from the previous request. It goes into the new
            // OptionAccess and is stored back, so the user list built once is reused on later
            // requests.
            optAccess = ( ( Valraria.Web.MaxData )this.TabDialog).Master.CreateOptionAccess((( Valraria.Web.MaxData )this.TabDialog).LoginString);
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
			
            // UDF
            string strBasicUdfsSessionID = UDFSessionID.DefineUDFSessionID(((MaxTabbedDialog)this.TabDialog).CurrentEntryKey);

			Session[strBasicUdfsSessionID] = TabDialog.RegularUDFs; // UDF collection (Make local copy)
			Session[strBasicUdfsSessionID + "_sys"] = TabDialog.SystemUDFs; // UDF collection (Make local copy)

            // Runs before SaveData and the tab setup, so the tab buttons are already hidden or
            // shown when ShowBasicInfoTab checks btnSubTabBI.Visible.
            SecurityAccess();

            // Copies the posted values onto CurrentEntry before any tab is rebuilt. Without this,
            // the rebuild and the click handlers would work from stale entry values.
            if (IsPostBack)
                SaveData();

            // The Opportunity created here is used only for its ParentKey in the contact picker
            // call. The picker writes its result into SelectedContactKey.
            if (!IsPostBack || TabDialog.IsWindowSwitch)
            {
                Opportunity oppObject = new Opportunity();

                this.btnPickupContact.Attributes.Add("onclick",
                    String.Format("return OpenContactIndividualPickerDlg('{0}', '{1}');",
                        oppObject.ParentKey, this.SelectedContactKey.ClientID));
            }

            // When the dialog switches windows, the hidden fields are loaded from storage first
            // and the visible fields second. The owner list is then rebuilt, and the basic-info
            // tab is shown as if its button were clicked; that handler does not use its null
            // arguments.
            if (TabDialog.IsWindowSwitch)
            {

                LoadDialogHiddenControlsData();
                LoadDialogData();
                ShowLeaders();
                btnSubTabBI_Click(null, null);
            }
			// Both branches rebuild the basic-info controls and then the owner list. On postback,
			// RestoreTabViewState_BI runs between them so ShowLeaders sees the restored sales-team
			// selection.
			if (!IsPostBack)
			{
                ShowBasicInfoTab();
				ShowLeaders();
			}
			else
			{				
                ShowBasicInfoTab();                

				RestoreTabViewState_BI();
                ShowLeaders();
			}
            // Runs on every request because the reason arrays are added as a literal control and
            // are not kept between requests.
            PrepareReasonsLists();
		}

        /// <summary>
        /// Determines if the current user has rights to see the tabs and the information contained
        /// therein; makes assumption that the panel will be saved/shown after removal, so if you
        /// remove a tab also move the call to ShowXXXTab()
        /// </summary>
        private void SecurityAccess()
        {
            // Every tab except the UDF tab needs the OpportunityModify right. The UDF tab needs
            // either UdfInsert or UdfModify.
            btnSubTabBI.Visible = this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;
            btnSubTabUDFs.Visible = this.TabDialog.CurrentUser.Rights.UdfInsert.Value || this.TabDialog.CurrentUser.Rights.UdfModify.Value;
            btnSales.Visible = this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;
            btnStatus.Visible = this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;
            btnCompPartns.Visible = this.TabDialog.CurrentUser.Rights.OpportunityModify.Value;

            if (!this.TabDialog.CurrentUser.Rights.OpportunityModify.Value)
            {
                panelBasicInfo.Visible = false;
            }

            // A user with a UDF right but no modify right gets only the UDF tab, already selected
            // and rendered. ShowBasicInfoTab then returns early because btnSubTabBI is hidden.
            if ((btnSubTabUDFs.Visible) && 
                (!this.TabDialog.CurrentUser.Rights.OpportunityModify.Value))
            {
                // Remove all other tabs for lack of modify rights and save UDFs
                panelViewUDFs.Visible = true;
                btnSubTabUDFs.CssClass = CssSelectedTabClass;
                ShowUDFsTab();
            }
        }


		/// <summary>
		/// Restores the contact key, strategy key and status from the dialog's storage. It passes
		/// every stored key to the inherited LoadControlData with each of the three controls. A
		/// null storage loads nothing.
		/// </summary>
		private void LoadDialogHiddenControlsData()
		{
			Hashtable tabDialogDataStorage = ((MaxTabbedDialog)this.TabDialog).MainContentDataStorage;
			if (tabDialogDataStorage != null)
			{
				// Every stored key is tried against each control, so the work grows with the
				// number of keys times the number of controls.
				foreach (object eachKey in tabDialogDataStorage.Keys)
				{
					LoadControlData(eachKey as string, hidContactKey, tabDialogDataStorage);
					LoadControlData(eachKey as string, CurrentStrategyKey, tabDialogDataStorage);
					LoadControlData(eachKey as string, hidStatus, tabDialogDataStorage);
				}
			}
		}


		/// <summary>
		/// Called after LoadDialogHiddenControlsData on a window switch. It offers each stored key
		/// to LoadControlData for every basic-info field in the same way.
		/// </summary>
		private void LoadDialogData()
		{
			Hashtable tabDialogDataStorage = ((MaxTabbedDialog)this.TabDialog).MainContentDataStorage;
			if (tabDialogDataStorage != null)
			{
				foreach (object eachKey in tabDialogDataStorage.Keys)
				{
					LoadControlData(eachKey as string, fieldObjective, tabDialogDataStorage);			
					LoadControlData(eachKey as string, fieldDescription, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldRevenue, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldCost, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldStartDate, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldCloseDate, tabDialogDataStorage);														
					LoadControlData(eachKey as string, fieldRevenueCurrency, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldStage, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldConfidence, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldNextAction, tabDialogDataStorage);					
					LoadControlData(eachKey as string, fieldStage, tabDialogDataStorage);			
					LoadControlData(eachKey as string, fieldSalesTeam, tabDialogDataStorage);
					LoadControlData(eachKey as string, fieldOwner, tabDialogDataStorage);
				}
			}
		}


        /// <summary>
        /// Reinitializes the values for the basic info controls.
        /// </summary>
        private void ShowBasicInfoTab()
        {
            // Without the modify right the basic-info tab is hidden and none of its controls are
            // bound.
            if (!btnSubTabBI.Visible)
                return;

            // Set once per request; later calls reuse the entry already fetched.
            if (CurrentOpportunity == null)
                CurrentOpportunity = ((MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry;

			// Each label is the entry field's own label followed by a colon. Only the confidence
			// label below is fixed text, because that field is a system UDF rather than an entry
			// field.
			labelContact.Text           = CurrentOpportunity.ContactName.FieldLabel + ":";
			labelObjective.Text         = CurrentOpportunity.Objective.FieldLabel + ":";            
			labelProduct.Text           = CurrentOpportunity.Product.FieldLabel + ":";            
            labelCategory.Text          = CurrentOpportunity.Category.FieldLabel + ":";            
            labelDescription.Text       = CurrentOpportunity.Comment.FieldLabel + ":";            
            labelStage.Text             = CurrentOpportunity.Rating.FieldLabel + ":";
            labelConfidence.Text        = "Confidence Rating:";            
            labelStatus.Text            = CurrentOpportunity.Status.FieldLabel + ":";			            
		    labelStartDate.Text         = CurrentOpportunity.StartDate.FieldLabel + ":";
		    labelCloseDate.Text         = CurrentOpportunity.CloseDate.FieldLabel + ":";
		    labelRevenue.Text           = CurrentOpportunity.ActualRevenue.FieldLabel + ":";
            labelRevenueCurrency.Text   = CurrentOpportunity.CorporateActualRevenue.FieldLabel + ":";
		    labelCost.Text              = CurrentOpportunity.Cost.FieldLabel + ":";
            labelSalesTeam.Text         = CurrentOpportunity.Team.FieldLabel + ":";
            labelOwner.Text             = CurrentOpportunity.TeamLeader.FieldLabel + ":";

            this.ShowContactName();

            // This fresh Opportunity supplies only the mandatory flags and field definitions used
            // for binding; the edited entry stays TabDialog.CurrentEntry.
            Opportunity oppObject = new Opportunity();

            // Initialize the mandatory value for all BI controls
            TabDialog.oppAccess.RefreshMandatoryFieldProperty(oppObject);

            // Also the confidence rating field uses a System UDF definition 60045
            oppObject.SetBasicFieldMandatoryProperty(UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60045).definition);

            // Labels are stored locally, reset to load opportunities stored values
            oppObject.SetFieldLabels();
            
            // Initialize all basic info controls with appropiate values, if needed need to
            // be declared as a HtmlDropDown with "attributes" collection
            bool bRequired = oppObject.Comment.Mandatory;
            
            // The description picker button is disabled when the description field is mandatory.
            // Every BindDropDownList call below passes the mandatory flag in its third argument
            // and the negation of that flag in its fifth.
            btnPickupDesc.Disabled = bRequired;  
              
            // Contact:
            bRequired = oppObject.ContactName.Mandatory;            
            // The contact list is bound with no field. Picked contacts are appended later by
            // btnPickupContact_Click and RestoreTabViewState_BI.
            GlobalEditHelper.BindDropDownList( this.ddlContactName, (MxField)null, bRequired, true, !bRequired, this.optAccess, m_RemoveStr);
            
            // Objective:
            bRequired = oppObject.Objective.Mandatory;          
            GlobalEditHelper.BindDropDownList( this.mcbObjective, oppObject.Objective, bRequired, true, !bRequired, this.optAccess, m_RemoveStr);

            // Confidence rating:
            MyUdf udfOthersContacts = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60045);
            bRequired = udfOthersContacts.definition.Mandatory;
            // The confidence list is bound from the type ID of system UDF 60045 with the system
            // UDF collection as its source. SaveConfidenceRating writes the choice back to that
            // same UDF.
            GlobalEditHelper.BindDropDownList( this.fieldConfidence, udfOthersContacts.definition.TypeId, bRequired, true, !bRequired, this.TabDialog.SystemUDFs, m_RemoveStr);

            // Next action:
            bRequired = oppObject.NextAction.Mandatory;            
            GlobalEditHelper.BindDropDownList( this.fieldNextAction, oppObject.NextAction, bRequired, true, !bRequired, this.optAccess, m_RemoveStr);

            // Revenue:
            bRequired = true;           
            // Revenue is always bound as required, whatever the field definition says.
            GlobalEditHelper.BindDropDownList( this.mcbRevenue, oppObject.ActualRevenue, bRequired, true, !bRequired, this.optAccess, m_RemoveStr);

            // Start Date and "Completion" dates
            bRequired = true;
            // The start date passes literal flags instead of the field's mandatory setting.
            GlobalEditHelper.BindDropDownList(this.ddlStartDate, oppObject.StartDate, false, true, true, this.optAccess, m_RemoveStr);
            
            bRequired = oppObject.CloseDate.Mandatory;
            GlobalEditHelper.BindDropDownList(this.ddlCloseDate, oppObject.CloseDate, bRequired, true, !bRequired, this.optAccess, m_RemoveStr);

            // Re-adds the completion date that btnSubTabBI_Click stored, because the rebinding
            // above removed it. For example, a stored value of "3/4/2021" becomes the last item of
            // the close-date list.
            if (!String.IsNullOrEmpty(this.hidCloseDate.Value))
            {
                this.ddlCloseDate.Items.Add(this.hidCloseDate.Value);
            }

            // Product and category UDFs.
            MyUdf productUdf = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60028);
            MyUdf categoryUdf = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60025);

			// Prepare the displayed textboxes on the basic info tab for product and category.
            fieldProduct.Text = productUdf.DisplayValue;                          
            // The product button passes the category key, URL-encoded, and the category box ID as
            // well, so the client dialog can refresh both boxes. The category button further down
            // passes only its own key and box.
            String strJScript = "return ShowTableUDFValue('{0}', '{1}', 'edit', '{2}', '{3}', '{4}');";
            strJScript = String.Format(strJScript,
                                       this.TabDialog.CurrentEntryKey,
                                       productUdf.definition.Key,
                                       this.fieldProduct.ClientID,
                                       Server.UrlEncode(categoryUdf.definition.Key),
                                       this.fieldCategory.ClientID);
            btnProduct.Attributes.Add("onclick", strJScript);                              
            
            
            fieldCategory.Text = categoryUdf.DisplayValue;
            strJScript = "return ShowTableUDFValue('{0}', '{1}', 'edit', '{2}');";
            strJScript = String.Format(strJScript, this.TabDialog.CurrentEntryKey, categoryUdf.definition.Key, this.fieldCategory.ClientID);            
            btnCategory.Attributes.Add("onclick", strJScript);                    
            

            // "Opp. - Opportunity Stages" - local list (Only valid DotNet choices)
            OptionList oplWorkingOn = optAccess.ReadList(oppObject.ProbabilityClosing);            
            MaxData.BindOptionList(this.fieldStage, MaxData.SortOptionListByIntegerValue(oplWorkingOn, true));
            this.fieldStage.Items.Insert(0, String.Empty);


            // Basic Info here - (Currency)      
            bool bCorpCurrencyActive;

            // The currency list also gets a blank first item. SaveData copies its selection only
            // when a corporate currency key exists.
            oplWorkingOn = optAccess.ReadList(oppObject.RevenueCurrencyKey);
            MaxData.BindOptionList(this.fieldRevenueCurrency, oplWorkingOn);
            this.fieldRevenueCurrency.Items.Insert(0, String.Empty);

            // The corporate currency is set only if nonblank (meaning Diff. rates DB)
            bCorpCurrencyActive = 0 < ((MxAbAccess) ((MaxTabbedOpportunityDialog)this.TabDialog).oppAccess).ReadCorporateCurrencyKey().Length;

            // The currency picker and its label are shown only when ReadCorporateCurrencyKey
            // returns a non-empty key; SaveData applies the same test.
            this.fieldRevenueCurrency.Visible = bCorpCurrencyActive;
            this.labelRevenueCurrency.Visible = bCorpCurrencyActive; // hide the label of "display: none"



            // "Assign To" List Control..
            MaxData.BindOptionList(this.fieldSalesTeam, ((MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.ReadSalesTeamList());
            // Both inserts go to index 0, so the final order is: blank at index 0, the single-user
            // choice at index 1, then the teams from index 2 on. ShowLeaders relies on this order.
            this.fieldSalesTeam.Items.Insert(0, new ListItem(m_StrResMgr.GetString(-1, "MNU_OPPT_SINGLE_USER"), SingleUserValue));
            this.fieldSalesTeam.Items.Insert(0, String.Empty);  // allows no single sales-team selection...
        }


        /// <summary>
        /// Displays the name of the selected contact.
        /// </summary>
        private void ShowContactName()
        {
            // Empty text and the literal "undefined" both count as no contact, so the name box is
            // left as it is.
            if (hidContactKey.Value != "" && hidContactKey.Value != "undefined")
            {
                fieldContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, hidContactKey.Value));
            }
            // The button opens the contact picker with the current key, URL-encoded. A non-empty
            // result is stored in hidContactKey and the postback goes ahead; an empty result
            // cancels it. The doubled braces are literal braces escaped for String.Format.
            btnContact.Attributes.Add ("onclick", 
                string.Format("if ( (cntKey=openContactEntryPicker('{1}'))!='') {{GBI('{0}').value = cntKey;return true;}} return false;", 
                hidContactKey.ClientID, 
                Server.UrlEncode(hidContactKey.Value)));  
        }


        /// <summary>
        /// Populates the leader combo box.
        /// </summary>
        private void ShowLeaders()
        {
            // Rebuilds the owner list from the sales-team selection. With the blank team (index 0)
            // the owner list is empty and disabled. With a real team (index 2 or above) it lists
            // that team's users and is enabled.
            string teamKey = string.Empty;

            // default the owner combox on the basic info tab
            fieldOwner.Enabled = false;
            fieldOwner.CssClass = "toolbar_entry_disabled";
            fieldOwner.Items.Clear();

            // Covers the blank first item as well as no selection at all (-1).
            if (fieldSalesTeam.SelectedIndex < 1)
                return;

            // The single-user choice at index 1, for a user without the right to modify other
            // users' private entries, lists only the current user and stays disabled.
            if (!this.TabDialog.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value &&
                fieldSalesTeam.SelectedIndex == 1)
            {
                UserAccess userAccess = ((Valraria.Web.MaxData)TabDialog).Master.CreateUserAccess(((Valraria.Web.MaxData)TabDialog).LoginString);
                // Only show current user in owner list, restrict to current user
                fieldOwner.Items.Insert(0, new ListItem(MaxData.GetUserDisplayNameByKey(this.Page, userAccess, this.TabDialog.CurrentUser.Key), this.TabDialog.CurrentUser.Key));
            }
            else
            {
                // The single-user marker maps to an empty team key. ReadUserList then receives ""
                // in place of a team key.
                teamKey = fieldSalesTeam.SelectedValue;
                if (teamKey == SingleUserValue)
                    teamKey = string.Empty;

                // The single-user choice keeps the owner list disabled even when it is filled from
                // the full list.
                if (fieldSalesTeam.SelectedIndex == 1)
                {
                    fieldOwner.Enabled = false;
                    fieldOwner.CssClass = "toolbar_entry_disabled";
                }
                else
                {
                    fieldOwner.CssClass = "toolbar_entry";
                    fieldOwner.Enabled = true;
                }

                /* get the sorted user list */
                OptionList optList = ((MaxTabbedOpportunityDialog)this.TabDialog).oppAccess.ReadUserList(teamKey);

                fieldOwner.SelectedIndex = -1;
                MaxData.BindOptionList(fieldOwner, optList);
                /* set the currently selected user to the default */
                ListItem item = fieldOwner.Items.FindByValue(this.TabDialog.CurrentUser.Key);
                if (item != null)
                    item.Selected = true;
            }
        }


        /// <summary>
        /// Executes the render logic for the UDF tab
        /// </summary>
        private void ShowUDFsTab()
        {
            // Renders the regular UDFs into the tree, showing hidden fields only when the checkbox
            // is ticked. chkShowHidden_CheckedChanged repeats this same call when the checkbox
            // changes.
            GlobalEditHelper ge = new GlobalEditHelper(this.Server, this.Page);
            ge.DisplayUdf(tvwUdfs, this.TabDialog.RegularUDFs, chkShowHidden.Checked, ((MaxTabbedDialog)this.TabDialog).CurrentEntryKey);
        }


        /// <summary>
        /// Shows the Sales tab based on query string parameters, uses a sleight
        /// of hand to get the logic executed at the time of rendering the activity window
        /// </summary>
        private void ShowSalesTab()
        {
            // The doubled braces survive String.Format as a JavaScript block. The script does
            // nothing when the page has no element with ID "ifrActivs".
            string script = SessionVars.ScriptEnclose( "var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) {{ifr.src = \"{0}\"; ifr.style.display=\"\";}}");
            // Each query value is URL-encoded before it is substituted, so keys with reserved
            // characters still reach Strategies.aspx intact.
            string src = "../../Tabs/Strategies.aspx?mode=edit&key={0}&currentstrategykey={1}&isscheduled={2}&geMode=1";
            src = String.Format(src, Server.UrlEncode(((MaxTabbedDialog)this.TabDialog).CurrentEntryKey), Server.UrlEncode(CurrentStrategyKey.Value), Server.UrlEncode(IsScheduled.Value));
            script = String.Format(script, src);
            // Added as a literal so the script runs when the control renders and points the iframe
            // at the strategy page.
            this.Controls.Add(new LiteralControl(script));            
        }

        /// <summary>
        /// Initializes the Competitors/Partners tab
        /// </summary>
        private void ShowCompetitorsPartnersTab()
        {            
            // Refreshes CurrentOpportunity from the dialog; nothing below reads it.
            this.CurrentOpportunity = ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry;
            
            /* Opportunity Competitors */
            btnAssignCompetitor.Attributes.Add("onclick", "GBI('" + competitorKey.ClientID + "').value=openCompetitorPicker();return true;");

            // Both lists bind to two-column tables of display text and URL-encoded key, built from
            // CreateDataRowFromAbEntry. An empty key list gives a null entry list and so an empty
            // table.
            DataTable dt = new DataTable("Competitors");
            DataColumn[] dcArray = new DataColumn[] { new DataColumn("Name"), new DataColumn("Key") };
            dt.Columns.AddRange(dcArray);

            // Fill in the competitors
            AbEntryList competitors = GetAbEntryListByKeyList(TabDialog.CompetitorsPartnersStorage.Competitors);
            
            // GetAbEntryListByKeyList returns null when no competitors are stored, so the loop is
            // skipped and the list is bound empty.
            if (competitors != null)
            {
                foreach (AbEntry entry in competitors)
                {
                    dt.Rows.Add( CreateDataRowFromAbEntry(entry,false));
                }
            }

            // The values in the list are URL-encoded keys, while the storage holds raw keys. The
            // unassign handlers URL-decode the selected value before they search the storage.
            listCompetitors.DataSource = dt.DefaultView;
            listCompetitors.DataValueField = "Key";
            listCompetitors.DataTextField = "Name";
            listCompetitors.DataBind();

           
            // As with competitors, the picker's result goes into the hidden partner key, and
            // returning true lets the postback reach btnAssignPartner_Click.
            btnAssignPartner.Attributes.Add("onclick","GBI('" + partnerKey.ClientID + "').value=openPartnerPicker();return true;");
        
            dt = new DataTable("Partners");            
            dcArray = new DataColumn[] { new DataColumn("Name"), new DataColumn("Key") };
            dt.Columns.AddRange(dcArray);

            // Fill in the partners
            AbEntryList partners = GetAbEntryListByKeyList(TabDialog.CompetitorsPartnersStorage.Partners);

            if (partners != null)
            {
                foreach (AbEntry entry in partners)
                {
                    dt.Rows.Add(CreateDataRowFromAbEntry(entry, false));
                }
            }

            listPartners.DataSource = dt.DefaultView;
            listPartners.DataValueField = "Key";
            listPartners.DataTextField = "Name";
            listPartners.DataBind();

            // Run after both lists are bound, because it reads their item counts.
            ManageUnassignButtons();
        }

        /// <summary>
        /// Enables/disables the unassign buttons
        /// </summary>
        private void ManageUnassignButtons()
        {
            // Both buttons start disabled. Each is re-enabled only with the modify right and a
            // non-empty list. For example, two competitors and no partners enable only the
            // competitor button.
            btnUnassignCompetitor.Enabled = false;
            btnUnassignPartner.Enabled = false;
            if (this.TabDialog.CurrentUser.Rights.OpportunityModify.Value)
            {
                btnUnassignCompetitor.Enabled = (listCompetitors.Items.Count > 0);
                btnUnassignPartner.Enabled = (listPartners.Items.Count > 0);                
            }
        }

        /// <summary>
        /// Initializes the Completion tab values, but not the "status-dependent" values
        /// </summary>
        private void ShowStatusTab()
        {
            // This tab prepares only the fields that do not depend on the status. The edit_mode
            // and disable_new_and_update script added below runs on the client when the control
            // renders.
            this.CurrentOpportunity = ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry;

            // The two hidden inputs are reset every time the tab is shown.
            hidPreviousComment.Value = "";
            hidAlreadyClosed.Value = "false";

            // Limits the status revenue box to numeric input. SaveStatus still strips the currency
            // symbol and spaces before it converts the text.
            MaxData.RestrictInputForDouble(fieldStatusRevenue); 

            labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";
            labelCompletionDate.Text = m_StrResMgr.GetString( -1, "FLD_OPPT_DATE") + " ";
			
		    // Shows the entry's completion comment. SaveData and SaveStatus later write the box's
		    // text back to the entry.
		    fieldComment.Text = CurrentOpportunity.CompletionComment.Value;
            labelComment.Text = CurrentOpportunity.CompletionComment.FieldLabel + ":";

			// Disable status input based on hidStatus
			if (CurrentOpportunity.Status.Value != (int) OppStatus.RealStatus.NeverLoaded)
				hidStatus.Value = OppStatus.RealToNative (CurrentOpportunity.Status.Value).ToString();
			else
				hidStatus.Value = "-1";

            // Added as a literal so these client functions run after the status controls are
            // rendered.
            string strJScript = "edit_mode(); disable_new_and_update(); ";
            this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(strJScript)));                   

            // Competitor status
            // Need to do this because the DropDownLIst can't handle ValueChanged events on postbacks
            // Note that the client side javascript will populate the dropdown list on the client
            // side, but these values will need to be saved before postback, otherwise they will be
            // lost.
            RefreshCompetitorsDropdown(CurrentOpportunity);
        }


		/// <summary>
		/// Reads a list of value enclosed into a SQL-SERVER like "LIST(1,2,3)" and return
		/// an opt list filled with database information on the whole list
		/// </summary>
		/// <param name="Keys"></param>
		/// <returns></returns>
		private AbEntryList GetAbEntryListByKeyList(ArrayList Keys)
		{
			// Builds a key string from the list. For example, the keys K1 and K2 give
			// "LIST(K1,K2)": a comma follows every key, and Substring drops the last one. An empty
			// list returns null, and every caller checks for null.
			ArrayList competitorsPartnersList = Keys;

			if (competitorsPartnersList.Count > 0)
			{
				string key = "LIST(";

				foreach (String eachkey in competitorsPartnersList)
					key = key + eachkey + ",";

				key = key.Substring(0, key.Length - 1);
				key += ")";

				// The keys are inserted into the LIST string as stored, with no encoding.
				return abAccess.ReadList(key);
			}
			return null;
		}

        /// <summary>
        /// Refreshs the dropdown
        /// </summary>
        /// <param name="CurrentOpportunity"></param>
        private void RefreshCompetitorsDropdown(Opportunity CurrentOpportunity)
        {
            // The current selection is saved before the rebind and chosen again afterwards if that
            // key is still among the assigned competitors.
            string currentCompetitors = dropdownCompetitors.SelectedValue;
            // Entries appear by name only (ShowJustName is true). A blank item is then inserted
            // first so that "no competitor" can be chosen.
            AbEntryList competitors = GetAbEntryListByKeyList(TabDialog.CompetitorsPartnersStorage.Competitors);

            DataTable dt = new DataTable("Competitors");            
            DataColumn[] dcArray = new DataColumn[] { new DataColumn("Name"), new DataColumn("Key") };
            dt.Columns.AddRange(dcArray);

            // Fill in the competitors
            if (competitors != null)
            {
                foreach (AbEntry entry in competitors)
                {
                    dt.Rows.Add( CreateDataRowFromAbEntry(entry,true));
                }
            }

            dropdownCompetitors.DataSource = dt.DefaultView;
            dropdownCompetitors.DataValueField = "Key";
            dropdownCompetitors.DataTextField = "Name";
            dropdownCompetitors.DataBind();
            dropdownCompetitors.Items.Insert( 0, new ListItem( "", "" ));

            // An empty or null previous selection, or one that is no longer listed, leaves the
            // dropdown on its default item.
            if (currentCompetitors != string.Empty && currentCompetitors != null)
            {
                ListItem existing = null;
                existing = dropdownCompetitors.Items.FindByValue( currentCompetitors);
                if (existing != null)
                {
                    existing.Selected = true;
                }
            }
        }


        /// <summary>
        /// Returns a generic data row with the name value of the entry with the possible addendum
        /// of their full locality address.
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="ShowJustName"></param>
        /// <returns></returns>
        private object[] CreateDataRowFromAbEntry(AbEntry entry, bool ShowJustName)
		{
			string displayString;
            // For ShowJustName false, the text is the full name, then ", city", then ", state",
            // each part added only when present. For example, name N, city C and state S give "N,
            // C, S".
            displayString = entry.FullName.Value;
			if(!ShowJustName){
                if (entry.CurrentAddress.City.Value != "")
                {
                    // The name is trimmed to 80 characters before the city is added. The text is
                    // trimmed again to 100 characters before the state is added.
                    displayString = MaxData.TrimLongString(displayString, 80);
                    displayString = displayString + ", " + entry.CurrentAddress.City.Value;
                }
                if (entry.CurrentAddress.StateProvince.Value != "")
                {
                    displayString = MaxData.TrimLongString(displayString, 100);
                    displayString = displayString + ", " + entry.CurrentAddress.StateProvince.Value;
                }			
			}
			// The order matches the Name and Key columns of the tables this feeds. The key is
			// URL-encoded here, so every list value needs UrlDecode before it is compared with
			// stored keys.
			object[] dataValuePair = new object[] {displayString, Server.UrlEncode(entry.Key) };
			return dataValuePair;
		}


        /// <summary>
        /// Renders javascript variables for the possible reason types
        /// </summary>
        private void PrepareReasonsLists()
        {
            // Builds one script block that the client status UI reads. It holds a reason array for
            // each real status from 3 through 6, plus the current reason value.
            string jscriptClientScript = "<script language=\"JavaScript\">";
            for (int index = 3; index < 7; index++)
            {
                string entryRoot = "";
                // Each array is named after the native form of the status. For example, two
                // reasons give reasonList_X[0] and reasonList_X[1], each a pair of display text
                // and value.
                OptionList oplReasons = ((MaxTabbedOpportunityDialog)TabDialog).oppAccess.GetReasonListForStatus(index);
                string listName = "", currentJScript = ""; 

                listName = "reasonList_" + OppStatus.RealToNative(index);

                jscriptClientScript += ("var " + listName + " = new Array();");

                int oplCounter = 0;
                foreach (Option reasonOption in oplReasons)
                {
                    // The display text is HTML-encoded; the value is inserted as it stands.
                    entryRoot = (listName + "[{0}] = [\"{1}\",\"{2}\"];");
                    // Need to do this because sometimes localizable characters will be in the picklist value than need to be encoded
                    currentJScript += String.Format(entryRoot, oplCounter,
                                                    Server.HtmlEncode(reasonOption.DisplayValue),
                                                    reasonOption.FieldValue);
                    ++oplCounter;
                }

                jscriptClientScript += currentJScript;
            }

            int tmpReasonID;
            string tmpReasonIDStr;

            try
            {
                // The posted reason takes priority over the stored one. A posted value that cannot
                // be converted throws, the catch runs, and currentReasonValue is simply not
                // declared.
                tmpReasonIDStr = Request.Form[this.fieldReason.UniqueID];
                if (!MaxData.IsNullOrIsEmpty(tmpReasonIDStr))
                    tmpReasonID = Convert.ToInt32(tmpReasonIDStr);
                else
                    tmpReasonID = this.TabDialog.CurrentEntry.Reason.Value;
                jscriptClientScript += String.Format("var currentReasonValue = \"{0}\";", tmpReasonID);
            }
            catch // if you don't care just don't have the variable set
            {
            }            

            jscriptClientScript += "</script>";

            // Added as a literal control on every request, because Page_Load calls this on first
            // loads and postbacks alike.
            this.Controls.Add(new LiteralControl(jscriptClientScript));
        }

        
        /// <summary>
        /// Sets the panel visible for the page based on the panel.  Static "text" is converted to method calls.
        /// </summary>
        /// <param name="whichPanel"></param>
        private void SetPanelVisible(Panels whichPanel)
        {
            // Set all the controls invisible
            panelBasicInfo.Visible = false;
            panelViewUDFs.Visible = false;
            panelSales.Visible = false;
            panelCompPartns.Visible = false;            
            panelStatus.Visible = false;

			// HACK: Only in the Global edit, we need to explicility call SaveData() whenever we
			// switch from tab to tab.
            btnSubTabBI.CssClass = CssTabClass;
            btnSubTabUDFs.CssClass = CssTabClass;
            btnSales.CssClass = CssTabClass;
            btnCompPartns.CssClass = CssTabClass;            
            btnStatus.CssClass = CssTabClass;

            // Saves between hiding and showing, so the tab being shown reads an entry that already
            // holds the values just posted. For example, ShowStatusTab reads Status and
            // CompletionComment.
            SaveData();

            // Now set the desired panel visible and save its value            
            switch (whichPanel)
            {
                // Only the tabs with dynamic content (UDFs, Sales, Competitors/Partners, Status)
                // call a Show method here. The basic-info controls were already rebuilt in
                // Page_Load.
                case Panels.BasicInfo:
                    panelBasicInfo.Visible = true;
                    btnSubTabBI.CssClass = CssSelectedTabClass;
                    break;
                case Panels.UDFs:
                    panelViewUDFs.Visible = true;
                    btnSubTabUDFs.CssClass = CssSelectedTabClass;
                    ShowUDFsTab();
                    break;
                case Panels.Sales:
                    panelSales.Visible = true;
                    btnSales.CssClass = CssSelectedTabClass;
                    ShowSalesTab();
                    break;
                case Panels.CompetitorsPartners:
                    panelCompPartns.Visible = true;
                    btnCompPartns.CssClass = CssSelectedTabClass;
                    ShowCompetitorsPartnersTab();
                    break;
                case Panels.Status:
                    panelStatus.Visible = true;
                    btnStatus.CssClass = CssSelectedTabClass;
                    ShowStatusTab();
                    break;

            }
        }
		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs before base.OnInit. The child controls from the markup already
		/// exist by this point, so their texts can be set.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings ();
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
		#endregion

		/// <summary>
		/// Before switching back to basic info, this shows the status decided on the status tab,
		/// locks the close date unless the opportunity is still working, and brings the completion
		/// date into the close-date list.
		/// </summary>
		protected void btnSubTabBI_Click(object sender, System.EventArgs e)
		{
			((MaxTabbedDialog)TabDialog).SaveContentData();

			// Set the status of opp when select tab on basic info.
            if ((hidStatus.Value == String.Empty) || (hidStatus.Value == "-1"))
			{
				// With no status, the status text is cleared and the close date can be edited.
				fieldStatus.Text		  = "";
				ddlCloseDate.Enabled	  = true;
                ddlCloseDateBtn.Visible = true;
			}
			else
			{
                int iStatus;

                try
                {
                    // A non-numeric hidStatus becomes an exception whose message includes the bad
                    // value.
                    iStatus = OppStatus.NativeToReal(System.Convert.ToInt32(hidStatus.Value));
                }
                catch
                {
                    throw new Exception("hidStatus has invalid value: " + hidStatus.Value);
                }

				// The close date is locked for every status except Working, which unlocks it again
				// below.
				ddlCloseDate.Enabled	= false;
                ddlCloseDateBtn.Visible = false;

				switch((OppStatus.RealStatus)iStatus)
				{
                    case OppStatus.RealStatus.Won:		
						fieldStatus.Text   = interfaceStringWon;
						// Won copies the revenue entered on the status tab into the basic revenue
						// box. btnStatus_Click copies it the opposite way.
						fieldRevenue.Text  = fieldStatusRevenue.Text; 	
						break;
					case OppStatus.RealStatus.Lost:		
						fieldStatus.Text = interfaceStringLost;           
						break;
                    case OppStatus.RealStatus.Abandoned:
                        fieldStatus.Text = interfaceStringAbandoned;
                        break;	
    				case OppStatus.RealStatus.Suspended:
                        fieldStatus.Text = interfaceStringSuspended;
						break;
					case OppStatus.RealStatus.Working:		
						fieldStatus.Text = interfaceStringInProgress;		
						ddlCloseDate.Enabled = true;
                        ddlCloseDateBtn.Visible = true;
						break;
				}

			}
            // The completion date is parsed and reformatted as a short date. Any failure is
            // ignored by the catch, including an unparsable date or an empty list, where Items[-1]
            // throws.
            if (this.fieldCompletionDate.Enabled)
            {
                try
                {
                    DateTime tmpDate = Convert.ToDateTime(this.fieldCompletionDate.Text);
                    string strDate = tmpDate.ToShortDateString();
                    // If the last close-date item holds a real value, it is overwritten. Otherwise
                    // a new item is appended and selected. Either way the list ends with one
                    // completion date, not a growing run of them.
                    string strLastItemValue = ddlCloseDate.Items[ddlCloseDate.Items.Count - 1].Value;

                    if ((!string.IsNullOrEmpty(strLastItemValue)) && (strLastItemValue != "___RemoveItem___"))
                    {
                        ddlCloseDate.Items[ddlCloseDate.Items.Count - 1].Value = strDate;
                        ddlCloseDate.Items[ddlCloseDate.Items.Count - 1].Text = strDate;
                    }
                    else
                    {
                        ddlCloseDate.Items.Add(new ListItem(strDate, strDate));
                        ddlCloseDate.SelectedIndex = ddlCloseDate.Items.Count - 1;
                    }
                    // Stored so that ShowBasicInfoTab can re-add this date after its next rebind.
                    this.hidCloseDate.Value = strDate;
                }
                catch
                {
                }
            }

			SetPanelVisible(Panels.BasicInfo);
		}


		/// <summary>
		/// Each tab handler first calls SaveContentData on the dialog and then switches panels.
		/// SetPanelVisible then runs this control's SaveData as well.
		/// </summary>
		protected void btnSubTabUDFs_Click(object sender, System.EventArgs e)
		{
            ((MaxTabbedDialog)TabDialog).SaveContentData();
            SetPanelVisible(Panels.UDFs);			
		}

		protected void btnSales_Click(object sender, System.EventArgs e)
		{
            ((MaxTabbedDialog)TabDialog).SaveContentData();			
            SetPanelVisible(Panels.Sales);			
		}

		protected void btnCompPartns_Click(object sender, System.EventArgs e)
		{
            ((MaxTabbedDialog)TabDialog).SaveContentData();			
            SetPanelVisible(Panels.CompetitorsPartners);			
		}

		/// <summary>
		/// Prepares the status tab from values entered on the basic-info tab, then shows it.
		/// </summary>
		protected void btnStatus_Click(object sender, System.EventArgs e)
		{
			((MaxTabbedDialog)TabDialog).SaveContentData();

			// Set the "Revenue" text-box to the basic info revenue value when selecting
			// the "Won" status.			
			if (hidStatus.Value != String.Empty && hidStatus.Value != "-1")
			{
                // Unlike btnSubTabBI_Click, this conversion is not in a try, so non-numeric text
                // raises the FormatException itself.
                int iStatus = OppStatus.NativeToReal(System.Convert.ToInt32(hidStatus.Value));

				// For Won, the basic revenue is shown as the status revenue, which SaveStatus then
				// writes to ActualRevenue.
				if (iStatus == System.Convert.ToInt32(OppStatus.RealStatus.Won))
					fieldStatusRevenue.Text = fieldRevenue.Text; 								
			}

            // An empty or unparsable hidCloseDate leaves the completion date box empty.
            if (this.fieldCompletionDate.Enabled)
            {
                String strCloseDate;
                try
                {
                    strCloseDate = Convert.ToDateTime(this.hidCloseDate.Value).ToShortDateString();
                }
                catch
                {
                    strCloseDate = "";
                }
                this.fieldCompletionDate.Text = strCloseDate;
            }

			SetPanelVisible(Panels.Status);
		}

		/// <summary>
		/// Adds the picked key to the shared competitor storage and to both the list and the "lost
		/// to" dropdown. Empty and "undefined" picks are ignored, but the unassign buttons are
		/// still refreshed.
		/// </summary>
		protected void btnAssignCompetitor_Click(object sender, System.EventArgs e)
		{
			if (competitorKey.Value != "" && competitorKey.Value != "undefined")
			{
				// The storage keeps the raw key, while the list item below gets the URL-encoded
				// key from CreateDataRowFromAbEntry.
				TabDialog.CompetitorsPartnersStorage.Competitors.Add(competitorKey.Value);

				AbEntry selectedEntry = MaxData.getEntryByKey(abAccess, competitorKey.Value);
				object [] row = CreateDataRowFromAbEntry(selectedEntry, false);
				string name = row[0] as string;
				string key = row[1] as string;				
				ListItem selectedValue = new ListItem(name, key);

                listCompetitors.Items.Add(selectedValue);

                // An empty dropdown first gets its blank item, so the new competitor is never the
                // only choice.
                if (dropdownCompetitors.Items.Count == 0)
                {
                    dropdownCompetitors.Items.Insert(0, new ListItem("", ""));
                }
                dropdownCompetitors.Items.Add(selectedValue);
			}
            ManageUnassignButtons();
		}

        /// <summary>
        /// Disassociates Ids from related competitors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUnassignCompetitor_Click( object sender, System.EventArgs e )
        {
            // With an empty list the button is disabled. With no selection the user gets a
            // localized alert. Neither case changes the storage.
            if (listCompetitors.Items.Count == 0)
            {
                this.btnUnassignCompetitor.Enabled = false;
                return;
            }
            else if (listCompetitors.SelectedIndex == -1)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_OPPT_UNASSIGN_COMPETITOR"));
                return;
            }

            // List values are URL-encoded, so the value is decoded before it is compared with the
            // raw keys in storage.
            string unassignValue = Server.UrlDecode(listCompetitors.SelectedItem.Value);

            // Only the first matching key is removed. If a key was assigned twice, one copy stays
            // in storage.
            for (int index = 0; index < TabDialog.CompetitorsPartnersStorage.Competitors.Count; index++)
            {
                string competitor = TabDialog.CompetitorsPartnersStorage.Competitors[index] as string;
                if (competitor == unassignValue)
                {
                    TabDialog.CompetitorsPartnersStorage.Competitors.RemoveAt(index);
                    break;
                }
            }

            // The dropdown is searched with the decoded value, while CreateDataRowFromAbEntry gave
            // its items encoded values. For keys that encoding changes, the match is null, which
            // the null check below allows for.
            ListItem matchingValue = dropdownCompetitors.Items.FindByValue(unassignValue);
            listCompetitors.Items.Remove(listCompetitors.SelectedItem);
            if (matchingValue != null)
            {
                dropdownCompetitors.Items.Remove(matchingValue);
            }
                        
            ManageUnassignButtons();
        }



		/// <summary>
		/// Works like competitor assignment but touches only the partner list and storage, because
		/// partners have no "lost to" dropdown.
		/// </summary>
		protected void btnAssignPartner_Click(object sender, System.EventArgs e)
		{
			if (partnerKey.Value != "" && partnerKey.Value != "undefined")
			{
				TabDialog.CompetitorsPartnersStorage.Partners.Add(partnerKey.Value);

				AbEntry selectedEntry = MaxData.getEntryByKey(abAccess, partnerKey.Value);
				object [] row = CreateDataRowFromAbEntry(selectedEntry, false);
				string name = row[0] as string;
				string key = row[1] as string;				
				ListItem selectedValue = new ListItem(name, key);
                
                listPartners.Items.Add(selectedValue);
			}

            ManageUnassignButtons();
		}


		/// <summary>
		/// Works like competitor unassignment, except that no dropdown has to stay in step.
		/// </summary>
		protected void btnUnassignPartner_Click(object sender, System.EventArgs e)
		{
            if (listPartners.Items.Count == 0)
            {
                this.btnUnassignPartner.Enabled = false;
                return;
            }
            else if (listPartners.SelectedIndex == -1)
            {
                SessionVars.Alert(this.Page, this.m_StrResMgr.GetString(-1, "MSG_OPPT_UNASSIGN_PARTNER"));
                return;
            }
			string unassignValue = Server.UrlDecode(listPartners.SelectedItem.Value);

			for (int index = 0; index < TabDialog.CompetitorsPartnersStorage.Partners.Count; index++)
			{
				string competitor = TabDialog.CompetitorsPartnersStorage.Partners[index] as string;

				if (competitor == unassignValue)
				{
					TabDialog.CompetitorsPartnersStorage.Partners.RemoveAt(index);
					break;
				}
			}            
            listPartners.Items.Remove(listPartners.SelectedItem);
            ManageUnassignButtons();
        }

        /// <summary>
        /// Reruns ShowContactName so the name box reflects the hidContactKey the picker has just
        /// set.
        /// </summary>
        protected void btnContact_Click(object sender, System.EventArgs e)
		{
            ShowContactName();
        }

        /// <summary>
        /// Adds the contact returned by the individual picker as the last item of ddlContactName
        /// and selects it. A previous pick is replaced rather than added to.
        /// </summary>
        protected void btnPickupContact_Click(object sender, System.EventArgs e)
        {
            // Empty and "undefined" picker results leave the list untouched.
            if (SelectedContactKey.Value != "" && SelectedContactKey.Value != "undefined")
            {
                string cntName;
                string cntKey = SelectedContactKey.Value;

                cntName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, cntKey));

                // if no field was set before, remove the empty field.
                if (ddlContactName.Items[1].Value == "___RemoveItem___")
                {
                    // When item 1 is the remove marker, the previous pick sits at index 2. For
                    // example, ["", "___RemoveItem___", "Old"] loses "Old", and the new contact
                    // becomes index 2. Items[1] assumes the list has at least two items.
                    if (ddlContactName.Items.Count == 3)
                    {
                        ddlContactName.Items.Remove(ddlContactName.Items[2]);
                    }
                }
                else if (ddlContactName.Items.Count == 2)
                {
                    ddlContactName.Items.Remove(ddlContactName.Items[1]);
                }

                // The picked contact is shown by its address-book name and keyed by its entry key.
                ddlContactName.Items.Add(new ListItem(cntName, cntKey));
                ddlContactName.SelectedIndex = ddlContactName.Items.Count - 1;
            }
        }
		

		/// <summary>
		/// A team change rebuilds the owner list. The owner's default becomes the current user, if
		/// present.
		/// </summary>
		protected void fieldSalesTeam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowLeaders();
		}

		protected void btnProduct_Click(object sender, System.EventArgs e)
		{
        }


        protected void btnCategory_Click(object sender, System.EventArgs e)
        {            
        }


		/// <summary>
		/// Save dialog data from controls to object.
		/// </summary>
		/// <returns>Returns True when the save succeeds.</returns>
		public override bool SaveData()
		{
			// Copies every tab's control values onto the dialog's CurrentEntry. Several writes sit
			// in empty catches, so a field that cannot be modified or text that cannot be
			// converted leaves that field unchanged. Only SaveDate on the close date and
			// SaveStatus on an invalid status let an exception out. It always returns true.
			base.SaveData();

			int saveValue = 0;

			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ContactKey.Value = hidContactKey.Value;
			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Objective.Value = fieldObjective.Text;
			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Comment.Value = fieldDescription.Text;						
           
            // The strategy key changes which fields are modifiable. Adjusting them before the
            // writes below lets those writes follow the selected strategy.
            if (this.CurrentStrategyKey.Value != "GE_DO_NOT_MODIFY" && this.CurrentStrategyKey.Value != String.Empty)
            {
                this.TabDialog.AdjustFieldModifiability(this.CurrentStrategyKey.Value);
            }

            // The close date is written only when text is present. An exception from SaveDate here
            // is not caught and leaves SaveData.
            if (fieldCloseDate.Text != String.Empty )
			{
                this.SaveDate(((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.CloseDate, fieldCloseDate);				
			}
			
			// An empty start date stores a fixed date literal rather than clearing the field.
			// Failures are ignored.
			if (fieldStartDate.Text   == String.Empty)
				try{((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.StartDate.DateValue = "1900-01-01";}
				catch{}	// not modifiable				
			else
                try
                {
                    this.SaveDate(((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.StartDate, fieldStartDate);
                }
                catch { }

			
			// An empty cost stores 0. Any other text goes through SaveStringAsDouble, and its
			// format and range exceptions are swallowed here.
			if (fieldCost.Text   == String.Empty)
				try{((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Cost.Value = 0;}
				catch{}	// not modifiable
			else			
				try
                { 
                    this.SaveStringAsDouble(((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Cost, fieldCost);
                }
                catch { }

			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.NextAction.Value = fieldNextAction.SelectedValue;
			
			// Save Corporate currency here..
			if (0 < ((MaxTabbedOpportunityDialog)TabDialog).oppAccess.ReadCorporateCurrencyKey().Length)
				((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.RevenueCurrencyKey.Value = fieldRevenueCurrency.SelectedValue;
			
			// The blank stage item makes Convert.ToInt32 throw, so ProbabilityClosing keeps its
			// value.
			try
			{	saveValue = System.Convert.ToInt32(fieldStage.SelectedValue);
				((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ProbabilityClosing.Value = saveValue;}
			catch{}	// not modifiable	

			try
			{	((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ForecastRevenue.Value = System.Convert.ToDouble(fieldRevenue.Text);
				if(fieldRevenue.Text ==  String.Empty)((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ForecastRevenue.Value = 0;}
			catch{}	// Either not modifiable or empty text

			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Team.Value = fieldSalesTeam.SelectedValue;
			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.TeamLeader.Value = fieldOwner.SelectedValue;
			// An empty strategy key leaves the entry's strategy as it was.
			if (CurrentStrategyKey.Value != String.Empty)
				((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Strategy.Value = CurrentStrategyKey.Value;

			((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.CompletionComment.Value = fieldComment.Text;

			// The reason from the dropdown is written here. SaveStatus may overwrite it with the
			// posted form value for closed statuses.
			try { ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Reason.Value =  System.Convert.ToInt32(fieldReason.SelectedValue); }
			catch { }
            
			// Call this last because it's the opportunity status that transitions UDF fields from 
			// modifiable to read-only (or visa versa)
			SaveConfidenceRating();
			SaveStatus();
		

			// Callers cannot tell a partial save from a full one, because every path that returns
			// reaches this line.
			return true;

		}

        /// <summary>
        /// Parses a currency text into an MxDouble field, checking it against the field's range.
        /// Format and range errors throw localized messages that name the field.
        /// </summary>
        private bool SaveStringAsDouble(MxDouble dblDest, TextBox oTextBox)
        {
            // Empty text leaves the field unchanged and counts as success.
            if (oTextBox.Text == string.Empty) return true; // to prevent repetitive "empty/invalid" error messages.

            double dValue = 0;

            try 
			{
				// The current culture's currency symbol and all spaces are removed first. For
				// example, "$1 200.50" under a dollar culture becomes "1200.50" and then 1200.5.
				dValue = System.Convert.ToDouble(oTextBox.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ",""));
			}
            catch 
			{
				string DiagnosticStr;
				DiagnosticStr = String.Format (m_StrResMgr.GetString( -1, "MSG_OPPT_INVALID_DATA_FORMAT"), dblDest.FieldLabel);
				throw new Exception (DiagnosticStr); 
			}

			// check range.
			if (dblDest.MinimumValue > dValue)
			{
				string DiagnosticStr;
				// The limits in the message are formatted as currency in the current culture.
				DiagnosticStr = String.Format (m_StrResMgr.GetString( -1, "MSG_OPPT_RANGE_TOO_SHORT"), dblDest.FieldLabel, dblDest.MinimumValue.ToString("C"));
				throw new Exception (DiagnosticStr);
			}
			if (dblDest.MaximumValue < dValue)
			{
				string DiagnosticStr;
				DiagnosticStr = String.Format (m_StrResMgr.GetString( -1, "MSG_OPPT_RANGE_TOO_LONG"), dblDest.FieldLabel, dblDest.MaximumValue.ToString("C"));
				throw new Exception (DiagnosticStr);
			}

            try
            {
                // Fields that cannot be modified are skipped without error. A failed assignment is
                // rethrown wrapped, with the field label as its message.
                if (dblDest.Modifiable)
                {
                    dblDest.Value = dValue;
                }
            }
            catch (Exception e)
            {
                throw new Exception(dblDest.FieldLabel, e);
            }

            return true;
        }

        /// <summary>
        /// Writes a date box into an MxDateTime. A field that cannot be modified is left alone and
        /// counts as success.
        /// </summary>
        private bool SaveDate(MxDateTime mxDateTime, TextBox oTextBox)
        {                        
            if (!mxDateTime.Modifiable)
                return true;

            if (oTextBox.Text != String.Empty)
            {
                try
                {
                    // Parse failures are rethrown wrapped, with the field label as the message, so
                    // the caller can report which field failed.
                    mxDateTime.DateValue = MaxData.ParseStringToMxDate(oTextBox.Text);
                }
                catch (Exception e)
                {
                    throw new Exception(mxDateTime.FieldLabel, e);
                }
            }
            else
            {
                try
                {
                    // Empty text clears the date. A failure to clear is ignored.
                    mxDateTime.DateValue = String.Empty;
                }
                catch
                {
                }
            }

            return true;
        }

        /// <summary>
        /// A blank confidence selection leaves the UDF untouched.
        /// </summary>
        private void SaveConfidenceRating()
        {
            if (fieldConfidence.SelectedValue != String.Empty)
            {
                foreach (UdfDefinition udfDef in TabDialog.SystemUDFs)
                {
                    // Only the first system UDF definition with type ID 60045 is updated.
                    if (udfDef.TypeId == 60045)
                    {
                        PrepareConfidenceRatingToSave(udfDef);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Performs the save operation for a current status
        /// </summary>
        private void SaveStatus()
        {
            /* The CurrentEntry has to exist (and have right access rights)
             * for the function to work, else method calls revert to exception
             * silently checking field "modifiable"...
             **/

            // Get the status from the hidden control
            if ((hidStatus.Value == String.Empty) || (hidStatus.Value == "-1"))
			{
                ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Status.Value = (int)OppStatus.RealStatus.NeverLoaded;
				// No status, or "-1", resets Status to NeverLoaded and skips the revenue, lost-to
				// and completion writes. This happens even when Status cannot be modified.
				return;
			}

            // A status that cannot be modified ends the method before any status-dependent field
            // is written.
            if (!((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Status.Modifiable)
                return;

            int iStatus;

            try
            {
                // A non-numeric hidStatus throws a message naming the value, and that exception
                // propagates out of SaveData.
                iStatus = OppStatus.NativeToReal(System.Convert.ToInt32(hidStatus.Value));
            }
            catch
            {
                throw new Exception("hidStatus has invalid value: " + hidStatus.Value);
            }

            ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Status.Value = iStatus;

            // For any status other than Won, the status-tab revenue becomes the forecast revenue.
            // Conversion failures are ignored.
            if (iStatus != System.Convert.ToInt32(OppStatus.RealStatus.Won))
            {
                try
                {
                    if (((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ForecastRevenue.Modifiable)
                    {
                        ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ForecastRevenue.Value = System.Convert.ToDouble(fieldStatusRevenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", ""));
                    }
                }
                catch
                {
                }
            }

            // "Actual revenue" value is set only for the Won state
            if (iStatus == System.Convert.ToInt32(OppStatus.RealStatus.Won))
            {
                try
                {
                    // For Won, the status revenue becomes the actual revenue, and the forecast is
                    // then copied from it. For example, "5000" sets both to 5000. Each write is
                    // skipped where that field cannot be modified.
                    if (((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ActualRevenue.Modifiable)
                    {
                        ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ActualRevenue.Value = System.Convert.ToDouble(fieldStatusRevenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", ""));
                    }
                    if (((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ForecastRevenue.Modifiable)
                    {
                        ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ForecastRevenue.Value = ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.ActualRevenue.Value;
                    }
                }
                catch
                {
                }
            }

            if (iStatus == System.Convert.ToInt32(OppStatus.RealStatus.Lost))
            {
                try
                {
                    // The blank first item has index 0, so choosing it still passes this check and
                    // stores an empty LostTo.
                    if (dropdownCompetitors.SelectedIndex != -1)
                    {
                        ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.LostTo.Value = (Server.UrlDecode(dropdownCompetitors.SelectedValue));
                    }
                }
                catch
                {
                }
            }

            // Set the completion date, where needed
            if ((iStatus != System.Convert.ToInt32(OppStatus.RealStatus.Working)) &&
                (iStatus != System.Convert.ToInt32(OppStatus.RealStatus.NeverLoaded)) &&
                (iStatus != System.Convert.ToInt32(OppStatus.RealStatus.New)))
            {
                try
                {
                    // Completion fields are written only for statuses other than Working,
                    // NeverLoaded and New. For those, a non-empty completion date becomes the
                    // entry's close date.
                    if (fieldCompletionDate.Text != "")
                    {
                        ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.CloseDate.DateValue = MaxData.ParseStringToMxDate(fieldCompletionDate.Text);
                    }
                }
                catch
                {
                }

                try
                {
                    // The reason is read straight from the posted form. A zero value is ignored,
                    // so it does not overwrite the reason SaveData set from the dropdown.
                    if (Request.Form[this.fieldReason.UniqueID] != null && Request.Form[this.fieldReason.UniqueID] != "")
                    {
                        int tmpReasonID = Convert.ToInt32(Request.Form[this.fieldReason.UniqueID]);
                        if (tmpReasonID != 0)
                            ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.Reason.Value = tmpReasonID;
                    }
                }
                catch
                {
                }                

                try
                {
                    // The comment is written only when it is non-empty and fits the field's
                    // maximum length. Longer text is silently not saved.
                    if (fieldComment.Text.Length <= ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.CompletionComment.MaximumCharacters &&
                        fieldComment.Text != "")
                    {
                        ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry.CompletionComment.Value = fieldComment.Text;
                    }
                }
                catch
                {
                }
            }
        }



		/// <summary>
		/// Prepares the UDF for saving by selecting the confidence rating value fromt he optionlist
		/// nd moving it into the udf
		/// </summary>
		/// <param name="udfDef"></param>
		/// <returns></returns>
        private UdfDefinition PrepareConfidenceRatingToSave(UdfDefinition udfDef)
		{
			// Bit 2 is always set on UserInt. Bit 1 is added only when the definition had no field
			// and a new empty field is created for it.
			MxField mxField = udfDef.Field;
			udfDef.UserInt |= 2;
			if (udfDef.Field == null)
			{
				mxField = udfDef.NewEmptyField(true);
				udfDef.UserInt |= 1;
			}
			// The cast assumes the confidence field is an MxTable; any other field type throws
			// InvalidCastException.
			MxTable       mxTable = (MxTable) mxField;

			// Clears the table, then copies in every definition item whose FieldValue equals the
			// selected value. For example, choosing "3" keeps only the items whose value is "3".
			// The definition is returned but SaveConfidenceRating ignores it.
			mxTable.Items.Clear();
            MyUdf myUdf = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60045);
			for (int x = 0; x < myUdf.definition.Items.Count; x++)
			{
				if (myUdf.definition.Items.Item(x).FieldValue == fieldConfidence.SelectedValue)
				{
					mxTable.Items.Add (myUdf.definition.Items.Item(x));	
				}
			}
			return udfDef;
		}

        /// <summary>
        /// Re-renders the UDF tree with or without hidden fields when the checkbox changes.
        /// </summary>
        protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
        {
            GlobalEditHelper ge = new GlobalEditHelper(this.Server, this.Page);
            ge.DisplayUdf(tvwUdfs, this.TabDialog.RegularUDFs, chkShowHidden.Checked, ((MaxTabbedDialog)this.TabDialog).CurrentEntryKey);
        }

        /// <summary>
        /// Restores the viewstate of basic info tab controls.  Necessary because the UpdatePanel causes
        /// the controls objects to be recreated which causes them to lose state.
        /// </summary>
        protected void RestoreTabViewState_BI()
        {
            // Restores each basic-info control through the inherited RestoreCtrlValue after
            // ShowBasicInfoTab has rebound the lists.
            this.RestoreCtrlValue(this.SelectedContactKey);
            RestoreCtrlValue(this.mcbObjective);
            RestoreCtrlValue(fieldStage);
            RestoreCtrlValue(this.ddlStartDate);
            RestoreCtrlValue(this.ddlCloseDate);
            RestoreCtrlValue(fieldConfidence);
            RestoreCtrlValue(fieldRevenue);
            RestoreCtrlValue(fieldCost);
            RestoreCtrlValue(fieldSalesTeam);
            RestoreCtrlValue(fieldOwner);
            RestoreCtrlValue(fieldNextAction);

            // The product and category boxes are always re-read from their system UDFs, because
            // they have no value of their own to restore.
            fieldProduct.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60028).DisplayValue;
            fieldCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60025).DisplayValue;

            this.RestoreCtrlValue(fieldDescription);

            // The contact list holds only bound items, so a stored contact key is added back as an
            // item, using its address-book name, before its selection is restored. The remove
            // marker and blank keys are not added.
            if (((MaxTabbedDialog)TabDialog).MainContentDataStorage[this.CtrlKey(ddlContactName)] != null)
            {
                string selectedId = ((MaxTabbedDialog)TabDialog).MainContentDataStorage[this.CtrlKey(ddlContactName)].ToString();
                if ((string.Compare(selectedId, "___RemoveItem___", true) != 0) &&
                    (!string.IsNullOrEmpty(selectedId.Trim())))
                {
                    string selectedText = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, selectedId));
                    ddlContactName.Items.Add(new ListItem(selectedText, selectedId));
                }

                RestoreCtrlValue(ddlContactName);
            }

            // A stored start date is appended as an item unless it is the remove marker, blank, or
            // already selected (compared ignoring case). Restoring again afterwards gives the
            // stored value an item to match. The close date below follows the same steps.
            if (((MaxTabbedDialog)TabDialog).MainContentDataStorage[this.CtrlKey(ddlStartDate)] != null)            
            {
                string selectedId = ((MaxTabbedDialog)TabDialog).MainContentDataStorage[this.CtrlKey(ddlStartDate)].ToString();
                if ((string.Compare(selectedId, "___RemoveItem___", true) != 0) &&
                    (!string.IsNullOrEmpty(selectedId.Trim())) &&
                     (string.Compare(selectedId, this.ddlStartDate.SelectedValue, true) != 0))
                {                    
                    ddlStartDate.Items.Add(new ListItem(selectedId, selectedId));                    
                }

                RestoreCtrlValue(ddlStartDate);
            }

            if (((MaxTabbedDialog)TabDialog).MainContentDataStorage[this.CtrlKey(ddlCloseDate)] != null)
            {
                string selectedId = ((MaxTabbedDialog)TabDialog).MainContentDataStorage[this.CtrlKey(ddlCloseDate)].ToString();
                if ((string.Compare(selectedId, "___RemoveItem___", true) != 0) &&
                    (!string.IsNullOrEmpty(selectedId.Trim())) &&
                    (string.Compare(selectedId, this.ddlCloseDate.SelectedValue, true) != 0))
                {
                    ddlCloseDate.Items.Add(new ListItem(selectedId, selectedId));                    
                }

                RestoreCtrlValue(ddlCloseDate);
            }            
        }
	}
}
