using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using RenvaZa;
using Valraria.Data;

namespace Valraria.External.Dialogs.WAbout
{
	public partial class WhereaboutsIFrame : System.Web.UI.Page
	{
		private Valraria.Data.AddressBookMaster m_maxAb;
		private string LoginString;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedRowIndex;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortExpression;
		protected System.Web.UI.WebControls.DataGrid userGrid;
		protected System.Web.UI.WebControls.ImageButton HiddenSubmit;
		private System.Data.DataView dvView;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private int RowIndex = 0;
		private RenvaZa.StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrMgr = (StrResourceMgr)this.Session["StringResourceManager"];

			// Row IDs restart at PrevRow0 on every request.
			RowIndex = 0;

			LoadSettings();
			
			// On postback the grid is rebuilt only by the sort or hidden-submit handlers.
			if (!IsPostBack) {
				ShowPegBoard();
			}
		}
		
		private bool OutOnly = false;

		private void LoadSettings()
		{
			LoginString = UserAccess.CheckLogin(this);
			// Without an address book in the session the page refuses the request instead of
			// rendering.
			if (Session["maxAb"] != null) {
				m_maxAb = (AddressBookMaster)Session["maxAb"];
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				OutOnly = Request.QueryString["soo"] == "1";
			}
			else
				throw new UnauthorizedAccessException();
		}

		private void ShowPegBoard()
		{	
			Valraria.Data.UserAccess maxUA = m_maxAb.CreateUserAccess(LoginString);

			Valraria.Data.UserList ul = maxUA.ReadPegboardUsersList();

			// Try to retrieve the latest pegboard data.
			maxUA.UpdatePegboardWithCurrentAppointments(ref ul);
			
			// create a new table on the client pegboard
			DataTable dtUsers = new DataTable("Users");
			DataColumn[] dCUser = new DataColumn[6];
			dCUser[0] = new DataColumn("Status");
			dCUser[1] = new DataColumn("User");
			dCUser[2] = new DataColumn("Remarks");
			dCUser[3] = new DataColumn("Name");
			dCUser[4] = new DataColumn("Address Book Entry");
			dCUser[5] = new DataColumn("HiddenKey");
			dtUsers.Columns.AddRange(dCUser);

			foreach (User theUser in ul) {
				// Get the status string to display.   I cannot use the OutStatus property because
				// a UserAccess object is not loaded for each user.   Loading them would add to the time.
				string status = m_StrMgr.GetString(-1, "GEN_PegboardInStatus");
				// Overrides 1, 2 and any other value keep this out description as the remark.
				string remarks = theUser.Pegboard.OutDescription.Value;
				switch (theUser.Pegboard.StatusOverride.Value) {
					case 2 :
						status = m_StrMgr.GetString(-1, "GEN_PegboardOutStatus");
						break;
					case 1 :
						status = m_StrMgr.GetString(-1, "GEN_PegboardInStatus");
						break;
					case 0 :
						remarks = theUser.Pegboard.FoundCurrentRemarks.Value;
						// With no override, a user counts as out exactly when the current remarks
						// are non-empty.
						status = (remarks.CompareTo("") != 0) ? m_StrMgr.GetString(-1, "GEN_PegboardOutStatus") : m_StrMgr.GetString(-1, "GEN_PegboardInStatus");
						break;
				}

				// The ticker has a small area to display the remark, need to chop it down to fit
				if(remarks.Length > 42)
				   remarks = remarks.Substring(0, 42) + "...";
				
				// add each user to the main table
				if (!OutOnly || status == m_StrMgr.GetString(-1, "GEN_PegboardOutStatus")) {
					dtUsers.Rows.Add(new object[] {
							   status, 
							   Server.HtmlEncode(theUser.DisplayName),
							   Server.HtmlEncode(remarks),
							   Server.HtmlEncode(theUser.Pegboard.FoundCurrentName.Value),
							   Server.HtmlEncode(theUser.Pegboard.FoundCurrentAddressBookEntry.Value),
							   Server.UrlEncode(theUser.Key)
						   });				
				}
			}
						  
			dvView = new DataView(dtUsers);

			// Set default sorting with user's name
			if( SortExpression.Value == "")
			{
				// A column's Caption defaults to its name, so the default sort is "User"
				// ascending.
				SortExpression.Value = dCUser[1].Caption;	//"User"
			}

			dvView.Sort = SortExpression.Value;

			userGrid.DataSource = dvView; 
			userGrid.DataBind();
		}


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
			this.userGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.userGrid_ItemDataBound);
			this.userGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.userGrid_SortCommand);
			this.HiddenSubmit.Click += new System.Web.UI.ImageClickEventHandler(this.HiddenSubmit_Click);
		}


		private void userGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	
			// Column 5 is HiddenKey. It is fetched before the item-type check because it must be
			// hidden on every row, including the header and footer.
			TableCell tblCell = (TableCell) e.Item.Controls[5];			//Get the hidden user ID cell			
		
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				TableRow row = (TableRow) tblCell.Parent;				// Get the whole row

				row.Attributes.Add("ID", "PrevRow" + RowIndex);
				row.Attributes.Add("bgcolor", "white");
				// The cell text is the user key, already URL-encoded when the row was added, so
				// the click passes that encoded key to the script.
				row.Attributes.Add("onClick", String.Format("return showUserStatus('{0}')", tblCell.Text));
				row.Style.Add("Cursor", "Hand");

				RowIndex += 1;
			}
			
			// Determine which column needs to highlight its header according to the passed SortExpression
			string header = SortExpression.Value.Replace("ASC", "").Replace("DESC", "").Trim().ToUpper();
			tblCell.Visible = false;                        //hide the user ID
			// dvView is only set inside ShowPegBoard. This handler runs during that method's
			// DataBind, so dvView is set whenever it runs.
			for(int i=0; i<dvView.Table.Columns.Count; i++)
			{
				tblCell = (TableCell) e.Item.Controls[i];

				if(dvView.Table.Columns[i].Caption.ToUpper().CompareTo(header) == 0)
				{
					((Table)tblCell.Parent.Parent).Rows[0].Cells[i].Font.Bold = true;
				}
				else
				{
					((Table)tblCell.Parent.Parent).Rows[0].Cells[i].Font.Bold = false;
				}
			}
		}
		
		private void userGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// Flip the sorting order(ascending, descending) if the user click the same column again,
			// set the order to ascending if user click a new column
			if( SortExpression.Value == e.SortExpression.ToString())
			{
				if( SortExpression.Value.EndsWith("ASC"))
					SortExpression.Value = SortExpression.Value.Replace("ASC", "DESC");
				else if(SortExpression.Value.EndsWith("DESC"))
					SortExpression.Value = SortExpression.Value.Replace("DESC", "ASC");
				else
					SortExpression.Value = SortExpression.Value + " DESC";
			}
			else
				SortExpression.Value = e.SortExpression.ToString();

            ShowPegBoard();
		}

		private void HiddenSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			ShowPegBoard();
		}
	}
}
