/*
 * An ASP.NET dialog page that takes one date or a date range, builds a search expression from it,
 * saves that expression in session under "_ab_searchstring" and hands it back to the opener
 * through window.returnValue before closing. Page_Load reads the query string on every request:
 * "s" is the label shown, "c" is the field code and "doRange" selects range mode. On postback,
 * Page_Load calls searchButton_Click itself, and OnInit also wires that handler to the button. The
 * handler validates the dates, then joins an entry-type and leads expression with a RANGE
 * expression over the field code using Search.AND.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace Valraria.External.Dialogs{
    public class QuickSearchDlgDate : System.Web.UI.Page{

        const string INVALID_RANGE_ERR_MSG = "You have selected an invalid date range, the end date cannot be before start date.";
        const string BAD_DATE_FORMAT_ERR_MSG = "Unable to recognize date, or day exceeds number of days in month.";


        protected global::System.Web.UI.HtmlControls.HtmlInputHidden dlgSearchCode;
        protected global::System.Web.UI.WebControls.Label dlgSearchBy;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.TextBox dlgSearchText;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.TextBox dlgSearchTextTo;
        protected global::System.Web.UI.WebControls.PlaceHolder phDateTo;
        protected global::System.Web.UI.WebControls.CheckBoxList FindMatching;
        protected global::System.Web.UI.WebControls.TableCell Tablecell1;
        protected global::System.Web.UI.WebControls.RadioButtonList LeadConditions;
        protected global::System.Web.UI.WebControls.TableCell Tablecell2;
        protected global::System.Web.UI.WebControls.Button searchButton;
        protected global::System.Web.UI.WebControls.Button cancelButton;
        protected global::System.Web.UI.WebControls.TableCell cellButtons;
        protected global::System.Web.UI.WebControls.Table Table1;
        protected global::System.Web.UI.HtmlControls.HtmlForm QuickSearchDlg;



        /// <summary>
        /// Set from the doRange query value early in every Page_Load, before validation or
        /// expression building read it; it is not kept between requests.
        /// </summary>
        private bool blRange = false;

        protected void Page_Load(object sender, System.EventArgs e){
            // A missing PortalRootName makes ToString throw, so the dialog returns
            // 'sessionexpired' to its opener, closes, and skips the rest of the load.
            try {Images.SetPortalFolderName(Session["PortalRootName"].ToString());}
            catch
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
                return;
            }

            dlgSearchBy.Text =  HttpUtility.HtmlEncode(Request.QueryString["s"]) + ":";
            dlgSearchCode.Value = Request.QueryString["c"];

            Response.Write( String.Format( "<head><title>Search by {0}</title></head>", HttpUtility.HtmlEncode(Request.QueryString["s"].ToString()) ) );

            // Convert.ToBoolean gives false for a missing value and throws for text other than
            // true or false.
            blRange = Convert.ToBoolean( Request.QueryString["doRange"] );

            cancelButton.Attributes.Add("onclick", "window.close()");

            if (!IsPostBack){
                if (blRange)
                 {
                    lblFrom.Text = "From: ";
                    lblTo.Visible = true;
                    lblTo.Text = "To: ";
                    phDateTo.Visible = true;
                 }
                 else
                 {
                    lblTo.Visible = false;
                    phDateTo.Visible = false;
                 }
            }
            else
            {
                // The search runs from Page_Load with null event arguments, so it does not depend
                // on which control posted back.
                searchButton_Click(this, null);

            }

            
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e){
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            searchButton.Click += new System.EventHandler(this.searchButton_Click);
            
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(){    
        }
        #endregion

        private void searchButton_Click(object sender, EventArgs e){
            // Any exception from validation, session lookups or expression building is swallowed,
            // so the dialog stays open with no result.
            try{
            
                if (ValidateInput())
                {

                    string strEntry = ConstructEntryTypeSearchString();
                    string strFields = ConstructFieldsSearchString();
                    string strResult;
                    
                    if( strEntry != "" && strFields != "" ){
                        strResult = Search.AND( strEntry, strFields);
                    }
                    else if( strFields != "" ){
                        strResult = strFields;
                    }
                    else if( strEntry != "" ){
                        strResult = strEntry;
                    }
                    else return;
                    // Swaps every single quote for a double quote, including the quotes around the
                    // RANGE dates.
                    strResult = strResult.Replace("'", "\"");

                    Session.Add("_ab_searchstring", strResult);

                    // JavaScriptStringEncode escapes the expression so it can sit inside the
                    // single-quoted script literal.
                    Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue='" + HttpUtility.JavaScriptStringEncode(strResult) + "'; window.close();") );
                }
            }
            catch(Exception){
            
            }
           
        }
        /// <summary>
        /// The start date is always parsed and the end date only when typed, and a parse failure
        /// shows the bad-format alert. In range mode with an end date, a start after the end (for
        /// example 2020-03-05 to 2020-03-01) shows the range alert. A failure of DateTime.Parse on
        /// the converted strings shows that same alert. A range with no end date passes.
        /// </summary>
        private bool ValidateInput()
        {
            string rangeStart = "";
            string rangeEnd = "";
            try
            {
                rangeStart = MaxData.ParseStringToMxDate( dlgSearchText.Text );
                if (dlgSearchTextTo.Text.Length > 0)
                {
                    rangeEnd = MaxData.ParseStringToMxDate( dlgSearchTextTo.Text );
                }
            }
            catch(Exception){
                SessionVars.Alert(this, BAD_DATE_FORMAT_ERR_MSG);
                return false;
            }
            if (blRange)
            {
                try { 
                    if (rangeEnd != "")
                    {
                        DateTime tmpStart = DateTime.Parse(rangeStart);
                        DateTime tmpEnd = DateTime.Parse(rangeEnd);
                        if (tmpStart.Ticks > tmpEnd.Ticks)
                        {
                            throw new Exception(INVALID_RANGE_ERR_MSG);
                        }
                    }
                }
                catch { SessionVars.Alert(this, INVALID_RANGE_ERR_MSG);
                    return false;
                }
            }

            return true;
        }

        
        private string ConstructEntryTypeSearchString(){
            int cnt = 0;
            string types = "";
            
            for( int i = 0 ; i < FindMatching.Items.Count ; i++ ){
                if( FindMatching.Items[i].Selected ){
                    if( cnt > 0 ){
                        types += ", ";
                    }
                    types += Search.EQ("AbEntryType", FindMatching.Items[i].Value );
                    cnt++;
                }
            }
            // add leads search option to entry type portion of expression
            string entryType = (cnt > 1) ? ("OR(" + types + ")") : types;
            // Throws if no logged-in user is in session, and the click handler swallows that
            // exception.
            string userId = ((User)Session["loggedInUser"]).UserId.Value;
            string leads = Search.GetLeadsSearchString(LeadConditions, userId);
            // The two parts are combined with AND only when both are non-empty. Otherwise the
            // concatenation returns whichever one exists, or an empty string.
            return ((entryType != "" && leads != "") ? Search.AND(entryType, leads) : entryType + leads);
        }

        /// <summary>
        /// Produces RANGE(code, 'start','end'). In single-date mode the start is fixed at
        /// 1900-01-01, so the range runs from then up to the entered date. In range mode both text
        /// boxes give the bounds.
        /// </summary>
        private string ConstructFieldsSearchString(){
            string result = "";
            result = "RANGE(";
            result += dlgSearchCode.Value + ", '";
            string start = "", end = "";

            if( blRange ){
                start = MaxData.ParseStringToMxDate( dlgSearchText.Text);
                end = MaxData.ParseStringToMxDate( dlgSearchTextTo.Text);
            }
            else{
                start = MaxData.ParseStringToMxDate("1900-01-01");
                end = MaxData.ParseStringToMxDate( dlgSearchText.Text );
            }
            result += start + "','" + end + "'";
            
            result += ")";
            return result;

        }
    }

}
