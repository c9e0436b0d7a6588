/*
 * Serves a mobile page that reassigns a customer-service case to another user, with a new status
 * and an optional note. Page_Load checks access and the modify right, then loads the case from the
 * "key" parameter and opens the data-access objects on every request. Only the first request fills
 * the labels, the two selection lists and the action choice. The OK handler either leaves the
 * chosen values in session entries and goes to the case actions page, or assigns the case directly
 * and returns to the case details. Cancel returns to the details page without changes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.CSCases
{
    public partial class AssignCase : System.Web.UI.MobileControls.MobilePage
    {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel AssignCasePanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;

        /// <summary>
        /// Holds the case key read from the "key" request parameter; it also builds the redirect
        /// URLs.
        /// </summary>
        private Encodable CurrentKey;
        private AddressBookMaster abMaster;
        private CSCase CurrentCase;
        private CSCaseAccess caseAccess;
        private OptionAccess optAccess;
        private User CurrentUser;
        private UserAccess userAccess;
        
        private StrResourceMgr m_StrMgr;
    
        /// <summary>
        /// These strings are filled in SetInterfaceStrings and reach the markup's binding
        /// expressions only through its DataBind call.
        /// </summary>
        protected string interfaceStringTitle = "";    
        protected string interfaceStringAssignment = "";   
        protected string interfaceStringActions = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";


        private void SetInterfaceStrings()
        {
            // The resource manager is read from the session without a check; Page_Load calls this
            // before the rights check, so the no-rights message can already use m_StrMgr.
            m_StrMgr = (StrResourceMgr)Session["StringResourceMgr"];
            interfaceStringTitle = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_CASE"); 
            interfaceStringAssignment = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNMENT");
            interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_ACTIONS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");  
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // This runs on every request, postbacks included, so binding expressions always see
            // the localized strings.
            DataBind(); // execute DataBinding for all controls on the page/form
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blCSCaseAssignCasePage");

            CurrentKey = new Encodable(this, "key");
            SetInterfaceStrings();
            bool CheckRights;

            CheckRights = SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value;
            // Without the modify right the user is sent to the no-rights page with a localized
            // message, and no case or data-access object is created.
            if (!CheckRights)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
                return;
            }
            var sessKey = SessionManagement.LoginString(this);

            abMaster = SessionManagement.ABMaster(this);
            caseAccess = abMaster.CreateCSCaseAccess( sessKey ); 

            // The case is loaded on postbacks too, because btnOk_OnClick reads its ParentKey and
            // ContactKey and passes it to Assign.
            CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);

            optAccess = abMaster.CreateOptionAccess(sessKey);
            userAccess = abMaster.CreateUserAccess(sessKey);
            CurrentUser = SessionManagement.CurrentUser(this);

            // The lists are filled only on the first request; PopulateDropDownLists resets
            // SelectedIndex to 0, so refilling on postback would replace the user's choices before
            // the click handler reads them.
            if (IsPostBack) return;
            PreparePage();
            PopulateDropDownLists();
            SetActions();
        }

        /// <summary>
        /// The contact and current-assignee rows are hidden rather than left blank when the case
        /// has no value for them.
        /// </summary>
        private void PreparePage()
        {
            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblCaseNumber")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_NUMBER") ;
            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("caseNumber")).Text = CurrentCase.CaseNumber.Value;
            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblCompanyIndividual")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("companyIndividual")).Text = CurrentCase.ParentName.Value;

            if (!string.IsNullOrEmpty(CurrentCase.ContactName.Value)) {
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblContact")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CONTACT");
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("contact")).Text         = CurrentCase.ContactName.Value;
            }else
            {
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblContact")).Visible = false;
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("contact")).Visible = false;
            }
            // The user key stored in AssignedTo is shown as a display name looked up through
            // userAccess.
            if (!string.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CURRENTLY_ASSIGNED_TO");
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("currentlyAssignedTo")).Text = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value);
            }else
            {
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Visible = false;
                ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("currentlyAssignedTo")).Visible = false;
            }

            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblAssignTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_TO");
            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblStatus")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS");

            ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("lblNote")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_NOTE");
            ((MiveNex.MultiLineInput)AssignCasePanel.Content.FindControl("noteText")).Cols = 20;
        }

        /// <summary>
        /// Fills the assignee list from the managers and representatives options and the status
        /// list from the case's assign-status options, then sets the default selections.
        /// </summary>
        private void PopulateDropDownLists()
        {
            SelectionList ddList = (SelectionList)AssignCasePanel.Content.FindControl("assignTo");
            OptionList optList = MaxData.ReadCSManagersAndRepresentativesList(this, caseAccess);
            BindList(ddList, optList, null);

            if (!string.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                // The current assignee is dropped from the choices, matched by an item built from
                // the same display name and key.
                MobileListItem currentlyAssignedTo = new MobileListItem(MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value), CurrentCase.AssignedTo.Value);
                if (ddList.Items.Contains(currentlyAssignedTo))
                    ddList.Items.Remove(currentlyAssignedTo);
            }
            // If no candidate remains, an empty placeholder keeps SelectedIndex 0 valid and the OK
            // button is hidden. For example, if the only representative is the current assignee,
            // removal leaves zero items and the placeholder is added.
            if (ddList.Items.Count == 0)
            {
                ddList.Items.Add(new MobileListItem());
                btnOk.Visible = false;
            }
            ddList.SelectedIndex = 0;

            ddList = (SelectionList)AssignCasePanel.Content.FindControl("status");
            optList = caseAccess.ReadStatusOptionListForAssign();
            BindList(ddList, optList, null);
            foreach (MobileListItem item in ddList.Items)
            {
                // The item whose value equals this fixed code is preselected; if none matches, the
                // status list keeps the selection left by binding.
                if (item.Value == "57998")
                {
                    ddList.SelectedIndex = item.Index;
                }
            }
        }

        /// <summary>
        /// Value "0" means assign with actions and "1" means without; the first is selected by
        /// default, and btnOk_OnClick tests item 0 rather than the value.
        /// </summary>
        private void SetActions()
        {
            SelectionList rbActions = (SelectionList)AssignCasePanel.Content.FindControl("rbActions");
            rbActions.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_WITH_ACTIONS"), "0"));
            rbActions.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_WITHOUT_ACTIONS"), "1"));
            rbActions.Items[0].Selected = true;
        }

        /// <summary>
        /// Sorts the options, replaces any existing items by binding DisplayValue as text and
        /// FieldValue as value, and inserts firstItem at the top when given; both callers here pass
        /// null.
        /// </summary>
        private void BindList(SelectionList ddList, OptionList optList, MobileListItem firstItem)
        {
            optList = MaxData.SortOptionList(optList);

            // With an empty option list the selection is set to -1 before the items are cleared
            // and rebound.
            if (optList.Count < 1)
            {
                ddList.SelectedIndex = -1;
            }

            ddList.Items.Clear();

            ddList.DataSource = optList;
            ddList.DataTextField = "DisplayValue";
            ddList.DataValueField = "FieldValue";
            ddList.DataBind();

            if (firstItem != null)
            {
                ddList.Items.Insert(0, firstItem);      // add an item at the top of list
            }
        }
        protected void btnOk_OnClick(object sender, EventArgs e)
        {
            SelectionList rbActions = (SelectionList) AssignCasePanel.Content.FindControl("rbActions");
            // The first radio item chooses the actions page; any other selection assigns at once.
            if (rbActions.Items[0].Selected)
            {
                // The choices and the case's parent and contact keys are left in session entries
                // for the page reached through CSCaseActionsUrl in "assign" mode.
                Session["__cscase_assign_to"] = ((SelectionList)AssignCasePanel.Content.FindControl("assignTo")).Selection.Value;
                Session["__cscase_status"] = ((SelectionList)AssignCasePanel.Content.FindControl("status")).Selection.Value;
                Session["__cscase_note"] = ((MiveNex.MultiLineInput)AssignCasePanel.Content.FindControl("noteText")).TextValue;

                Session["__cscase_parent_key"] = CurrentCase.ParentKey;
                Session["__cscase_contact_key"] = CurrentCase.ContactKey.Value;
                 
                RedirectToMobilePage(UrlManagement.CSCaseActionsUrl(CurrentKey, "assign"));
            }
            else // no actions
            {
                try
                {
                    // Any exception from reading the selections, from int.Parse on the status
                    // value or from Assign is handled by the catches below.
                    string assignTo = ((SelectionList)AssignCasePanel.Content.FindControl("assignTo")).Selection.Value;
                    string status = ((SelectionList)AssignCasePanel.Content.FindControl("status")).Selection.Value;
                    string note = ((MiveNex.MultiLineInput)AssignCasePanel.Content.FindControl("noteText")).TextValue;

                    // create case actions - case access Assign;
                    bool onlyHotActions = false;
                    bool templateDefined = false;
                    bool useTemplate = false;
                    bool isScheduled = false;
                    // Assign gets the case, the parsed status, the assignee key and the note, with
                    // the second argument and all four flags false.
                    caseAccess.Assign(CurrentCase, false, int.Parse(status), assignTo, note,
                        onlyHotActions, templateDefined, useTemplate, isScheduled);
                }
                catch (Valraria.Data.MxFindObjectException)
                {
                    ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("errorLabel")).Text = (m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED"));
                    // A missing-object error is shown as the no-template message; return keeps the
                    // page open and skips the redirect.
                    return;
                }
                catch (Exception ex)
                {
                    ((System.Web.UI.MobileControls.Label)AssignCasePanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP") + ex.ToString();
                    // Any other failure shows the general message followed by the exception text,
                    // again without redirecting.
                    return;
                }

                // Only a successful Assign reaches this redirect to the case details.
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
        }

        protected void btnCancel_OnClick(object sender, EventArgs e)
        {
            // The back-link substitution is cleared before returning to the case details, and the
            // case is left unchanged.
            BackLinkManagement.ClearSubst(this);
            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
        }
        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent is empty; it runs before the base initialization.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
