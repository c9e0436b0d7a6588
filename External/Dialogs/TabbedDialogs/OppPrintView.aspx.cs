/*
 * Renders a read-only print view of one opportunity, chosen by the "key" request value. On each
 * request Page_Load sets the localized strings, and on the first request LoadForm reads the
 * opportunity and its two UDF definition lists. LoadForm then creates the data-access objects and
 * fills the page in a fixed order: key field dropdown, basic info with its details table and key
 * fields, then the status section. Those reads and access objects are fields shared by the later
 * methods, so they must be set before any rendering method runs. Changing the key field dropdown
 * saves the choice in session and reruns LoadForm, and FillKeyFieldDropdown restores that choice
 * from session.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Valraria.Web;
using RenvaZa;
using Valraria.Data;
using Valraria.External.Dialogs.TabbedDialogs.Tabs;
using Valraria.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Valraria.External.Dialogs.TabbedDialogs
{
    /// <summary>
    /// IRequiresSessionState gives the page read/write session access. InitializeComponent reads
    /// the string resource manager from session, and the key field handler writes the last selected
    /// list to it.
    /// </summary>
    public class OppPrintView : Valraria.Web.MaxData, IRequiresSessionState
    {
        protected HtmlGenericControl pageTitle;
        protected Label labelCompany;
        protected Label fieldCompany;
        protected Label labelContact;
        protected Label fieldContact;
        protected Label labelObjective;
        protected Label fieldObjective;
        protected Label labelProduct;
        protected Label fieldProduct;
        protected Label labelCategory;
        protected Label fieldCategory;
        protected Label labelDescription;
        protected Label fieldDescription;
        protected Label labelStage;
        protected Label fieldStage;
        protected Label labelConfidence;
        protected Label fieldConfidence;
        protected Label lblKeyFieldsLabel;
        protected DropDownList ddKeyFields;
        protected Label labelKeyFields;
        protected Label labelOpportunityDetails;
        protected Panel panelViewBasicInfo;
        protected HtmlInputHidden hidStatus;
        protected HtmlInputHidden hidAlreadyClosed;
        protected HtmlInputHidden hidCloseDate;
        protected Label labelCreatedDate;
        protected Label fieldCreatedDate;
        protected Label labelCloseDate;
        protected Label fieldCloseDate;
        protected Label labelStatus;
        protected Label fieldStatus;
        protected Label labelCompletionDate;
        protected TextBox fieldCompletionDate;
        protected Label labelReason;
        protected DropDownList fieldReason;
        protected Label labelComment;
        protected TextBox fieldComment;
        protected Panel panelStatus;
        protected HtmlForm Form1;

        /// <summary>
        /// Protected so the page's markup can reach them; SetInterfaceStrings fills them on every
        /// request, postbacks included.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringPrint = "";
        protected string interfaceStringDescription = "";
        protected string interfaceStringAnalysis = "";
        protected string interfaceStringKeyFldFor = "";
        protected string interfaceStringDetails = "";
        protected string interfaceStringCreationCloseDate = "";
        protected string interfaceStringCurrWorkingStatus = "";
        protected string interfaceStringCompDetails = "";

        /// <summary>
        /// Set only by LoadForm. BasicInfo_View, StatusTab and GetCurrencyInfo all read it, so they
        /// are only valid after LoadForm has loaded it.
        /// </summary>
        Opportunity CurrentOpportunity;

        /// <summary>
        /// Loaded in LoadForm for the current opportunity. GetUDFValueFromSession searches both
        /// lists, and BasicInfo_View looks up system UDFs by numeric ID.
        /// </summary>
        UdfDefinitionList udfDefList;
        UdfDefinitionList sysUdfDefList;
        private UdfAccess eUdfAccess;
        private Valraria.Data.UserAccess userAccess;
        private GroupAccess groupAccess;
        private OptionAccess optAccess;
        private AbEntryAccess abEntryAccess;
        private OpportunityAccess oppAccess;

        private DBRead dbRead;
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Starts at zero for each page instance and grows by one for every key field row, making
        /// each row's element id distinct.
        /// </summary>
        int fieldIdCounter = 0;

        #region App objects
        /// <summary>
        /// Hides the base Profile with a typed view of Context.Profile; the cast throws if the
        /// profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// Runs on every request, so it needs m_StrResMgr, which InitializeComponent takes from
        /// session during OnInit. If the session holds no "StringResourceManager", the GetString
        /// calls throw.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Setting this title here even though it is not used in this file because every page needs a title
            pageTitle.InnerText = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_PRINT_VIEW_DIALOG_TITLE"); 
            interfaceStringPrint = m_StrResMgr.GetString(StrResourceMgr.Folder.GENERAL, "GEN_PRINT_VIEW_PRINT"); 
            interfaceStringDescription = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_DESCRIPTION");
            interfaceStringAnalysis = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_ANALYSIS");
            interfaceStringKeyFldFor = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "FLD_OPPT_KEY_FLD_FOR");
            interfaceStringDetails = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_DETAILS");
            interfaceStringCreationCloseDate = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_CREATION_CLOSE_DATE");
            interfaceStringCurrWorkingStatus = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_COMPLETION_DETAILS");
            interfaceStringCompDetails = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_COMPLETION_DETAILS");

        }
        /// <summary>
        /// With no "key" value the page renders with empty controls. Data is loaded only on the
        /// first request; a postback reloads it only through the key field dropdown handler, which
        /// runs after this method.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SetInterfaceStrings();

            if (Request["key"] != null)
            {
                if (!IsPostBack)
                    LoadForm();

            }
            else
            {
                return;
            }
        }

        private void LoadForm()
        {
            OpenDB();

            // The key must match an existing opportunity, because indexing [0] into an empty
            // result throws.
            CurrentOpportunity = Master.CreateOpportunityAccess(LoginString).ReadList(Search.KEY(Request["key"]))[0];
            dbRead = new DBRead(this, Master, LoginString, "OppUDFs");

            udfDefList = dbRead.GetUdfDefList(CurrentOpportunity.Key, true,true);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, true);

            abEntryAccess = Master.CreateAbEntryAccess(LoginString);
            eUdfAccess = Master.CreateUdfAccess(LoginString);
            optAccess = Master.CreateOptionAccess(LoginString);
            userAccess = Master.CreateUserAccess(LoginString);
            groupAccess = Master.CreateGroupAccess(LoginString);
            // oppAccess is needed by GetCurrencyInfo and StatusTab, abEntryAccess by the lost-to
            // lookup and userAccess by the team leader name, so all must exist before the
            // rendering calls below.
            oppAccess = Master.CreateOpportunityAccess(LoginString);

            // Must precede BasicInfo_View, whose last step, KeyFields_View, reads
            // ddKeyFields.SelectedValue.
            FillKeyFieldDropdown();

            BasicInfo_View();
            StatusTab();
        }

        /// <summary>
        /// The three outputs are reset to "" first, so on a false result the caller gets empty
        /// strings. It returns false only when no corporate currency key exists. Example: an empty
        /// currency key with corporate key "X" resolves to "X", so both prefixes are equal and the
        /// revenue is shown once, without a bracketed amount.
        /// </summary>
        private bool GetCurrencyInfo(string sCurrencyKey, ref string sCurrencyFriendlyName, ref string sCurrencyPrefix, ref string sCorporateCurrencyPrefix)
        {
            bool bRes = true;

            sCurrencyFriendlyName = "";
            sCurrencyPrefix = "";
            sCorporateCurrencyPrefix = "";

            String sCurrentCurrency = sCurrencyKey;
            String sCorporateCurrency = oppAccess.ReadCorporateCurrencyKey();

            if(0 < sCorporateCurrency.Length)
            {
                //  default to the Corporate currency if the Key isn't specified
                if(0 == sCurrentCurrency.Length)
                {
                    sCurrentCurrency = sCorporateCurrency.ToString();
                }

                // read the set of options for the relevant field type
                OptionList arOptions = optAccess.ReadList(new Opportunity().RevenueCurrencyKey);

                // loop through each looking for the one we want
                foreach(Option op in arOptions)
                {
                    if(0 == op.FieldValue.CompareTo(sCurrentCurrency))
                    {
                        // remember the friendly value we've found
                        sCurrencyFriendlyName = op.DisplayValue.ToString();
                        break;
                    }
                }

                //  read all the infos for them
                sCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sCurrentCurrency);
                sCorporateCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sCorporateCurrency);
            }
            else
            {
                // We will use the 'normal' currency format because there was no corporate currency found
                bRes = false;
            }

            return bRes;
        }
        


        /// <summary>
        /// Fills the basic labels, then builds the details table as raw HTML. Label.Text is
        /// rendered without encoding, so every data value goes through Server.HtmlEncode, either
        /// here or in HtmlTableRow.
        /// </summary>
        private void BasicInfo_View()
        {
            labelCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ": ";
            fieldCompany.Text = Server.HtmlEncode(CurrentOpportunity.ParentName.Value);

            labelContact.Text = CurrentOpportunity.ContactName.FieldLabel + ": ";
            // Shows the localized unassigned text unless the contact name is non-empty.
            fieldContact.Text = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES,"FLD_OPPT_UNASSIGNED");
            if ( CurrentOpportunity.ContactName.Value != "" )
                fieldContact.Text = Server.HtmlEncode(CurrentOpportunity.ContactName.Value);

            labelObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
            fieldObjective.Text = Server.HtmlEncode(CurrentOpportunity.Objective.ToFriendlyString(MaxData.GetPortalCultureString(this)));

            // Product, category and confidence values are taken from the system UDF list by
            // numeric ID, while the labels come from the opportunity's fields or the string
            // resources.
            MyUdf NUU = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
            labelProduct.Text = CurrentOpportunity.Product.FieldLabel + ": ";
            fieldProduct.Text = Server.HtmlEncode(NUU.DisplayValue);

            MyUdf YUU = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
            labelCategory.Text = CurrentOpportunity.Category.FieldLabel + ": ";
            fieldCategory.Text = Server.HtmlEncode(YUU.DisplayValue);

            labelDescription.Text = CurrentOpportunity.Comment.FieldLabel + ": ";
            fieldDescription.Text = Server.HtmlEncode(CurrentOpportunity.Comment.ToFriendlyString(MaxData.GetPortalCultureString(this)));

            labelStage.Text = CurrentOpportunity.Rating.FieldLabel + ": ";
            fieldStage.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);

            MyUdf oppcc = UdfManager.GetMyUdfByID(sysUdfDefList, 60045);
            labelConfidence.Text = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "GEN_OPPT_CONFI_RATING");
            fieldConfidence.Text = Server.HtmlEncode(oppcc.DisplayValue);

            // currency info
            string sCurrencyFriendlyName = "";
            string sCurrencyPrefix = "";
            string sCorporateCurrencyPrefix = "";
            bool bCurrencyInfoFound = GetCurrencyInfo(CurrentOpportunity.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);
            
            String sTable = "<table width=\"100%\">";
            // {0} takes the label and {1} the value; HtmlTableRow encodes both before putting them
            // in, so the table tags are the only raw markup.
            string sTableRow = "<tr><td>{0}:</td><td>{1}</td></tr>";
            sTable += HtmlTableRow(sTableRow, CurrentOpportunity.Status.FieldLabel, CurrentOpportunity.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(this)));
            // The currency row appears only when a corporate currency exists, matching the
            // formatting branch below.
            if(bCurrencyInfoFound)
            {
                sTable += HtmlTableRow(sTableRow, CurrentOpportunity.RevenueCurrencyKey.FieldLabel, sCurrencyFriendlyName);
            }
            sTable += HtmlTableRow(sTableRow, CurrentOpportunity.StartDate.FieldLabel, ParseMxDateToLongDate(CurrentOpportunity.StartDate));
            sTable += HtmlTableRow(sTableRow, CurrentOpportunity.CloseDate.FieldLabel, ParseMxDateToLongDate(CurrentOpportunity.CloseDate));
            sTable += HtmlTableRow(sTableRow, CurrentOpportunity.NextAction.FieldLabel, CurrentOpportunity.NextAction.Value);

            if(bCurrencyInfoFound)
            {
                // A Won opportunity shows actual revenue; any other status shows forecast revenue.
                if ( CurrentOpportunity.Status.Value == (int)OppStatus.RealStatus.Won)
                {
                    double dReportingCurrency = CurrentOpportunity.CorporateActualRevenue.Value;
                    // When the prefixes differ, the amount in the opportunity's currency is
                    // followed by the corporate amount in brackets, e.g. "<amount> [<corporate
                    // amount>]"; equal prefixes show just the first amount.
                    if ( 0 != sCorporateCurrencyPrefix.CompareTo(sCurrencyPrefix) )
                    {
                        sTable += HtmlTableRow(sTableRow, CurrentOpportunity.ActualRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value, MaxData.GetPortalCultureString(Page), sCurrencyPrefix) + " [" + MxDouble.ToCurrencyString(dReportingCurrency, MaxData.GetPortalCultureString(Page), sCorporateCurrencyPrefix) + "]");
                    }
                    else
                    {
                        sTable += HtmlTableRow(sTableRow, CurrentOpportunity.ActualRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value, MaxData.GetPortalCultureString(Page), sCurrencyPrefix));
                    }
                }
                else
                {
                    double dReportingCurrency = CurrentOpportunity.CorporateForecastRevenue.Value;
                    if ( 0 != sCorporateCurrencyPrefix.CompareTo(sCurrencyPrefix) )
                    {
                        sTable += HtmlTableRow(sTableRow, CurrentOpportunity.ForecastRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString(Page), sCurrencyPrefix) + " [" + MxDouble.ToCurrencyString(dReportingCurrency, MaxData.GetPortalCultureString(Page), sCorporateCurrencyPrefix) + "]");
                    }
                    else
                    {
                        sTable += HtmlTableRow(sTableRow, CurrentOpportunity.ForecastRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString(Page), sCurrencyPrefix));
                    }
                }
                // Cost is always formatted with the corporate prefix, not the opportunity's own
                // currency prefix.
                sTable += HtmlTableRow(sTableRow, CurrentOpportunity.Cost.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.Cost.Value, MaxData.GetPortalCultureString(Page), sCorporateCurrencyPrefix));
            }
            else
            {
                // Don't show currency info, use the "normal" format instead
                if ( CurrentOpportunity.Status.Value == (int)OppStatus.RealStatus.Won)
                {
                    // The "C" format uses the current thread culture and its currency symbol, not
                    // the portal culture used in the branch above.
                    sTable += HtmlTableRow(sTableRow, CurrentOpportunity.ActualRevenue.FieldLabel, CurrentOpportunity.ActualRevenue.Value.ToString("C"));
                }
                else
                {
                    sTable += HtmlTableRow(sTableRow, CurrentOpportunity.ForecastRevenue.FieldLabel, CurrentOpportunity.ForecastRevenue.Value.ToString("C"));
                }
                sTable += HtmlTableRow(sTableRow, CurrentOpportunity.Cost.FieldLabel, CurrentOpportunity.Cost.Value.ToString("C"));
            }
            sTable += HtmlTableRow(sTableRow, CurrentOpportunity.TeamName.FieldLabel, CurrentOpportunity.TeamName.ToFriendlyString(MaxData.GetPortalCultureString(this)));
            // The team leader is stored as a user key; GetUserDisplayNameByKey turns it into a
            // display name through userAccess.
            sTable += HtmlTableRow(sTableRow, CurrentOpportunity.TeamLeader.FieldLabel, MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentOpportunity.TeamLeader.Value));
            sTable += "</table>";


            labelOpportunityDetails.Text = sTable;

            // Runs last, after the UDF lists are read and the dropdown is filled.
            KeyFields_View();
        }

        /// <summary>
        /// Convert.ToString turns null into "", and both parts are encoded. Example: label "Status"
        /// and value "A&lt;B" give
        /// "&lt;tr&gt;&lt;td&gt;Status:&lt;/td&gt;&lt;td&gt;A&amp;lt;B&lt;/td&gt;&lt;/tr&gt;".
        /// </summary>
        private string HtmlTableRow(string rowFormat, object label, object value)
        {
            return String.Format(rowFormat, Server.HtmlEncode(Convert.ToString(label)), Server.HtmlEncode(Convert.ToString(value)));
        }

        /// <summary>
        /// Binds the key field lists kept through ExternalSessionManagement. It then tries to
        /// restore the list last chosen this session; setting a SelectedValue that is not among the
        /// items throws, and the empty catch keeps the default selection instead.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            OptionList ol = ExternalSessionManagement.GetKeyFieldListListForOpportunities(Page);

            MaxData.BindOptionList(ddKeyFields, ol);
            if (Page.Session["LastSelectedKeyFieldList"] != null)
            {
                try
                {
                    ddKeyFields.SelectedValue = Page.Session["LastSelectedKeyFieldList"] as string;
                }
                catch
                {
                }
            }

            // hide the key fields dropdown if there are no usable key fields
            MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "FLD_OPPT_KEY_FLD_FOR"), lblKeyFieldsLabel, ddKeyFields);
        }
        /// <summary>
        /// Builds one table row per key field in the selected list. An empty list sets the label to
        /// "", clearing earlier rows. Any exception is swallowed before the label is assigned, so
        /// the label keeps its previous text.
        /// </summary>
        private void KeyFields_View()
        {
            string keyfieldlabels = "";
            UdfDefinitionList keyFieldList = null;
            UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
            try
            {

                keyFieldList = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
                if (keyFieldList.Count > 0)
                {
                    keyfieldlabels = "<table width=\"100%\">";
                    foreach (UdfDefinition udf in keyFieldList)
                    {
                        // Despite its name, GetUDFValueFromSession searches the UDF lists LoadForm
                        // read, not the session.
                        keyfieldlabels += KeyFieldLine(udf, GetUDFValueFromSession(udf));
                    }
                    keyfieldlabels += "</table>";
                }
                labelKeyFields.Text = keyfieldlabels;
            }
            catch { }
        }
        /// <summary>
        /// A null definition gives "" and adds no row. Example: FieldName "Due Date" with the
        /// counter at 3 gives the id "kudfviewFldDue_Date3"; spaces are replaced after the counter
        /// is added.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string udfValueID = "";
            string udflabel = "";
            string kfieldlabels = "";

            if (def == null)
                return "";
            udflabel = Server.HtmlEncode(def.FieldName) + ":";
            // fieldIdCounter grows with every row, so element ids stay distinct within one response even
            // when field names repeat.
            udfValueID = "kudfviewFld" + def.FieldName + (fieldIdCounter++);
            udfValueID = udfValueID.Replace(" ", "_");    // Name as UDF ID for debugging purpose
            // The label, the id and the value are each HTML-encoded, because the row is inserted
            // as raw markup.
            kfieldlabels = "<tr><td class=fieldLabel>" + udflabel + "</td>"
                + "<td class=fieldValue id=\"" + Server.HtmlEncode(udfValueID) + "\">" + Server.HtmlEncode(valueToDisplay) + "</td></tr>";


            return kfieldlabels;
        }

        /// <summary>
        /// Matches by Key, checking udfDefList before sysUdfDefList, so a key found in both takes
        /// its value from the first. A match with a null Field, or no match at all, returns "".
        /// Values are formatted with the portal culture.
        /// </summary>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            foreach (UdfDefinition def in udfDefList)
            {
                if (def.Key == udfDef.Key)
                {
                    if (def.Field != null)
                        return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                    else
                        return "";
                }
            }


            foreach (UdfDefinition def in sysUdfDefList)
            {
                if (def.Key == udfDef.Key)
                {
                    if (def.Field != null)
                        return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                    else
                        return "";
                }
            }

            return "";
        }
        

        private void StatusTab()
        {
            labelCreatedDate.Text = CurrentOpportunity.CreationDate.FieldLabel + ":";
            labelCloseDate.Text = CurrentOpportunity.CloseDate.FieldLabel + ":";
            fieldCreatedDate.Text = ParseMxDateToLongDate(CurrentOpportunity.CreationDate);
            fieldCloseDate.Text = ParseMxDateToLongDate(CurrentOpportunity.CloseDate);

            // The hidden inputs keep the close date text in the form and whether it is non-empty
            // ("true"/"false").
            hidCloseDate.Value = ParseMxDateToLongDate(CurrentOpportunity.CloseDate);
            if (fieldCloseDate.Text != "")
                hidAlreadyClosed.Value = "true";
            else
                hidAlreadyClosed.Value = "false";

            labelStatus.Text = CurrentOpportunity.Status.FieldLabel + ": ";
            fieldStatus.Text = Server.HtmlEncode(CurrentOpportunity.StatusName.Value);
            // For LostTo, the competitor is read from the address book by the stored key and its
            // name is appended. An empty key or no matching entry appends a fixed English "unknown
            // competitor" text instead.
            if (CurrentOpportunity.Status.Value == (int)OppStatus.RealStatus.LostTo)
            {
                string lostToKey = null;
                lostToKey = CurrentOpportunity.LostTo.Value;

                if (lostToKey != "")
                {
                    AbEntryList lst;
                    String Buffer1="";
                    lst = abEntryAccess.ReadList(Search.KEY(lostToKey));

                    if(lst!=null && lst.Count > 0)
                    {
                        Buffer1 = getEntryName(abEntryAccess,lst[0].Key);
                        fieldStatus.Text += " to: "+ Server.HtmlEncode(Buffer1);
                    }	
                    else
                        fieldStatus.Text += " to unknown competitor.";
                }
                else
                    fieldStatus.Text += " to unknown competitor.";
            }


            labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";
            labelCompletionDate.Text = m_StrResMgr.GetString(StrResourceMgr.Folder.FLDNAMES, "FLD_DLG_DATE") + ": ";

            labelComment.Text = CurrentOpportunity.CompletionComment.FieldLabel;


            fieldCompletionDate.Text = ParseMxDateToLongDate(CurrentOpportunity.CloseDate);
            fieldComment.Text = CurrentOpportunity.CompletionComment.Value;


            // Clearing matters because LoadForm runs again on a dropdown postback, when view state
            // has already restored the items; without it the reasons would be added twice.
            fieldReason.Items.Clear();
            // Only reasons valid for the current status are offered.
            OptionList optReasons = oppAccess.GetReasonListForStatus(CurrentOpportunity.Status.Value);
            foreach (Option option in optReasons)
                fieldReason.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));

            // A reason of 0 leaves nothing selected, and so does a stored reason not in the list,
            // since FindByValue returns null.
            if(CurrentOpportunity.Reason.Value != 0)
            {
                ListItem lstitem;
                lstitem = fieldReason.Items.FindByValue(CurrentOpportunity.Reason.Value.ToString());
                if (lstitem != null)
                    lstitem.Selected = true;
            }
        }
        /// <summary>
        /// Returns two elements: the display text and the URL-encoded entry key. With ShowJustName
        /// false, TrimLongString is applied to the text before each append, with 80 before the city
        /// and 100 before the state or province; empty parts are skipped.
        /// </summary>
        private object[] CreateDataRowFromAbEntry(AbEntry entry, bool ShowJustName)
        {
            string sFullString = entry.FullName.Value;

            if (!ShowJustName)
            {
                if (entry.CurrentAddress.City.Value != "")
                {
                    sFullString = TrimLongString(sFullString, 80);
                    sFullString += ", " + entry.CurrentAddress.City.Value;
                }
                if (entry.CurrentAddress.StateProvince.Value != "")
                {
                    sFullString = TrimLongString(sFullString, 100);
                    sFullString += ", " + entry.CurrentAddress.StateProvince.Value;
                }
            }

            return new object[2] { sFullString, Server.UrlEncode(entry.Key) };
        }
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the string manager and the dropdown
        /// handler are in place before Page_Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        /// <summary>
        /// Event wiring is not kept between requests, so the handler is attached again on every
        /// request.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
        }
        #region Event Handlers

        /// <summary>
        /// LoadForm is the only reload path on postback. It reads everything again and rebinds the
        /// dropdown; FillKeyFieldDropdown then restores the value saved here, so the new choice
        /// survives the rebind.
        /// </summary>
        private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;

            LoadForm();
        }
        #endregion
    }


}
