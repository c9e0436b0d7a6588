/*
 * Shows the links of one group, taken from the second table of the shared LinksAdmin data set, in
 * a paged grid, and deletes the links whose boxes are checked. Page_Load first picks the action
 * and mode: from the query string on the first request, and from hidden fields on postback. If the
 * action is a delete, it runs the delete before building a new filtered table and binding it.
 * ItemDataBound copies each row's fifth cell into the label that the delete loop reads. The paging
 * handler keeps the page index in view state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.External;
using System.Web.Services;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// Summary description for LinkList.
	/// </summary>
	public class LinkList : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden cMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden eDoAction;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm ifrmLinks;
		private System.Data.DataView dvView;
		/// <summary>
		/// Kept in view state so the page survives postbacks; it is 0 when nothing has been stored
		/// yet.
		/// </summary>
		private int CurrPageIndex
		{
			get { object o = ViewState["CurrPageIndex"]; return (null == o) ? 0 : (int)o; }
			set { ViewState["CurrPageIndex"] = value; }
		}
		private String sAction;
		private String sMode;
		private RenvaZa.StrResourceMgr m_StrMgr;
		
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			DataGrid1.Columns[1].HeaderText = m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE");
			DataGrid1.Columns[2].HeaderText = m_StrMgr.GetString(-1, "GEN_TXT_URL");
			
			//Check admin login
			string sRedirectPath = Valraria.External.ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

			//Setup the Keypress for this dialog
			Valraria.External.ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
			if(IsPostBack == true)//Check if the page is posted back.
			{
				// On postback the client script sets these hidden fields, so they override the
				// query string.
				sAction = eDoAction.Value.ToString();
				sMode = cMode.Value.ToString();
				DataGrid1.CurrentPageIndex = CurrPageIndex;
			}
			else
			{
				CurrPageIndex = DataGrid1.CurrentPageIndex;
				// The first request expects both the action and mode query parameters to be
				// present.
				sAction = Request.QueryString["action"].ToString();
				sMode = Request.QueryString["mode"].ToString();
			}
			if(sAction == "delLink")
			{
				if(sMode == "View")
				{
					// The grid items here are rebuilt from view state before rebinding, so the
					// checkboxes hold the posted selection.
					for(int i = 0; i < DataGrid1.Items.Count; i++)
					{
						CheckBox oCheck = (CheckBox)DataGrid1.Items[i].FindControl("chkSelection");
						Label linkLabel = (Label)DataGrid1.Items[i].FindControl("chkLabel");
						if(oCheck.Checked == true)
						{
							DataRow[] rows;
							// The filter is built from the label text, so a label of 12 gives
							// "LinkID=12".
							rows = LinksAdmin.ds.Tables[1].Select("LinkID=" + linkLabel.Text.ToString());
							try
							{
								// When no row matches, rows is empty and the exception is
								// swallowed, so that ID is skipped.
								rows[0].Delete();
							}
							catch
							{
							}
						}
					}
					// AcceptChanges drops the rows marked deleted from the table before Save is
					// called.
					LinksAdmin.ds.Tables[1].AcceptChanges();
					LinksAdmin.oLinksAcc.Save();
				}
			}
			PrepareLinksDataGrid();
			BindGrid();
		}

		private void PrepareLinksDataGrid()
		{
			System.Data.DataTable dtable = new System.Data.DataTable("Links");
			try
			{
				DataColumn[] dcol = new DataColumn[5]{
					new DataColumn("DisplayText"),
					new DataColumn("URL"),
					new DataColumn("GroupID"),
					new DataColumn("LinkID"),
					new DataColumn("Img")
				};
				dtable.Columns.AddRange(dcol);

				// Item 0 of each source row is the group ID, item 1 the link ID, item 2 the text
				// shown first, and item 3 the name.
				for(int i=0; i<LinksAdmin.ds.Tables[1].Rows.Count; i++)
				{
					if(Request.QueryString["groupid"].ToString() == LinksAdmin.ds.Tables[1].Rows[i].ItemArray[0].ToString())
					{
						String sName;
						// A 40-character name becomes its first 30 characters plus "...", which is
						// 33 characters.
						if(LinksAdmin.ds.Tables[1].Rows[i].ItemArray[3].ToString().Length > 30)
							sName = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[3].ToString().Substring(0,30) + "...";
						else
							sName = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[3].ToString();

						String sType;
						if(LinksAdmin.ds.Tables[1].Rows[i].ItemArray[2].ToString().Length > 15 )
							sType = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[2].ToString().Substring(0,15) + "...";
						else
							sType = LinksAdmin.ds.Tables[1].Rows[i].ItemArray[2].ToString();
			
						// Values go in column order, so sType fills DisplayText and sName fills
						// URL. The edit image passes the link ID to the client script.
						Object[] objArray = 
							new Object[5]{								
											sType,
											sName,
								            LinksAdmin.ds.Tables[1].Rows[i].ItemArray[0].ToString(),
								            LinksAdmin.ds.Tables[1].Rows[i].ItemArray[1].ToString(),
								            "<img src=\"../Images/AdminDialogs/btnEdit_small.gif\" onclick=setParentHidenFields('Edit','editLink'," + LinksAdmin.ds.Tables[1].Rows[i].ItemArray[1].ToString() + ") style=\"Cursor:Hand;\">"
										 };
						dtable.Rows.Add(objArray);
					}
				}
				if(dvView == null)
					dvView = new DataView(dtable);
			}
			catch(Exception ex)
			{
				// Any failure is shown to the user as an alert with the full exception text.
				SessionVars.Alert(this,ex.ToString());
			}
		}
		private void BindGrid()
		{
			try
			{
				DataGrid1.DataSource = dvView.Table;
				//Setting the current Page Index to (Last Page) Number of pages - 1 if it is Greater
				int iTemp = Convert.ToInt32(Math.Floor(Convert.ToDouble(((dvView.Table.Rows.Count) - 1)/Convert.ToDouble(DataGrid1.PageSize))));
				// The page moves back only when the last index is 0 or more and below the current
				// page, for example after deletes empty page 3.
				if(!((0 > iTemp)||(iTemp >= DataGrid1.CurrentPageIndex)))
				{
					DataGrid1.CurrentPageIndex = iTemp;
				}
				DataGrid1.Columns[3].Visible = false;	//To hide the column but still can get the value
				DataGrid1.DataBind();
			}
			catch
			{
			
			}
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// This is loaded here because Page_Load needs it for the column headers.
			this.m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			
			this.Load += new System.EventHandler(this.Page_Load);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
		
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only header, separator and footer rows are skipped.
			switch (e.Item.ItemType)
			{
				case ListItemType.Header:
				case ListItemType.Separator:
				case ListItemType.Footer:
					return;
			}
			String sTemp = ((TableCell)e.Item.Controls[4]).Text;
			int iCurrentPageIndex = DataGrid1.CurrentPageIndex;
			// This gives an absolute row number: page 2, PageSize 10 and item 3 give LinkRow23.
			int iRowIndex = (iCurrentPageIndex * DataGrid1.PageSize) + e.Item.ItemIndex;
			TableRow tRow = e.Item;
			tRow.Attributes.Add("ID", "LinkRow" + iRowIndex);
			Label linkLabel = (Label)e.Item.FindControl("chkLabel");
			linkLabel.Text = sTemp;
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// This runs after Page_Load has already bound the grid, so the grid is bound again
			// with the new page.
			CurrPageIndex = e.NewPageIndex;
			DataGrid1.CurrentPageIndex = CurrPageIndex;
			BindGrid();
		}
	}
}
