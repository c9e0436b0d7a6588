/*
 * Shows a mobile form for resolving a customer service case, then either resolves the case at once
 * or passes the entered values on to an actions step. On every request, including postbacks,
 * Page_Load checks access and loads the localized strings from session. For users with
 * customer-service modify rights it also rebuilds the access objects and loads the case from the
 * request key, and on first load it fills the labels, the status and billing-type lists and the
 * two action choices. On OK, the mandatory fields and the three numeric fields are checked through
 * CheckValue, and any exception message goes into the error label. If the user chose actions, the
 * values are put into session before redirecting to the case actions page; otherwise
 * caseAccess.Resolve runs and the user goes back to the case details.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.MobileControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Wireless.Content.CSCases
{
    /// <summary>
    /// Implementing IRequiresSessionState gives the page read/write session access, which it needs
    /// for the string manager, the rights checks and the values handed to the actions page.
    /// </summary>
    public class ResolveCase : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel ResolveCasePanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;

        protected string interfaceStringTitle = "";
        protected string interfaceStringResolution = "";
        protected string interfaceStringActions = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        /// <summary>
        /// Casts the request's profile to the default profile type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Casts the request's application instance to the site's global application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        /// <summary>
        /// Built from the request's "key" value in Page_Load; its Value picks the case, and the
        /// object itself is passed to the URL builders so redirects keep the same case.
        /// </summary>
        Encodable CurrentKey;

        //Address book and case objects from profile.
        private AddressBookMaster abMaster;
        private CSCase CurrentCase;

        //Access objects from profile.
        private CSCaseAccess caseAccess;
        private OptionAccess optAccess;
        private User CurrentUser;
        private UserAccess userAccess;

        //String resources.
        RenvaZa.StrResourceMgr m_StrMgr;

        //Load the interface strings from the string resources.
        private void SetInterfaceStrings()
        {
            // The string manager must already be in session; every later GetString call in this
            // page depends on the field set here.
            m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceMgr"];

            interfaceStringTitle = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVE_CASE");
            interfaceStringResolution = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_INFO");
            interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_ACTIONS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            // Called only after all five strings are set, so any data-binding expressions on the
            // page read the loaded text and not the empty initial values.
            DataBind();
        }

        //Get the case object from the key. Get the other access objects. Fill the form.
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Access and back-link setup run before anything else on every request.
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blCSCaseAssignCasePage");

            CurrentKey = new Encodable(this, "key");

            // Runs before the rights check because the no-rights branch also reads m_StrMgr.
            SetInterfaceStrings();

            if (SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value == true)
            {
                string login = SessionManagement.LoginString(this);
                abMaster = SessionManagement.ABMaster(this);

                //Use the key to get the selected case to view.
                caseAccess = abMaster.CreateCSCaseAccess(login);                
                // The case and the access objects are fields, so they are rebuilt on postbacks
                // too; the OK and Cancel handlers run after Page_Load and rely on them being set.
                CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);
                
                //Remaining Access Objects.
                optAccess = abMaster.CreateOptionAccess(login);
                userAccess = abMaster.CreateUserAccess(login);

                // Get the user profile.
                CurrentUser = SessionManagement.CurrentUser(this);

                // The form is filled only on first load, so values the user edits are not
                // overwritten when OK is posted back.
                if (!IsPostBack)
                {
                    PreparePage();
                    PopulateDropDownLists();
                    SetActions();
                }
            }
            else
            {
                // Users without modify rights get the no-rights handling with the modify message,
                // and none of the case fields are loaded.
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
            }
        }

        //Preparing for the first time: populate the labels and text boxes from the Access objects.
        private void PreparePage()
        {
            //Left hand Side.
            ((Label)ResolveCasePanel.Content.FindControl("lblCaseNumber")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_NUMBER");
            ((Label)ResolveCasePanel.Content.FindControl("caseNumber")).Text = CurrentCase.CaseNumber.Value.ToString();
            ((Label)ResolveCasePanel.Content.FindControl("lblCompanyIndividual")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
            ((Label)ResolveCasePanel.Content.FindControl("companyIndividual")).Text = CurrentCase.ParentName.Value.ToString();
            //Assigned to is hidden if it is blank - otherwise display the user's name.
            if (!String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                ((Label)ResolveCasePanel.Content.FindControl("lblAssignedTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNED_TO");
                ((Label)ResolveCasePanel.Content.FindControl("assignedTo")).Text = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value);
            }
            else
            {
                ((Label)ResolveCasePanel.Content.FindControl("lblAssignedTo")).Visible = false;
                ((Label)ResolveCasePanel.Content.FindControl("lblAssignedToSpace")).Visible = false;
                ((Label)ResolveCasePanel.Content.FindControl("assignedTo")).Visible = false;
            }
            ((Label)ResolveCasePanel.Content.FindControl("lblResolvedBy")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVED_BY");
            // If no resolver is recorded yet, the current user is shown as the resolver; otherwise
            // the stored user key is turned into a display name.
            if (string.IsNullOrEmpty(CurrentCase.ResolvedBy.Value))
            {
                ((Label)ResolveCasePanel.Content.FindControl("resolvedBy")).Text = CurrentUser.DisplayName;
            }
            else
            {
                //Resolved by is set - display the user's name.
                ((Label)ResolveCasePanel.Content.FindControl("resolvedBy")).Text = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.ResolvedBy.Value);
            }
            ((Label)ResolveCasePanel.Content.FindControl("lblResolutionDate")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_DATE");
            // Any parse failure, whether from a blank or an unreadable stored date, falls back to
            // today's date with the current time.
            try
            {
                ((Label)ResolveCasePanel.Content.FindControl("resolutionDate")).Text = DateTime.Parse(CurrentCase.ResolvedDate.Value).ToShortDateString() + " " + DateTime.Parse(CurrentCase.ResolvedDate.Value).ToShortTimeString();
            }
            catch (Exception)
            {
                // If the resolved date is blank, set it to today.
                ((Label)ResolveCasePanel.Content.FindControl("resolutionDate")).Text = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            }
            ((Label)ResolveCasePanel.Content.FindControl("lblStatus")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS");
            // The same label variable is reused for the solution notes label below.
            string sLabelText = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING_TYPE");
            // A mandatory field is marked by replacing the colon, for example "Billing type:"
            // becomes "Billing type (*):"; the text is left unchanged if it has no colon.
            if (CurrentCase.FeeType.Mandatory == true)
            {
                sLabelText = sLabelText.Replace(":", " (*):");
            } 
            ((Label)ResolveCasePanel.Content.FindControl("lblBillingType")).Text = sLabelText;
            ((Label)ResolveCasePanel.Content.FindControl("lblBillableTime")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLABLE_TIME") + ":";
            ((TextBox)ResolveCasePanel.Content.FindControl("billableTime")).Text =
               CurrentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
            ((Label)ResolveCasePanel.Content.FindControl("lblBillingRate")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING_RATE");
            ((TextBox)ResolveCasePanel.Content.FindControl("billingRate")).Text =
                CurrentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
            ((Label)ResolveCasePanel.Content.FindControl("lblCaseFee")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_FEE");
            ((TextBox)ResolveCasePanel.Content.FindControl("caseFee")).Text =
                CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this));
            sLabelText = m_StrMgr.GetString(-1, "GEN_CSCASES_SOLUTION_NOTES");
            // Uses the same mandatory flag that btnOk_OnClick checks before it accepts empty
            // solution notes.
            if (CurrentCase.SolutionNumber.Mandatory == true)
            {
                sLabelText = sLabelText.Replace(":", " (*):");
            } 
            ((Label)ResolveCasePanel.Content.FindControl("lblSolutionNotes")).Text = sLabelText;
            ((MiveNex.MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).Text = caseAccess.GetSolutionNote(CurrentCase);
            ((MiveNex.MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).Cols = 20;
        }

        //Populate the status dropdown list from the Case Access object.
        private void PopulateDropDownLists()
        {
            // Status list.
            SelectionList ddList = (SelectionList)ResolveCasePanel.Content.FindControl("status");
            // Status options come from the case access object, and the item whose value matches
            // the fixed code below is preselected.
            OptionList optList = caseAccess.ReadStatusOptionListForResolve();
            BindList(ddList, optList, null);

            // The loop does not stop at the first match, so if the value appears more than once
            // the last match is selected.
            foreach (MobileListItem item in ddList.Items)
            {
                if (item.Value == "57993") //Resolved.
                {
                    ddList.SelectedIndex = item.Index;
                }
            }
          
            //Billing type drop down.
            ddList = (SelectionList)ResolveCasePanel.Content.FindControl("billingType");
            // Options are read for the case's fee type field; index 0 is the default when no item
            // matches the stored fee type.
            optList = optAccess.ReadList(CurrentCase.FeeType);
            BindList(ddList, optList, null);
            ddList.SelectedIndex = 0;
            foreach (MobileListItem item in ddList.Items)
            {
                if (item.Value == CurrentCase.FeeType.Value.ToString())
                {
                    ddList.SelectedIndex = item.Index;
                }
            }
        }

        //Set the selection option for actions or not for the user when he clicks OK to peruse or bypass the action wizard.
        private void SetActions()
        {
            // Item "0" means resolve with actions and "1" means without; btnOk_OnClick only tests
            // whether the first item is selected.
            SelectionList rbActions = (SelectionList)ResolveCasePanel.Content.FindControl("rbActions");
            rbActions.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVE_WITH_ACTIONS"), "0"));
            rbActions.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVE_WITHOUT_ACTIONS"), "1"));
            // The with-actions choice is preselected, so the actions step is the default path.
            rbActions.Items[0].Selected = true;
        }

        //Used to create an option list from a list and selected item.
        private void BindList(SelectionList ddList, OptionList optList, MobileListItem firstItem)
        {
            // Sorting happens before binding, so the list shows the order MaxData.SortOptionList
            // returns.
            optList = MaxData.SortOptionList(optList);
            // An empty option list clears the selection by setting the index to -1.
            if (optList.Count < 1)
            {
                ddList.SelectedIndex = -1;
            }

            ddList.Items.Clear();

            // Each item shows the option's DisplayValue and carries its FieldValue as the value
            // matched against the status code and the fee type.
            ddList.DataSource = optList;
            ddList.DataTextField = "DisplayValue";
            ddList.DataValueField = "FieldValue";
            ddList.DataBind();
            // Every call on this page passes null, so no leading item is inserted.
            if (firstItem != null)
            {
                ddList.Items.Insert(0, firstItem);
            }
        }

        //Only call the resolve command if the user has a template assigned.
        protected void btnOk_OnClick(object sender, EventArgs e)
        {
            // && binds tighter than ||, so an error is raised if notes are mandatory and empty, or
            // if billing type is mandatory and its selected value is "0".
            Label lblError = (Label)ResolveCasePanel.Content.FindControl("errorLabel");
            //Check mandatory fields are filled.
            if (CurrentCase.SolutionNumber.Mandatory == true && ((MiveNex.MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).TextValue == "" ||
                    CurrentCase.FeeType.Mandatory == true && ((SelectionList)ResolveCasePanel.Content.FindControl("billingType")).Selection.Value == "0")
            {
                lblError.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
            }
            //Check the numeric fields are all valid.
            else
            {
                // errorIn is updated before each check so a thrown message names the field that
                // failed.
                string errorIn = "unknown";

                Double billableTime;
                Double billingRate;
                Double caseFee;

                // The first field that fails stops validation; its message is shown and nothing is
                // saved.
                try
                {
                    errorIn = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_BILLABLE_TIME");
                    TextBox txtBoxBillableTime = ((TextBox)ResolveCasePanel.Content.FindControl("billableTime"));
                    billableTime = CheckValue(CurrentCase.BillableTime, txtBoxBillableTime, errorIn);

                    errorIn = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_BILLING_RATE");
                    TextBox txtBoxBillingRate = ((TextBox)ResolveCasePanel.Content.FindControl("billingRate"));
                    billingRate = CheckValue(CurrentCase.BillingRate, txtBoxBillingRate, errorIn);

                    errorIn = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_FEE");
                    TextBox txtBoxFee = ((TextBox)ResolveCasePanel.Content.FindControl("caseFee"));
                    caseFee = CheckValue(CurrentCase.Fee, txtBoxFee, errorIn);
                }
                catch (Exception ex)
                {
                    lblError.Text = ex.Message;
                    return;
                }

                SelectionList rbActions = (SelectionList)ResolveCasePanel.Content.FindControl("rbActions");
                // With actions chosen, nothing is resolved here; the validated values and the
                // case's parent and contact keys go into session for the actions page.
                if (rbActions.Items[0].Selected)
                {
                    Session["__cscase_status"] = ((SelectionList)ResolveCasePanel.Content.FindControl("status")).Selection.Value;
                    Session["__cscase_billing_type"] = ((SelectionList)ResolveCasePanel.Content.FindControl("billingType")).Selection.Value;
                    Session["__cscase_billable_time"] = billableTime;
                    Session["__cscase_billing_rate"] = billingRate;
                    Session["__cscase_case_fee"] = caseFee;
                    Session["__cscase_note"] = ((MiveNex.MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).TextValue;
                    Session["__cscase_parent_key"] = CurrentCase.ParentKey;
                    Session["__cscase_contact_key"] = CurrentCase.ContactKey.Value;
                    // The actions URL carries the same case key and the "resolve" mode.
                    RedirectToMobilePage(UrlManagement.CSCaseActionsUrl(CurrentKey, "resolve"));
                }
                else
                {
                    try
                    {
                        string status = ((SelectionList)ResolveCasePanel.Content.FindControl("status")).Selection.Value;
                        string billingType = ((SelectionList)ResolveCasePanel.Content.FindControl("billingType")).Selection.Value;
                        string solutionNotes = ((MiveNex.MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).TextValue;
                        // The reason is passed as an empty string.
                        string reason = ""; //Null in this case.
                        // Every billing and memo flag is passed as false, so the direct path asks
                        // Resolve for no template bill and no memos.
                        bool bTemplateBill = false;
                        bool bCreateMemo = false;
                        bool bOwnerMemo = false;
                        bool bCallbackMemo = false;
                        bool bAppendMemo = false;
                        bool bNTLMemo = false;
                        // Status and billing type are list values parsed as integers; a value that
                        // fails to parse ends up in the general exception handler below.
                        caseAccess.Resolve(CurrentCase, int.Parse(status), CurrentUser.Key, int.Parse(billingType), caseFee, billingRate, billableTime,
                            reason, solutionNotes, bTemplateBill, bCreateMemo, bOwnerMemo, bCallbackMemo, bAppendMemo, bNTLMemo);
                    }
                    catch (Valraria.Data.MxFindObjectException)
                    {
                        // A missing-object exception from Resolve is shown as the no-template
                        // message.
                        lblError.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
                        return;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure shows the general message followed by the full
                        // exception text, and the user stays on the page.
                        lblError.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP") + ex.ToString();
                        return;
                    }

                    //Send back to the page to view the case.
                    RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
                }  
            }
        }

        
        //Checks value is not too small or large.
        private Double CheckValue(MxDouble field, TextBox txtBox, string errorIn)
        {
            // The -1 start value is never returned, because a parse failure throws.
            Double returnValue = -1;

            try
            {
                // Any parse failure is rethrown as an exception whose localized message has the
                // field name put into it.
                returnValue = Double.Parse(txtBox.Text);
            }
            catch 
            {
                throw new Exception(string.Format((m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_INVALID_VAL_ENTERED")), errorIn));
            }

            // Bounds are inclusive; for example, with a maximum of 100, an input of 150 throws the
            // too-big message formatted with 100, while 100 itself passes.
            if (field.MaximumValue < returnValue) //larger value.
            {
                throw new Exception(string.Format(errorIn + m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_VALUE_TOO_BIG"), field.MaximumValue));
            }
            // Below the field's minimum, the too-small message is formatted with that minimum.
            if(field.MinimumValue > returnValue) //smaller value.
            {
                throw new Exception(string.Format(errorIn + m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_VALUE_TOO_SMALL"), field.MinimumValue));
            }

            return returnValue;
        }

        //Return to previous page but remove the substitutions done for back link.
        protected void btnCancel_OnClick(object sender, EventArgs e)
        {
            // Back-link substitutions are cleared before going back to the details of the same
            // case.
            BackLinkManagement.ClearSubst(this);
            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
        }


        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, and it has no body here.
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
