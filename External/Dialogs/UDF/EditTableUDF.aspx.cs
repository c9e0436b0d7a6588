/*
 * Renders a dialog where a signed-in user views or changes which options of a table-type UDF are
 * chosen for an address book entry. Page_Load checks the login and reads the entry key, definition
 * key and mode from the query string. It then finds the definition in one of three session lists
 * and shows or hides the OK button according to rights. On first load it renders a checkbox per
 * option and lists the current selections. On OK, SaveData rebuilds the field's items from the
 * hidden field, writes to the database only in VIEW mode, and passes the encoded value to the
 * opener through window.returnValue before the window closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using RenvaZa;
using Valraria.External;
using Valraria.External.StaticClasses;
using Valraria.External.Dialogs.UDF;
using Valraria.Data;

using ASP;

namespace Valraria.External.Dialogs
{
    public class EditTableUDF : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// FillSelectedValues joins field values with this character and SaveData splits on it, so
        /// both must use the same separator.
        /// </summary>
        private const string ValueSeparator = "|"; // Separator used to delimit lists of multiple DB values

        protected DefaultProfile Profile { get { return Context.Profile as DefaultProfile; } }
        protected global_asax ApplicationInstance { get { return Context.ApplicationInstance as global_asax; } }
        protected HtmlGenericControl pageTitle;

        protected HtmlInputHidden hidSelectedValues;
        protected TextBox udfName;
        protected TableCell Tablecell3;
        protected TableCell Tablecell5;
        protected TableCell Tablecell6;
        protected Table AvailableValues;
        protected TableCell Tablecell7;
        protected ListBox SelectedValues;
        protected TableCell Tablecell8;
        protected Table ValueTable;
        protected TableCell Tablecell1;
        protected TableRow Tablerow1;
        protected Button OkButton;
        protected Button CancelButton;
        protected Table ButtonsTable;
        protected TableCell Tablecell2;
        protected TableRow Tablerow2;
        protected Table MainTable;
        protected HtmlForm TableUDFForm;

        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringFld = "";
        protected string interfaceStringAvailableVals = "";
        protected string interfaceStringSelVals = "";

        /// <summary>
        /// Taken from session in OnInit, which runs before Page_Load, so SetInterfaceStrings and
        /// every later GetString call can rely on it.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// Set only by GetUdfFromList; everything after GetUDFDefinition reads and changes this
        /// definition object.
        /// </summary>
        private UdfDefinition CurrentUdf;
        private User CurrentUser;
        /// <summary>
        /// Built in Page_Load from the login string; SaveData uses it for Insert or Update in VIEW
        /// mode.
        /// </summary>
        private UdfAccess eUdfAccess;

        // Added for finding right UDF definition in secondObject window case
        private string objectKey = "";
        /// <summary>
        /// The "entrykey" query value if it is present and non-empty, otherwise the session's
        /// "currentEntryKey".
        /// </summary>
        private string CurrentEntryKey = "";
        /// <summary>
        /// Matched against UdfDefinition.Key in each session list.
        /// </summary>
        private string _defkey;
        private String LoginString;
        /// <summary>
        /// Upper-cased query value; "" and EDIT, VIEW and SEARCH each choose a caption, and only
        /// VIEW makes SaveData write to the database.
        /// </summary>
        private string _mode;
        /// <summary>
        /// Both keys are set together through UDFDefListSessionID and never assigned directly.
        /// </summary>
        private string defListSessionId;
        private string sysDefListSessionId;

        /// <summary>
        /// Runs first on every request, so CheckSecurity can still replace the Cancel text
        /// afterwards.
        /// </summary>
        private void SetInterfaceStrings() 
        { 
            pageTitle.InnerText		 = m_StrMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE");	
            interfaceStringFld		 = m_StrMgr.GetString(-1, "GEN_UDF_EDIT_FLD");	
            interfaceStringAvailableVals = m_StrMgr.GetString(-1, "GEN_UDF_AVAILABLE_VAL");	
            interfaceStringSelVals	 = m_StrMgr.GetString(-1, "GEN_UDF_SEL_VAL");	
            OkButton.Text			 = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");	
            CancelButton.Text		 = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");		
        }

        /// <summary>
        /// Write-only; setting it derives the system list key by appending "_sys", so "abc" gives
        /// "abc" and "abc_sys".
        /// </summary>
        private string UDFDefListSessionID 
        { 
            set 
            { 
                defListSessionId = value; 
                sysDefListSessionId = defListSessionId + "_sys"; 
            } 
        }

        /// <summary>
        /// Order matters: login and session values come first, then the entry key and list keys,
        /// then the definition lookup. Security runs next, and the form is filled only on first
        /// load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            SetInterfaceStrings();

            // Make sure we don't get cached version of dialog,
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // By default, the Cancel button closes the dialog window.
            CancelButton.Attributes.Add("onclick", "window.close();");

            // Any exception in this block, such as a missing session value, closes the window and
            // skips setting the default button.
            try
            {
                // Check login and pass through same parameters
                LoginString = UserAccess.CheckLogin(this); // check if we are signed in, else redirect to login page

                // ToString throws if "PortalRootName" is missing from session; the catch below
                // then closes the dialog.
                Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

                // Current User object
                CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
                AddressBookMaster abm = (AddressBookMaster)(Session["maxAb"]);

                // Security rights access
                eUdfAccess = abm.CreateUdfAccess(LoginString);

                // If the entrykey is not passed over, use the current one in 
                // session
                objectKey = Request.QueryString["entrykey"];
                // A missing and an empty entrykey are treated alike. objectKey keeps the raw query
                // value for the "__addUdfList" lookup.
                if ((objectKey == null) || (objectKey == ""))
                    CurrentEntryKey = Session["currentEntryKey"] as string;
                else
                    CurrentEntryKey = objectKey;

                // Added also for UdfDefinition retrieval
                UDFDefListSessionID = UDFSessionID.DefineUDFSessionID(CurrentEntryKey);

                _defkey = Request.QueryString["defkey"];
                // A missing mode becomes "" before ToUpper, which would otherwise throw on null.
                if (Request.QueryString["mode"] == null)
                {
                    _mode = "";
                }
                else
                {
                    _mode = Request.QueryString["mode"];
                }
                _mode = _mode.ToUpper();
                // Any other mode sets no caption but the page still loads.
                if (_mode == "" || _mode == "EDIT")
                {
                    JavaScript.DialogCaption(this, m_StrMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE"));
                }
                else if (_mode == "VIEW")
                {
                    JavaScript.DialogCaption(this, m_StrMgr.GetString(-1, "GEN_UDF_EDIT_TBL_VIEW_VAL"));
                }
                else if (_mode == "SEARCH")
                {
                    JavaScript.DialogCaption(this, m_StrMgr.GetString(-1, "GEN_UDF_SEL_FLD_SEARCH"));
                }

                // Get the default definition of the UDF
                if (GetUDFDefinition() == false)
                {
                    // Close the dialog here!
                    this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");

                    // Returning here skips CheckSecurity, form filling and the default button.
                    return;
                }

                // Runs on every request, including postbacks, so OK visibility is set again before
                // any event handler.
                CheckSecurity();

                if (!IsPostBack)
                {
                    // this will show the Fld: value as displyed on the DE,
                    // instead of the displayable text in the definition
                    // row which begins with !(so it doesn't appear in lists),
                    string udfTitle = CurrentUdf.FieldName;
                    // Exact, case-sensitive matches swap these two built-in field names for
                    // localized labels; other names show as they are.
                    if (udfTitle.Equals("Categories"))
                        udfTitle = m_StrMgr.GetString(-1, "FLD_OPPT_CATEGORIES");
                    if (udfTitle.Equals("Products/Services"))
                        udfTitle = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV");

                    udfName.Text = udfTitle;
                    FillForm();
                }
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
                return;
            }

            // Set the default button for this page to be the OK button
            JavaScript.SetDefaultButton(this, this.OkButton.ID);  
        }

        /// <summary>
        /// For TypeId above 57000 nothing changes here, so the OK button keeps its default
        /// visibility and Cancel keeps the text from SetInterfaceStrings.
        /// </summary>
        private void CheckSecurity()
        {
            // System UDFs are read-only; only other UDFs depend on the user's rights
            if (CurrentUdf.TypeId <= 57000)
            {
                // Both the user's UdfModify right and the definition's Modifiable flag must be
                // true for editing.
                OkButton.Visible = CurrentUser.Rights.UdfModify.Value && CurrentUdf.Modifiable;

                if (!OkButton.Visible)
                {
                    CancelButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
                }
                else
                {
                    CancelButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
                }
            }
        }
        
        /// <summary>
        /// Searches three session lists in order: "__addUdfList" plus objectKey, the entry's list,
        /// then its "_sys" list. The first match wins, and the result is false only when none
        /// contains _defkey.
        /// </summary>
        private bool GetUDFDefinition()
        {
            bool retBool = GetUdfFromList((UdfDefinitionList)Session["__addUdfList" + objectKey], _defkey);
            
            if (!retBool)
            {            
                retBool = GetUdfFromList((UdfDefinitionList)Session[defListSessionId], _defkey);
                if (!retBool)
                {                
                    return GetUdfFromList((UdfDefinitionList)Session[sysDefListSessionId], _defkey);                    
                }
            }
            
            //Ready to go!
            return true;
        }
        
        /// <summary>
        /// A missing list counts as no match; the scan stops at the first definition whose Key
        /// compares equal to sKey.
        /// </summary>
        private bool GetUdfFromList(UdfDefinitionList udfList, string sKey)
        {
            if (udfList != null)
            {
                foreach (UdfDefinition currUdf in udfList)
                {
                    if ( currUdf.Key.CompareTo(sKey) == 0 )
                    {
                        CurrentUdf = currUdf;
                        return true;
                    }
                }
            }
            return false;
        }
    
        /// <summary>
        /// An option is checked when its FieldValue equals that of any item already in the field; a
        /// null field means nothing is checked.
        /// </summary>
        private bool OptionChecked(Option item)
        {
            if (CurrentUdf.Field == null)
                return false;

            MxTable table = (MxTable)CurrentUdf.Field;
            for (int i = 0; i < table.Items.Count; ++i)
                if (table.Items.Item(i).FieldValue == item.FieldValue)
                    return true;

            return false;
        }

        /// <summary>
        /// Adds one table row per sorted option, each holding a checkbox with id "Item" plus the
        /// encoded field value and the option's display text.
        /// </summary>
        private void FillForm()
        {
            // Fill the available values table
            OptionList options = MaxData.SortUdfTableItems(CurrentUdf);
            string DispValArrayJS = "";
            for (int i = 0; i < options.Count; i++)
            {
                Option item = options.Item(i);

                HtmlTag checkBoxControl = new HtmlTag("input"); // this is done to avoid using C#
                checkBoxControl.AddAttribute("type", "checkbox");  // input control, which doesn't know
                checkBoxControl.AddAttribute("id", "Item" + Server.HtmlEncode(item.FieldValue)); // about onclick event
                if (OptionChecked(item))
                 checkBoxControl.AddAttribute("checked", "checked");

                // create display array for display value of selected items
                DispValArrayJS += String.Format("dv{0}=\"{1}\";", i, Server.HtmlEncode(item.DisplayValue));

                // Depends on CheckSecurity having run first. Read-only users get checkboxes whose
                // onclick returns false, so clicks do not toggle them.
                if (OkButton.Visible)
                    checkBoxControl.AddAttribute( "onclick", String.Format("SelectOption(\"Item{0}\", \"{0}\", dv{1});",
                        Server.HtmlEncode( item.FieldValue ) , i));
                else
                    checkBoxControl.AddAttribute("onclick", "return false");

                AvailableValues.Rows.Add(new TableRow());
                int n = AvailableValues.Rows.Count - 1;
                AvailableValues.Rows[n].Cells.Add(new TableCell());
                AvailableValues.Rows[n].Cells[0].CssClass = "toolbar_text";
                // The checkbox markup goes in unencoded while the display text is HTML-encoded
                // after it.
                AvailableValues.Rows[n].Cells[0].Text = checkBoxControl.Code + Server.HtmlEncode(item.DisplayValue);
                AvailableValues.Rows[n].Cells[0].VerticalAlign = VerticalAlign.Top;
            }

            // register the array of display values as a startup script
            this.Page.RegisterStartupScript("varScript", SessionVars.ScriptEnclose(DispValArrayJS));

            FillSelectedValues();
        }

        /// <summary>
        /// Binds the current items to the list box and copies their field values into the hidden
        /// field, e.g. A and B give "A|B". It also sets window.returnValue to the current value, so
        /// closing without OK still leaves it there.
        /// </summary>
        private void FillSelectedValues()
        {
            if (CurrentUdf.Field != null)
            {
                MxTable table = (MxTable)CurrentUdf.Field;
                SelectedValues.DataSource = table.Items;
                SelectedValues.DataTextField = "DisplayValue";
                SelectedValues.DataValueField = "FieldValue";
                SelectedValues.DataBind();

                hidSelectedValues.Value = "";
                for (int i = 0; i < SelectedValues.Items.Count; ++i)
                {
                    if (i > 0) hidSelectedValues.Value += ValueSeparator;
                    hidSelectedValues.Value += SelectedValues.Items[i].Value;
                }

                this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose( "window.returnValue = \"" + Server.HtmlEncode(table.ToString()) + "\";" )); 
            }
        }

        /// <summary>
        /// Rebuilds the field from the hidden field's values and returns its string form; it writes
        /// to the database only in VIEW mode.
        /// </summary>
        private String SaveData()
        {
            // new values of chosen options
            String[] NewVal = hidSelectedValues.Value.Split(ValueSeparator.ToCharArray());

            // Update the UDF
            if (CurrentUdf.Field == null)
            {
                // UserInt bit 1 marks a field created here and bit 2 a field that existed; OR
                // keeps any bits already set.
                CurrentUdf.NewEmptyField(true);
                CurrentUdf.UserInt |= 1; // indicate this is a new UDF
            }
            else
                CurrentUdf.UserInt |= 2; // indicate this is an existing UDF

            MxTable currentUdfTable = (MxTable)CurrentUdf.Field;

            // Items are re-added in the definition's option order, not the order chosen, and
            // values that match no option are dropped.
            currentUdfTable.Items.Clear();

            for (int i = 0; i < CurrentUdf.Items.Count; ++i)
            {
                Option itm = CurrentUdf.Items.Item(i);
                for (int j = 0; j < NewVal.Length; ++j)
                  if (NewVal[j] == itm.FieldValue)
                    currentUdfTable.Items.Add(itm);
            }

            // Update Database directly only in View mode
            if (_mode.ToUpper() == "VIEW")
            {
                if (CurrentUdf.Field != null)
                {                
                    // Clearing the bit after the write stops a repeat insert. A new field saved
                    // twice in VIEW mode goes 1 (insert, cleared to 0), then 2 (update).
                    if ((CurrentUdf.UserInt & 1) > 0) // insert udf only if this is a new udf setting on an existing entry
                    {                    
                        eUdfAccess.Insert(CurrentUdf.Field, CurrentEntryKey);
                        CurrentUdf.UserInt &= ~1; 
                    }
                    else if ((CurrentUdf.UserInt & 2) > 0) // update only if we are dealing with an exisitng UDF
                    {                    
                        eUdfAccess.Update(CurrentUdf.Field, CurrentEntryKey);
                        CurrentUdf.UserInt &= ~2; 
                    }
                }
            }

            // Return the new value of the UDF
            return currentUdfTable.ToString();
        }

        /// <summary>
        /// The encoded SaveData result is put into a script that sets window.returnValue and closes
        /// the window.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Return the saved value to the calling window and close the dialog.
            this.Page.RegisterStartupScript("", "<script language=javascript>window.returnValue=\"" + Server.HtmlEncode(SaveData()) + "\"; window.close();</script>");
        }

        /// <summary>
        /// Loads the string manager before wiring events and before base.OnInit, so it is ready
        /// when Page_Load runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            InitializeComponent();
            base.OnInit(e);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Without this handler, a postback from OK would run Page_Load but never save.
        /// </summary>
        private void InitializeComponent()
        {    
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        }
        #endregion
    }
}
