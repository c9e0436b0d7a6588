/*
 * Runs a three-step ASP.NET dialog in which a logged-in visitor opens a customer service case:
 * step 0 collects a subject and dropdown classifications, step 1 collects free-text answers, and
 * step 2 shows a read-only summary with a Finish button. Page_Load runs on every request. It reads
 * the session objects, picks a wizard configuration from the query string, and shows or hides rows
 * and labels from that configuration. On the first request it loads the option lists; on postbacks
 * it validates the description step. It then wires Next and Previous from the states array and
 * shows the panel whose id was posted in the CurrentPage hidden field. After Page_Load,
 * btnFinish_Click builds a CSCase, inserts it, and stores the predefined and configured UDF values
 * under the new case key. OnInit must load m_StrMgr from the session first, because every label
 * and message comes from it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.Dialogs.CSCases
{
    public class CaseWizard : System.Web.UI.Page
    {
        /// <summary>
        /// Page ids used in the CurrentPage hidden field, in the states array and in ShowPanel's
        /// switch; the three must stay 0, 1 and 2 to match SetAllowedStates.
        /// </summary>
        const int p_Start         = 0;
        const int p_Description   = 1;
        const int p_Summary       = 2;

        /// <summary>
        /// The only mode; Page_Load always sets sMode to it, so the summary and Finish code always
        /// take the standard branch.
        /// </summary>
        const string mode_Standard    = "STANDARD";

        /// <summary>
        /// Compared against UdfDefinition.TypeId after the case is inserted; a matching definition
        /// receives the selected product or category value.
        /// </summary>
        const int udf_PredefinedCSProduct  = 60028;
        const int udf_PredefinedCSCategory = 60025;

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringWhatHappened = "";

        /// <summary>
        /// Taken from the session in OnInit before Page_Load runs; every lookup passes -1 as the
        /// first argument.
        /// </summary>
        private StrResourceMgr m_StrMgr;

//# CurPageID: 0-start 1-description 2-summary
        private int   iCurrPageID;
//# mode
        private string sMode;

        /// <summary>
        /// Query string with the "cm_CASEWIZARD_" prefix removed, matched against the Id of each
        /// session-stored configuration.
        /// </summary>
        private string sCustomMode;
//Wizard Work states
        private object[] states;

	    /// <summary>
	    /// Index into states of the posted page; a new Page object is created for each request, so
	    /// this starts at zero every time until the matching loop in Page_Load sets it.
	    /// </summary>
	    private int   idxState;

        //DB access
        private CSCaseAccess oCSAccess;
        /// <summary>
        /// Session login string, passed to the access objects created from the session's
        /// AddressBookMaster.
        /// </summary>
        private string LoginString;

        /// <summary>
        /// Configuration for this request: either one matched from the session list or a new
        /// default built with m_StrMgr.
        /// </summary>
        private CustomCSCaseWizard oWizConfig;

        //WILD CURR PAGE IDENTIFIERS:
        protected HtmlInputHidden CurrentPage;
        /// <summary>
        /// The Next and Previous onclick handlers pass the target page id to the client-side
        /// SetCurrPage function, and Page_Load parses CurrentPage.Value back as the page to show.
        /// </summary>
        protected HtmlInputHidden CurrentMode;

    #region Controls
        protected System.Web.UI.WebControls.Label lblStep;

        protected System.Web.UI.WebControls.TableCell cellOriginLabel;
        protected System.Web.UI.WebControls.DropDownList cmbOrigin;
        protected System.Web.UI.WebControls.TableRow rowOriginLabel;
        protected System.Web.UI.WebControls.TableCell cellTypeLabel;
        protected System.Web.UI.WebControls.DropDownList cmbType;
        protected System.Web.UI.WebControls.TableRow rowTypeLabel;
        protected System.Web.UI.WebControls.TableCell cellProductLabel;
        protected System.Web.UI.WebControls.DropDownList cmbProduct;
        protected System.Web.UI.WebControls.TableRow rowProductLabel;
        protected System.Web.UI.WebControls.TableCell cellCategoryLabel;
        protected System.Web.UI.WebControls.DropDownList cmbCategory;
        protected System.Web.UI.WebControls.TableRow rowCategoryLabel;
        protected System.Web.UI.WebControls.TableCell cellPriorityLabel;
        protected System.Web.UI.WebControls.DropDownList cmbPriority;
        protected System.Web.UI.WebControls.TableRow rowPriorityLabel;
        protected System.Web.UI.WebControls.TableCell cellSeverityLabel;
        protected System.Web.UI.WebControls.DropDownList cmbSeverity;
        protected System.Web.UI.WebControls.TableRow rowSeverityLabel;
        protected System.Web.UI.WebControls.TableCell cellUdf1;
        protected System.Web.UI.WebControls.DropDownList cmbUdf1;
        protected System.Web.UI.WebControls.TableRow rowUdf1;
        protected System.Web.UI.WebControls.TableCell cellUdf2;
        protected System.Web.UI.WebControls.DropDownList cmbUdf2;
        protected System.Web.UI.WebControls.TableRow rowUdf2;
        protected System.Web.UI.WebControls.TableCell cellUdf3;
        protected System.Web.UI.WebControls.DropDownList cmbUdf3;
        protected System.Web.UI.WebControls.TableRow rowUdf3;
        
        protected System.Web.UI.WebControls.Table TableStart;
        protected System.Web.UI.WebControls.Panel panelStart;
        protected System.Web.UI.WebControls.TableCell cellSubjectLabel;
        protected System.Web.UI.WebControls.TextBox txtSummary;

        protected System.Web.UI.WebControls.TableCell cellDescription1Label;
        protected System.Web.UI.WebControls.TableRow rowDescription1Label;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.TableRow rowDescription1Text;
        protected System.Web.UI.WebControls.TableCell cellDescription2Label;
        protected System.Web.UI.WebControls.TableRow rowDescription2Label;
        protected System.Web.UI.WebControls.TextBox txtDescription2;
        protected System.Web.UI.WebControls.TableRow rowDescription2Text;
        protected System.Web.UI.WebControls.Table Table8;
        protected System.Web.UI.WebControls.Panel panelDescription;
        protected System.Web.UI.WebControls.TextBox txtFinish;
        protected System.Web.UI.WebControls.TextBox txtFinalDesc;
        protected System.Web.UI.WebControls.Panel panelFinish;
        
        protected System.Web.UI.WebControls.Button btnPrevious;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.WebControls.Button btnFinish;
		protected System.Web.UI.WebControls.Button btnCancel;

		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelButtons;
    #endregion

        protected System.Web.UI.HtmlControls.HtmlForm CaseWizardForm;

        /// <summary>
        /// Sets the localized static texts; the two description labels set here are overwritten
        /// later in Page_Load when the configuration supplies prompts.
        /// </summary>
        private void SetInterfaceStrings()
        {
            pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_CSCASE_PAGE_TTILE");
            cellDescription1Label.Text = m_StrMgr.GetString(-1, "GEN_CSCASE_TRYING_TO_DO");
            cellDescription2Label.Text = m_StrMgr.GetString(-1, "GEN_CSCASE_WHAT_HAPPENDED");
            btnPrevious.Text = "< " + m_StrMgr.GetString(-1, "GEN_BTN_PREV");
            btnNext.Text = m_StrMgr.GetString(-1, "GEN_BTN_NEXT") + " >";
            btnFinish.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_FINISH");
            btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Needs m_StrMgr, so this depends on OnInit having read it from the session.
            SetInterfaceStrings();
            string sTimeOutURL=ExternalSessionManagement.CheckMainLogin(this,"../../PopupTimeOut.aspx");
            // Throws NullReferenceException if the session has no loginString.
            LoginString = Session["loginString"].ToString();
            oCSAccess = ((AddressBookMaster)Session["maxAb"]).CreateCSCaseAccess(LoginString);
            oCSAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            
			sMode = mode_Standard;   //default

            //CHECK FOR CUSTOM MODE
            sCustomMode = mode_Standard;   //default
            try
            {
                // For a query string "cm_CASEWIZARD_SUPPORT" this yields "SUPPORT". With no query
                // string it yields "", which selects the default configuration. Any other query
                // text stays in the string, matches no Id and falls through to the null check
                // below.
                sCustomMode = Request.QueryString.ToString().Replace("cm_CASEWIZARD_", "");
            }
            catch(Exception)
            {
                sCustomMode = mode_Standard; //default
            }

            if(0 == sCustomMode.Length)
            {
                //NO CUSTOM MODE SPECIFIED: USING DEFAULT VALUES
                oWizConfig = new CustomCSCaseWizard(m_StrMgr);
            }
            else
            {
                //CUSTOM MODE SPECIFIED: GERNATE CUSTOM PAGE LIST
                try
                {
                    // A missing session list makes the foreach throw, and so does an element that
                    // is not a CustomCSCaseWizard; the catch then uses the defaults. There is no
                    // break, so the last configuration with a matching Id wins, and CompareTo
                    // makes the match case-sensitive.
                    ArrayList oWizConfigList = (ArrayList)Session["configCSCaseWizard"];
                    foreach(CustomCSCaseWizard oConfig in oWizConfigList)
                    {
                        if(0 == sCustomMode.CompareTo(oConfig.Id))
                        {
                            //FOUND:
                            oWizConfig = oConfig;
                        }
                    }
                }
                catch(Exception)
                {
                    //MASSIVE ERROR. NO CONFIGURATION AVAILABLE.
                    //ERROR: USING DEFAULT VALUES
                    oWizConfig = new CustomCSCaseWizard(m_StrMgr);
                }
            }

            // Reached when a custom mode was given but no configuration Id matched it.
            if(null == oWizConfig)
            {
                oWizConfig = new CustomCSCaseWizard(m_StrMgr);
            }

            ExternalSessionManagement.SetupDialogKeypressEvents(this,"");

			btnCancel.Attributes.Add("onclick", "window.close();");
			// onFinish is client script in the page markup; the server-side click is still handled
			// by btnFinish_Click, wired in OnInit.
			btnFinish.Attributes.Add("onclick", "onFinish();");

			// CurrentPage must hold an integer, since int.Parse throws on an empty or non-numeric
			// value.
			iCurrPageID = int.Parse(CurrentPage.Value);
			
            // Hidden by default and shown again below only when the posted page is the last entry
            // in states.
            btnFinish.Visible = false;

            rowOriginLabel.Visible = oWizConfig.ShowOrigin;
            rowTypeLabel.Visible = oWizConfig.ShowType;
            rowProductLabel.Visible = oWizConfig.ShowProduct;
            rowCategoryLabel.Visible = oWizConfig.ShowCategory;
            rowPriorityLabel.Visible = oWizConfig.ShowPriority;
            rowSeverityLabel.Visible = oWizConfig.ShowSeverity;
            // UDF rows show only for positive type ids; on the first request LoadOptionLists also
            // hides any UDF whose list comes back empty.
            rowUdf1.Visible = (0 < oWizConfig.UdfTypeId1);
            rowUdf2.Visible = (0 < oWizConfig.UdfTypeId2);
            rowUdf3.Visible = (0 < oWizConfig.UdfTypeId3);

            // The subject is always marked with " *". For a prompt "Subject", GetPrompt gives
            // "Subject:" and the label reads "Subject: *".
            cellSubjectLabel.Text = GetPrompt(oWizConfig.SubjectPrompt, true) + " *";
            cellOriginLabel.Text = GetPrompt(oWizConfig.OriginPrompt, (oWizConfig.MandatoryOrigin && oWizConfig.ShowOrigin));
            
            cellTypeLabel.Text = GetPrompt(oWizConfig.TypePrompt, (oWizConfig.MandatoryType && oWizConfig.ShowType) );

            cellProductLabel.Text = GetPrompt(oWizConfig.ProductPrompt, (oWizConfig.MandatoryProduct && oWizConfig.ShowProduct) );

            cellCategoryLabel.Text = GetPrompt(oWizConfig.CategoryPrompt, (oWizConfig.MandatoryCategory && oWizConfig.ShowCategory));

            cellSeverityLabel.Text = GetPrompt(oWizConfig.SeverityPrompt, oWizConfig.ShowSeverity);
            
            cellPriorityLabel.Text = GetPrompt(oWizConfig.PriorityPrompt, oWizConfig.ShowOrigin);

            cellUdf1.Text = GetPrompt(oWizConfig.UdfPrompt1, (0 < oWizConfig.UdfTypeId1));
            cellUdf2.Text = GetPrompt(oWizConfig.UdfPrompt2, (0 < oWizConfig.UdfTypeId2));
            cellUdf3.Text = GetPrompt(oWizConfig.UdfPrompt3, (0 < oWizConfig.UdfTypeId3));

            // Each description row pair appears only when its configured prompt is non-empty; the
            // same checks decide the character budget and the summary text below.
            if(0 < oWizConfig.DescriptionPrompt1.Length)
            {
                cellDescription1Label.Text = GetPrompt(oWizConfig.DescriptionPrompt1, false);
                rowDescription1Label.Visible = true;
                rowDescription1Text.Visible = true;
            }
            else
            {
                rowDescription1Label.Visible = false;
                rowDescription1Text.Visible = false;
            }

            if(0 < oWizConfig.DescriptionPrompt2.Length)
            {
                cellDescription2Label.Text = GetPrompt(oWizConfig.DescriptionPrompt2, false);
                rowDescription2Label.Visible = true;
                rowDescription2Text.Visible = true;
            }
            else
            {
                rowDescription2Label.Visible = false;
                rowDescription2Text.Visible = false;
            }
            
            // Options are loaded from the database only on the first request; on postbacks the
            // dropdowns keep their items through view state.
            if(!IsPostBack)
            {
                LoadOptionLists();
                SetAllowedStates(mode_Standard);
            }
            else
            {
                //QVALIDATION:
                if(panelDescription.Visible && (2 == int.Parse(CurrentPage.Value)))
                {
                    //MANDATORY:
                    if(0 == txtSummary.Text.Length)
                    {
                        RegisterStartupScript("MandatoryCheck", "<script language=javascript>alert(\"" + string.Format(m_StrMgr.GetString(-1, "MSG_CSCaseWizardErrorMandatorySubject"), oWizConfig.SubjectPrompt) + "\");</script>");
                        // Returning here skips state matching, button wiring and SetViewState, so
                        // the page re-renders with the description panel, the alert, and Finish
                        // hidden.
                        return;
                    }

                    //MAX CHAR:
                    CSCase oCase = new CSCase();
                    oCase.SetFieldLabels();
                    // Worked budget: if MaximumCharacters is 2000, prompt 1 has 20 characters and
                    // prompt 2 has 30, the limit is 2000-20-8-30-8 = 1934; answers of 1000 and
                    // 1000 characters are then 66 over.
                    int iMaxTotalChars = oCase.Description.MaximumCharacters;
                    if(0 < oWizConfig.DescriptionPrompt1.Length)
                    {
                        iMaxTotalChars -= oWizConfig.DescriptionPrompt1.Length;
                        // Reserves room for the line breaks AddFieldSummary places around each
                        // prompt and answer in the final description.
                        iMaxTotalChars -= 8; //\r\n\r\n + \r\n\r\n
                    }

                    if(0 < oWizConfig.DescriptionPrompt2.Length)
                    {
                        iMaxTotalChars -= oWizConfig.DescriptionPrompt2.Length;
                        iMaxTotalChars -= 8; //\r\n\r\n + \r\n\r\n
                    }

                    int iNumCharOverLimit = (txtDescription.Text.Length + txtDescription2.Text.Length) - iMaxTotalChars;
                    if(0 < iNumCharOverLimit)
                    {
                        RegisterStartupScript("DescriptionMaxCharCheck", "<script language=javascript>alert(\"" + string.Format(m_StrMgr.GetString(-1, "MSG_CSCaseWizardErrorMaxFieldDescription"), iNumCharOverLimit.ToString()) + "\");</script>");
                        return;
                    }
                }
                
                // On every postback idxState is still zero here, so states is rebuilt before the
                // matching loop uses it.
                if(0 == idxState)
                {
                    //THIS IS THE STANDARD MODE
                    SetAllowedStates(mode_Standard);
                }
            }

            //Match with current state
		    for(int i=0; i<states.Length; i++ )
		    {
			    // If no entry matches the posted id, idxState stays 0 and the buttons are wired as
			    // for the first page.
			    if( int.Parse(CurrentPage.Value) == int.Parse(states[i].ToString()) )
			    {
				    idxState = i; //We are here
				    break;
			    }
		    }

            // Example: on page 1, Next targets '2' and Previous targets '0'; on page 2, the last
            // entry, Next gets no target and Finish is shown instead.
            if(idxState != states.Length - 1)
            {
                btnNext.Attributes.Add("onclick", "SetCurrPage('" + states[idxState+1].ToString() + "','false');");
                btnPrevious.Visible = true;
            }
            else
            {
                btnFinish.Visible = true;
            }
            

            if(0 != idxState)
            {
                btnPrevious.Attributes.Add("onclick", "SetCurrPage('" + states[idxState-1].ToString() + "','false');");
            }
            else
            {
                // On the first page Previous is hidden but still points at page 0.
                btnPrevious.Visible = false;
                btnPrevious.Attributes.Add("onclick", "SetCurrPage('" + states[0].ToString() + "','false');");
            }
            
            
            // Hides all three panels, then shows the one for the posted page id.
            SetViewState(iCurrPageID, sMode);

            // The summary texts are rebuilt on every request that posts page 2, including the
            // Finish postback, so the submitted description matches the last inputs.
            if(int.Parse(CurrentPage.Value) == 2)
            {
                if(0 == sMode.CompareTo(mode_Standard))
                {
                    //GENERATE A FINAL DESCRIPTION FROM INPUTS
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    if(0 < oWizConfig.DescriptionPrompt1.Length)
                    {
                        // Each answer becomes "Prompt:\r\nanswer\r\n\r\n", with a localized
                        // not-specified message when the answer is empty.
                        AddFieldSummary(ref sb, oWizConfig.DescriptionPrompt1, txtDescription.Text);
                    }

                    if(0 < oWizConfig.DescriptionPrompt2.Length)
                    {
                        AddFieldSummary(ref sb, oWizConfig.DescriptionPrompt2, txtDescription2.Text);
                    }
                    
                    txtFinalDesc.Text = sb.ToString();

                    //GENERATE A FINAL SUMMARY:
                    System.Text.StringBuilder sb2 = new System.Text.StringBuilder();

                    if(oWizConfig.ShowOrigin) AddFieldSummary(ref sb2, oWizConfig.OriginPrompt, cmbOrigin.SelectedItem.Text);
                    if(oWizConfig.ShowType) AddFieldSummary(ref sb2, oWizConfig.TypePrompt, cmbType.SelectedItem.Text);
                    // Only the product dropdown is checked for a missing selection before its text
                    // is read.
                    if((null != cmbProduct.SelectedItem) && (oWizConfig.ShowProduct)) AddFieldSummary(ref sb2, oWizConfig.ProductPrompt, cmbProduct.SelectedItem.Text);
                    if(oWizConfig.ShowCategory) AddFieldSummary(ref sb2, oWizConfig.CategoryPrompt, cmbCategory.SelectedItem.Text);
                    if(oWizConfig.ShowSeverity) AddFieldSummary(ref sb2, oWizConfig.SeverityPrompt, cmbSeverity.SelectedItem.Text);
                    if(oWizConfig.ShowPriority) AddFieldSummary(ref sb2, oWizConfig.PriorityPrompt, cmbPriority.SelectedItem.Text);
                    if(0 < oWizConfig.UdfTypeId1) AddFieldSummary(ref sb2, oWizConfig.UdfPrompt1, cmbUdf1.SelectedItem.Text);
                    if(0 < oWizConfig.UdfTypeId2) AddFieldSummary(ref sb2, oWizConfig.UdfPrompt2, cmbUdf2.SelectedItem.Text);
                    if(0 < oWizConfig.UdfTypeId3) AddFieldSummary(ref sb2, oWizConfig.UdfPrompt3, cmbUdf3.SelectedItem.Text);
                    // The subject is added after the dropdown fields, and the description text is
                    // appended last to form the read-only summary.
                    AddFieldSummary(ref sb2, m_StrMgr.GetString(-1, "FLD_CSCaseWizardFieldNameSubject"), txtSummary.Text);

                    sb2.Append(txtFinalDesc.Text);

                    txtFinish.Text = sb2.ToString();
                }
            }
		}

        /// <summary>
        /// Appends a colon when the prompt lacks one: "Origin" gives "Origin:", while "Origin:" is
        /// returned unchanged.
        /// </summary>
        public string GetPrompt(string sConfigPrompt, bool bIsMandatory)
        {
	        string sPrompt = sConfigPrompt;
	        if(!sPrompt.EndsWith(":"))
	        {
		        sPrompt += ":";
	        }

	        return sPrompt;
        }

        /// <summary>
        /// Appends "Name:\r\nvalue\r\n\r\n", adding the colon only when missing; for an empty value
        /// it writes the localized not-specified message.
        /// </summary>
        private void AddFieldSummary(ref System.Text.StringBuilder sb, string sFieldName, string sValue)
        {
            sb.Append(sFieldName);
	        //WILD HOOK:
	        if(!sFieldName.EndsWith(":")) sb.Append(":");
			sb.Append("\r\n");

            if(0 < sValue.Length)
            {
                sb.Append(sValue);
            }
            else
            {
                sb.Append(m_StrMgr.GetString(-1, "MSG_CSCaseWizardFieldNotSpecified"));
            }
            
            sb.Append("\r\n\r\n");
        }

        /// <summary>
        /// Fills states with page ids 0, 1 and 2 in navigation order; Page_Load must call this
        /// before its matching loop because states is null at the start of each request.
        /// </summary>
        private void SetAllowedStates(string mode)
        {
            states = new object[3] { 
                0, //start
                1, //description
                2  //summary
            };
        }

        /// <summary>
        /// Resets all panels so that only the panel chosen by ShowPanel is visible.
        /// </summary>
        private void SetViewState(int iPage, string s_mode)
        {
            panelStart.Visible = false;
            panelDescription.Visible = false;
            panelFinish.Visible = false;

            ShowPanel(int.Parse(CurrentPage.Value));
        }

        /// <summary>
        /// Any id other than the three constants leaves every panel hidden and lblStep unchanged;
        /// Next is hidden only on the summary page.
        /// </summary>
        private void ShowPanel(int iPageID)
        {
	        btnNext.Visible = true;

	        switch(iPageID)
	        {
	        case p_Start:
		        panelStart.Visible = true;
                lblStep.Text = m_StrMgr.GetString(-1, "GEN_CS_STEP") + " 1 - " + oWizConfig.HeaderStep1;
		        break;

	        case p_Description:
		        panelDescription.Visible = true;
                lblStep.Text = m_StrMgr.GetString(-1, "GEN_CS_STEP") + " 2 - " + oWizConfig.HeaderStep2;
		        break;

	        case p_Summary:
		        panelFinish.Visible = true;
		        btnNext.Visible = false;
                lblStep.Text = m_StrMgr.GetString(-1, "GEN_CS_STEP") + " 3 - " + oWizConfig.HeaderStep3;
		        break;
	        }
        }

        //--Custom Layout Handling--
        private void SortOptionListAlphabetically(ref OptionList oList, bool bIncludeEmptyOption)
        {
            //Sort By Alphabet MsgID
            SortedList slSortedOptions = new SortedList();

            // The blank entry has key "", which SortedList orders before any non-empty display
            // text, so it becomes the first item with value "0".
            if(bIncludeEmptyOption)
            {
                slSortedOptions.Add("", new Option(0, "", "0"));
            }
            foreach(Option oOption in oList)
            {
                // Options with empty display text are dropped. A duplicate display value makes
                // SortedList.Add throw ArgumentException, which is not caught here.
                if(0 < oOption.DisplayValue.Length)
                {   
                    slSortedOptions.Add(oOption.DisplayValue, oOption);
                }
            }

            // Rebuilds the caller's list in the sorted key order; any item that fails to add is
            // skipped silently.
            oList.Clear();
            foreach(Option oOption in slSortedOptions.Values)
            {
                try
                {
                    oList.Add(oOption);
                }
                catch(Exception)
                {}
            }
        }

        //LOAD OPTIONS FROM DB:
        private void LoadOptionList(OptionAccess oOptionAccess, DropDownList oControl, MxField oField, string sDefault, bool bIsMandatory)
        {
            // Reads the options stored for the given field and passes them to the list overload.
            OptionList oList = oOptionAccess.ReadList(oField);
            LoadOptionList(oOptionAccess, oControl, oList, sDefault, bIsMandatory);
        }

        //LOAD OPTIONS:
        private void LoadOptionList(OptionAccess oOptionAccess, DropDownList oControl, OptionList oList, string sDefault, bool bIsMandatory)
        {
            // Optional fields get a leading blank option with value "0"; mandatory fields get
            // none.
            SortOptionListAlphabetically(ref oList, !bIsMandatory);

            //POPULATE:
            oControl.DataSource = oList;
            oControl.DataValueField = "FieldValue";
            oControl.DataTextField = "DisplayValue";
            oControl.DataBind();

            bool bFound = false;
            foreach(ListItem li in oControl.Items)
            {
                // The default is matched on display text, ignoring case, so a default "high"
                // selects "High"; the first match wins.
                if(0 == li.Text.ToUpper().CompareTo(sDefault.ToUpper()))
                {
                    li.Selected = true;
                    bFound = true;
                    break;
                }
            }

            if(!bFound)
            {
                // Without a match, the first item is selected: the blank option for an optional
                // field, or the alphabetically first option for a mandatory one.
                oControl.SelectedIndex = 0;
            }
        }

        private void LoadOptionLists()
        {
            AddressBookMaster oMaster = ((AddressBookMaster)Session["maxAb"]);
            OptionAccess oOptionAccess = oMaster.CreateOptionAccess(LoginString);
            CSCase oCaseLabels = new CSCase();

            // Severity and priority are always loaded as mandatory, so they never get the blank
            // option.
            LoadOptionList(oOptionAccess, cmbProduct, oCaseLabels.Product, oWizConfig.DefaultProduct, oWizConfig.MandatoryProduct);
            LoadOptionList(oOptionAccess, cmbCategory, oCaseLabels.Category, oWizConfig.DefaultCategory, oWizConfig.MandatoryCategory);
            LoadOptionList(oOptionAccess, cmbSeverity, oCaseLabels.Severity, oWizConfig.DefaultSeverity, true);
            LoadOptionList(oOptionAccess, cmbPriority, oCaseLabels.Priority, oWizConfig.DefaultPriority, true);
            LoadOptionList(oOptionAccess, cmbType, oCaseLabels.Type, oWizConfig.DefaultType, oWizConfig.MandatoryType);
            LoadOptionList(oOptionAccess, cmbOrigin, oCaseLabels.Origin, oWizConfig.DefaultOrigin, oWizConfig.MandatoryOrigin);

            //--LOAD UDFS:
            //(ADD-ON)
            if((0 < oWizConfig.UdfTypeId1) || (0 < oWizConfig.UdfTypeId2) || (0 < oWizConfig.UdfTypeId3))
            {
                UdfAccess oUdfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
                // Reads the UDF definitions for a new, unsaved CSCase's key, so the lists offered
                // are the same for every new case.
                UdfDefinitionList oUdfDefinitionList = oUdfAccess.ReadUdfDefinitionList(oCaseLabels.Key);

                foreach(UdfDefinition oUdfDefinition in oUdfDefinitionList)
                {
                    if(0 < oUdfDefinition.TypeId)
                    {
                        //FOUND A UDF

                        //CLONE LIST
                        if(oUdfDefinition.TypeId == oWizConfig.UdfTypeId1)
                        {
                            // The else-if chain fills at most one dropdown per definition, trying
                            // UDF slot 1 first.
                            LoadOptionList(oOptionAccess, cmbUdf1, oUdfDefinition.Items, oWizConfig.DefaultUdf1, oWizConfig.MandatoryUdf1);
                        }
                        else if(oUdfDefinition.TypeId == oWizConfig.UdfTypeId2)
                        {
                            LoadOptionList(oOptionAccess, cmbUdf2, oUdfDefinition.Items, oWizConfig.DefaultUdf2, oWizConfig.MandatoryUdf2);
                        }
                        else if(oUdfDefinition.TypeId == oWizConfig.UdfTypeId3)
                        {
                            LoadOptionList(oOptionAccess, cmbUdf3, oUdfDefinition.Items, oWizConfig.DefaultUdf3, oWizConfig.MandatoryUdf3);
                        }
                    }
                }
            }

            //HIDE UDFS
            if(0 == cmbUdf1.Items.Count)
            {
                // An empty list zeroes the type id, so later checks in this request treat that UDF
                // as absent.
                oWizConfig.UdfTypeId1 = 0;
                rowUdf1.Visible = false;
            }
            if(0 == cmbUdf2.Items.Count)
            {
                oWizConfig.UdfTypeId2 = 0;
                rowUdf2.Visible = false;
            }
            if(0 == cmbUdf3.Items.Count)
            {
                oWizConfig.UdfTypeId3 = 0;
                rowUdf3.Visible = false;
            }

    //RESTRICT FIELDS:
            txtSummary.MaxLength = oCaseLabels.Subject.MaximumCharacters;
        }
        //--Custom Layout Handling--

        private void btnFinish_Click(object sender, System.EventArgs e)
        {
	        bool okFlag = false;

	        try
	        {
		        if( sMode.CompareTo(mode_Standard) == 0 )
		        {
			        // sMode is always the standard mode, so this branch always runs.
			        okFlag = SubmitNewStandardCaseReport();
		        }

	        }
	        catch(Exception oEx)
	        {
		        okFlag = false;
                SessionVars.Alert(this, "An error has occured: " + oEx.Message);
	        }

	        if( okFlag )
	        {
                this.Page.RegisterStartupScript("close", "<script language = javascript>window.returnValue='1';window.close();</script>");
	        }
	        else
	        {
                this.Page.RegisterStartupScript("close", "<script language = javascript>window.close();</script>");
	        }
        }

        private bool SubmitNewStandardCaseReport()
        {
	        bool okFlag = false;

            // The session's visitorKey is used both to construct the case and, below, as its
            // ContactKey.
            CSCase oCase = new CSCase(Session["visitorKey"].ToString());
	        oCase.Subject.Value = txtSummary.Text;
	        
	        try
	        {
	            // An empty product list posts an empty SelectedValue; int.Parse then throws, and
	            // the wizard alerts and returns false without inserting anything.
	            oCase.Product.Value = int.Parse(cmbProduct.SelectedValue);
	        }
	        catch(Exception)
	        {
		        SessionVars.Alert( this, "No products are defined on this system. Ask your administrator to add at least one product. The new customer service case cannot be opened.");
		        this.Page.RegisterStartupScript("close", "<script language = javascript>window.close();</script>");
		        return false;
	        }
            // The blank option's value "0" parses, so an optional type left blank is stored as 0.
            oCase.Type.Value = int.Parse(cmbType.SelectedValue);
            int iOriginId = -1;
	        try
	        {
		        iOriginId = int.Parse(cmbOrigin.SelectedValue);
	        }
	        catch(Exception)
	        {
	        }
	        // An origin that is unparsable, or 0 from the blank option, is replaced by the initial
	        // origin from the session settings.
	        if(0 >= iOriginId)
	        {
                iOriginId = ExternalSessionManagement.GetCustomerServiceInitialOrigin(this);
	        }
	        oCase.Origin.Value = iOriginId;
            // A deadline is generated only when the new case's deadline prints as an empty string.
            if(0 == oCase.DeadlineDate.ToString().Length)
            {
                oCase.DeadlineDate.Value = oCSAccess.GenerateDeadlineDateByResponseTimePreference();
            }

            //ASSIGN
            string sDefaultAssignedToKey = "";
            string sDefaultOwnerKey = "";
            // User accounts are looked up only when the configuration names a default assignee or
            // owner.
            if((0 < oWizConfig.DefaultAssignedTo.Length) || (0 < oWizConfig.DefaultOwner.Length))
            {
                Valraria.Data.UserAccess oUserAccess = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
                if(0 < oWizConfig.DefaultAssignedTo.Length)
                {
                    sDefaultAssignedToKey = MaxData.GetUserKeyByID(this, oUserAccess, oWizConfig.DefaultAssignedTo);
                }
                if(0 < oWizConfig.DefaultOwner.Length)
                {
                    sDefaultOwnerKey = MaxData.GetUserKeyByID(this, oUserAccess, oWizConfig.DefaultOwner);
                }
            }
            // The admin's initial queue is used unless the configured queue name exactly matches
            // an option's display text.
            oCase.Queue.Value = ResolveItemIdFromAdminAndConfig(ExternalSessionManagement.GetCustomerServiceInitialQueue(this), oWizConfig.DefaultQueue);
	        // A non-empty key from the configuration overrides the admin default; an empty lookup
	        // result keeps the admin value.
	        oCase.AssignedTo.Value = ResolveUserKeyFromAdminAndConfig(ExternalSessionManagement.GetCustomerServiceInitialAssignedTo(this), sDefaultAssignedToKey);
            oCase.CaseOwner.Value = ResolveUserKeyFromAdminAndConfig(ExternalSessionManagement.GetCustomerServiceInitialOwner(this), sDefaultOwnerKey);

            oCase.Status.Value = ExternalSessionManagement.GetCustomerServiceInitialStatus(this);
	        oCase.Category.Value = int.Parse(cmbCategory.SelectedValue);
	        oCase.Severity.Value = int.Parse(cmbSeverity.SelectedValue);
	        oCase.Priority.Value = int.Parse(cmbPriority.SelectedValue);
	        // txtFinalDesc holds the description text Page_Load built for the summary page on this
	        // same postback.
	        oCase.Description.Value = txtFinalDesc.Text;
	        oCase.ContactKey.Value = Session["visitorKey"].ToString();

            try
            {
                string sProductDesc = "";
                string sCategoryDesc = "";
                //TRY TO GET ITEM DESC FROM COMBOBOX, OTHERWISE, WE LEAVE THEM BLANK AS DEFAULT, THEN LATER, CSCASE() WILL FILL THEM IN.
                try
                {
                    sProductDesc = cmbProduct.SelectedItem.Text;
                }
                catch(Exception)
                {}
                try
                {
                    sCategoryDesc = cmbCategory.SelectedItem.Text;
                }
                catch(Exception)
                {}
                // The product and category texts may be blank here; after insert, oCase.Key
                // identifies the case for the UDF rows below.
                oCSAccess.Insert(oCase, sProductDesc, sCategoryDesc);

                //--------DEAL WITH PREDEFINED UDF--------
                //Create Udf Definition List:
                DetailFieldAccess oDetailFieldAccess = ((AddressBookMaster)Session["maxAb"]).CreateDetailFieldAccess(Session["loginString"].ToString());
                // Predefined UDFs are read through DetailFieldAccess and written back through it;
                // configured UDFs are read and written through UdfAccess below.
                UdfDefinitionList oUdfDefinitionList = oDetailFieldAccess.ReadUdfDefinitionList(oCase.Key);

                UdfAccess oUdfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
                UdfDefinitionList oUdfDefinitionList1 = oUdfAccess.ReadUdfDefinitionList(oCase.Key);

                foreach(UdfDefinition oUdfDefinition in oUdfDefinitionList)
                {
                    //PREDEFINED TYPES:
                    if((udf_PredefinedCSProduct == oUdfDefinition.TypeId) && (0 < cmbProduct.SelectedValue.ToString().Length))
                    {
                        //FOUND A PRODUCT TYPE, INIT AND SEND
                        MxField oUdfField = oUdfDefinition.NewEmptyField(true);
                        MxTable oUdfTable = (MxTable)oUdfField;
                        oUdfTable.Items.Add(new Option(udf_PredefinedCSProduct, "", cmbProduct.SelectedValue.ToString()));
                    }
                    else
                    {
                        if((udf_PredefinedCSCategory == oUdfDefinition.TypeId) && (0 < cmbCategory.SelectedValue.ToString().Length))
                        {
                            //FOUND A CATEGORY TYPE, INIT AND SEND
                            MxField oUdfField = oUdfDefinition.NewEmptyField(true);
                            MxTable oUdfTable = (MxTable)oUdfField;
                            oUdfTable.Items.Add(new Option(udf_PredefinedCSCategory, "", cmbCategory.SelectedValue.ToString()));
                        }
                    }

                    //SUBMIT
                    if(null != oUdfDefinition.Field)
                    {
                        oDetailFieldAccess.Insert(oUdfDefinition.Field, oCase.Key);
                    }
                }
                //--------DEAL WITH PREDEFINED UDF--------

                //--------DEAL WITH CUSTOM UDF--------
                foreach(UdfDefinition oUdfDefinition in oUdfDefinitionList1)
                {
                    //UDF TYPES:
                    if((oWizConfig.UdfTypeId1 == oUdfDefinition.TypeId) && (0 < cmbUdf1.SelectedValue.ToString().Length))
                    {
                        //FOUND A UDF TYPE, INIT AND SEND
                        MxField oUdfField = oUdfDefinition.NewEmptyField(true);
                        MxTable oUdfTable = (MxTable)oUdfField;
                        oUdfTable.Items.Add(new Option(oWizConfig.UdfTypeId1, "", cmbUdf1.SelectedValue.ToString()));
                    }
                    else
                    {
                        if((oWizConfig.UdfTypeId2 == oUdfDefinition.TypeId) && (0 < cmbUdf2.SelectedValue.ToString().Length))
                        {
                            //FOUND A UDF TYPE, INIT AND SEND
                            MxField oUdfField = oUdfDefinition.NewEmptyField(true);
                            MxTable oUdfTable = (MxTable)oUdfField;
                            oUdfTable.Items.Add(new Option(oWizConfig.UdfTypeId2, "", cmbUdf2.SelectedValue.ToString()));
                        }
                        else
                        {
                            if((oWizConfig.UdfTypeId3 == oUdfDefinition.TypeId) && (0 < cmbUdf3.SelectedValue.ToString().Length))
                            {
                                //FOUND A UDF TYPE, INIT AND SEND
                                MxField oUdfField = oUdfDefinition.NewEmptyField(true);
                                MxTable oUdfTable = (MxTable)oUdfField;
                                oUdfTable.Items.Add(new Option(oWizConfig.UdfTypeId3, "", cmbUdf3.SelectedValue.ToString()));
                            }
                        }
                    }
                

                    //SUBMIT
                    if(null != oUdfDefinition.Field)
                    {
                        oUdfAccess.Insert(oUdfDefinition.Field, oCase.Key);
                    }
                }
                //--------DEAL WITH CUSTOM UDF--------


                Session["ForceRead"] = true;
                Session["newlyAddedEntryKey"] = oCase.Key;
                Session["_cs_SearchString"] = Search.OR(Search.FakeListKeyword(Session["_cs_SearchString"] as string), Search.KEY(oCase.Key));
                okFlag = true;
            }
            //AN ERROR
            catch(Exception oEx)
            {
                okFlag = false;
                SessionVars.Alert(this, "An error has occured: " + oEx.Message);
            }
	        return okFlag;
        }

        /// <summary>
        /// Example: with config "Support" and an option whose display text is exactly "Support" and
        /// FieldValue "7", this returns 7; with an empty config or no exact match it returns the
        /// admin id.
        /// </summary>
        private int ResolveItemIdFromAdminAndConfig(int iAdminSettingCodeId, string sConfigFileString)
        {
            int iCodeId = iAdminSettingCodeId;

            if(0 < sConfigFileString.Length)
            {
                //VALIDATE QUEUE ITEM STRING:
                OptionAccess oOptionAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
                CSCase oCase = new CSCase();
                oCase.SetFieldLabels();

                OptionList oList = oOptionAccess.ReadList(oCase.Queue);
                foreach(Option oOption in oList)
                {
                    if(0 == oOption.DisplayValue.CompareTo(sConfigFileString))
                    {
                        //FOUND!
                        iCodeId = int.Parse(oOption.FieldValue);
                        break;
                    }
                }
            }

            return iCodeId;
        }

        /// <summary>
        /// The configuration's key wins whenever it is non-empty; otherwise the admin key is
        /// returned.
        /// </summary>
        private string ResolveUserKeyFromAdminAndConfig(string sAdminSettingUserKey, string sConfigFileUserKey)
        {
            string sUserKey = sAdminSettingUserKey;

            if(0 < sConfigFileUserKey.Length)
            {
                sUserKey = sConfigFileUserKey;
            }

            return sUserKey;
        }

        protected override void OnInit(EventArgs e)
        {
            // Loaded before Page_Load because SetInterfaceStrings and the default configuration
            // both need it.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            // The Finish handler is attached here in code, because InitializeComponent attaches
            // nothing.
            btnFinish.Click += new EventHandler(btnFinish_Click);

	        InitializeComponent();
            base.OnInit(e);
        }
        
		private void InitializeComponent()
		{    

		}
	}
}
