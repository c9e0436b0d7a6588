/*
 * Lists one group's links from the shared QInfo data set in a paged DataGrid and deletes the links
 * the user has checked. Page_Load reads the action and mode. If the action is delLink in View
 * mode, it deletes the checked rows from QInfo.ds.Tables[1] and calls Save. PrepareLinksDataGrid
 * then copies the group's rows into a new table held in dvView, and BindGrid binds that table.
 * DataGrid1_ItemDataBound writes each row's link ID into its chkLabel label, which the delete loop
 * reads on the next postback. The page index is kept in ViewState so that it survives postbacks.
 */
namespace Valraria.External.AdminDialogs
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using RenvaZa;
    using Valraria.Data;

    /// <summary>
    /// Summary description for QInfoList.
    /// </summary>
    public class QInfoList : System.Web.UI.Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden cMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden eDoAction;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.HtmlControls.HtmlForm ifrmLinks;
		/// <summary>
		/// Page index of DataGrid1, kept in ViewState; it reads as 0 until it is first set.
		/// </summary>
		private int CurrPageIndex
		{
			get { object o = ViewState["CurrPageIndex"]; return (null == o) ? 0 : (int)o; }
			set { ViewState["CurrPageIndex"] = value; }
		}
        private string sAction;
        private string sMode;
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Set by PrepareLinksDataGrid and read by BindGrid. If PrepareLinksDataGrid fails before
        /// assigning it, BindGrid's catch absorbs the null access and the grid is not bound.
        /// </summary>
        private System.Data.DataView dvView;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get	{ return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get	{ return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // m_StrMgr is loaded from session in OnInit, which runs before this method.
            DataGrid1.Columns[1].HeaderText =m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE"); //"Title";
            DataGrid1.Columns[2].HeaderText =m_StrMgr.GetString(-1, "GEN_ABOOK_UDF_FLD"); //"Other Data Field Name";
            // Put user code to initialize the page here
            string loginErr = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
            // On postback the action and mode come from hidden fields set on the client, and the
            // stored index is pushed back to the grid.
            if(Page.IsPostBack)
            {
                sAction = eDoAction.Value.ToString();
                sMode = cMode.Value.ToString();
                DataGrid1.CurrentPageIndex = CurrPageIndex;
            }
            else
            {
                // Seeds the stored index from the grid's starting page. A first load needs both
                // action and mode in the query string, or ToString throws.
                CurrPageIndex = DataGrid1.CurrentPageIndex;
                sAction = Request.QueryString["action"].ToString();
                sMode = Request.QueryString["mode"].ToString();
            }
            //Delete
            if(sAction =="delLink")
            {
                if(sMode =="View")
                {
                    // These items are the rows restored from the previous request, so each
                    // chkLabel still holds the link ID written by DataGrid1_ItemDataBound.
                    for(int i=0;i<DataGrid1.Items.Count;i++)
                    {
                        
                            CheckBox chkBox = (CheckBox)DataGrid1.Items[i].FindControl("chkSelection");
                            Label lblLinkID = (Label) DataGrid1.Items[i].FindControl("chkLabel");
                            if(chkBox.Checked)
                            {
                                // The label text is placed directly in the Select filter, so a
                                // numeric ID is expected. With no match drow is empty, and drow[0]
                                // throws into the empty catch.
                                DataRow[] drow = QInfo.ds.Tables[1].Select("LinkID="+lblLinkID.Text.ToString());
                                try
                                {
									drow[0].Delete();
                                }
                                catch {}
                            }
                    }
                        
                    // AcceptChanges removes the rows marked deleted from the table before Save
                    // runs, so the rebuild below sees the reduced table.
                    QInfo.ds.Tables[1].AcceptChanges();
                    QInfo.oQInfoAcc.Save();
                }
                
            }
            PrepareLinksDataGrid();
            BindGrid();
        }

        /// <summary>
        /// Keeps only the rows of QInfo.ds.Tables[1] whose column 0 equals the groupid query value.
        /// Column 1 is used as the link ID, column 2 as the displayed text and column 3 as a UDF
        /// type ID.
        /// </summary>
        private void PrepareLinksDataGrid()
        {
            DataTable returnTable = new DataTable("Links");
            try
            {
                DataColumn[] colArray = new DataColumn[]
					{
						new DataColumn("DisplayText"),
                        new DataColumn("TypeID"),
                        new DataColumn("GroupID"),
						new DataColumn("LinkID"),
						new DataColumn("Img")

					};
                returnTable.Columns.AddRange(colArray);
                // Throws if the maxAb or loginString session value is missing; the catch below
                // reports the error.
                OptionAccess optAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());                
				OptionList list = optAccess.ReadUdfNames();
                string udfName;
                string displayGroupName;
                for(int i=0; i < QInfo.ds.Tables[1].Rows.Count; i++)
                {
                    if(Request.QueryString["groupid"].ToString() == QInfo.ds.Tables[1].Rows[i].ItemArray[0].ToString())
                    {
                    udfName = this.GetUdfName(list, System.Convert.ToInt32(QInfo.ds.Tables[1].Rows[i].ItemArray[3].ToString()));
                    // A 35-character name becomes its first 30 characters plus "...", for 33 in
                    // all; names of 30 characters or fewer stay as they are.
                    if(30 < udfName.Length)
                    {
                            udfName = udfName.Substring(0,30)+"...";
                    }
                    // Applies the same truncation to the column 2 text, with a 15-character limit.
                    if(15 < QInfo.ds.Tables[1].Rows[i].ItemArray[2].ToString().Length)
                    {
                        displayGroupName = QInfo.ds.Tables[1].Rows[i].ItemArray[2].ToString().Substring(0, 15)+"...";
                    }
                    else
                    {
                        displayGroupName = QInfo.ds.Tables[1].Rows[i].ItemArray[2].ToString();
                    }
                    // Fills the columns in order: DisplayText gets the encoded column 2 text,
                    // TypeID the encoded UDF name, GroupID column 0, LinkID column 1, and Img an
                    // edit image whose click passes the link ID to setParentHidenFields.
                    object[] valueArray = new object[] 
                            {
                                HttpUtility.HtmlEncode(displayGroupName), 
                                HttpUtility.HtmlEncode(udfName),
                                QInfo.ds.Tables[1].Rows[i].ItemArray[0].ToString(),
                                QInfo.ds.Tables[1].Rows[i].ItemArray[1].ToString(),
                                "<img src=\"../Images/AdminDialogs/btnEdit_small.gif\" onclick=setParentHidenFields('Edit','editLink'," + QInfo.ds.Tables[1].Rows[i].ItemArray[1].ToString() + ") style=\"Cursor:Hand;\">"
                            };
                            returnTable.Rows.Add(valueArray);
                    }
                }
            
			    // dvView starts null for each request, and Page_Load calls this method once, so
			    // the view is created here.
			    if(null == dvView)
                    dvView = new DataView(returnTable);
            }
		    catch(Exception ex) 
            { 
				// Any failure, such as a missing session or query value, is shown as an alert with
				// the exception text.
				Valraria.External.SessionVars.Alert(this, ex.ToString()); 
            }
		}

        /// <summary>
        /// Does a linear search in which the first match wins. A FieldValue that is not numeric
        /// makes Convert throw to the caller's catch. If no option matches, the placeholder text is
        /// returned.
        /// </summary>
        private string GetUdfName(OptionList list, int iTypeId)
        {
            string returnValue = "*Visibility-Restricted*";
            foreach(Option option in list)
            {
                    if(iTypeId == System.Convert.ToInt32(option.FieldValue))
                    {
                        returnValue = option.DisplayValue;
                        break;
                    }
            }
                
            return returnValue;
            
        }

        private void BindGrid()
        {
		    try 
            {

			    // Binds the table behind dvView rather than the view itself.
			    DataGrid1.DataSource = dvView.Table;
                // Gives the last valid page index: 25 rows with PageSize 10 gives floor(24/10) =
                // 2, so pages 0 to 2. An empty table gives -1.
                int numOfPages = Convert.ToInt32 (Math.Floor(Convert.ToDouble(
                    dvView.Table.Rows.Count-1) / Convert.ToDouble(DataGrid1.PageSize)));
			    // Pulls back an index that is past the last page. For example, if deletes shrink
			    // 25 rows to 20 while on page 2, the last index is 1 and the page becomes 1. The
			    // -1 of an empty table skips this.
			    if((0 <= numOfPages) && (numOfPages < DataGrid1.CurrentPageIndex))   
                {
				    DataGrid1.CurrentPageIndex = numOfPages;
                }
			    
                DataGrid1.Columns[3].Visible = false;
                DataGrid1.DataBind();
            }
		    catch {}

        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Must be set before Page_Load, which uses it for the column headers.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			this.Load += new System.EventHandler(this.Page_Load);

            DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);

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
        /// Header, separator and footer rows are skipped; only item rows get a row ID and a label.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e) 
        {
          switch (e.Item.ItemType) 
          { 
                case ListItemType.Header: 
                case ListItemType.Separator: 
                case ListItemType.Footer: 
                    return; 
          } 
            // The fifth cell's text is taken as the link ID.
            string linkID = ((TableCell)e.Item.Controls[4]).Text;
            
            int intCurrPage = DataGrid1.CurrentPageIndex;
         
            // Using the CurrentPage and CurrentIndex properties to "translate" 
            // between the item of the current page and the items of the whole DataSource. 
             int Identifier = intCurrPage*DataGrid1.PageSize + e.Item.ItemIndex; 
            // The row ID uses the index across all pages: page 2 with PageSize 10 and ItemIndex 3
            // gives LinkRow23.
            TableRow tr = e.Item; 
            tr.Attributes.Add("ID", "LinkRow" + Identifier); 
            Label lblCell = (Label) e.Item.FindControl("chkLabel");
            lblCell.Text = linkID;
        }

        /// <summary>
        /// Runs after Page_Load has already bound the old page, so it stores the new index and
        /// rebinds using the dvView already built.
        /// </summary>
        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            CurrPageIndex = e.NewPageIndex;
            DataGrid1.CurrentPageIndex = CurrPageIndex;
            this.BindGrid();
        }
	}
}
