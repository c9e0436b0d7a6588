using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.Content 
{
	public partial class PhoneList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.DataGrid dgPhoneList;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortExpression;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private DataSet DS;
		private DataSet plStructureDataset;
		private DataView dv;

		// define datatable to hold phonelist xml structure. Table name is determined by querystring 'type'. 
		private DataTable plStructureTable;
		private string sListType;

		private StrResourceMgr m_StrMgr;

		#region Portal App
		protected new System.Web.Profile.DefaultProfile Profile {
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		#endregion Portal App		
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string strUserName = "";
			try
			{
				strUserName = Valraria.External.UserAccess.CheckLogin(this);
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch 
			{
				// if Session Expired, send message to client script to close window, and reload the parent form.
				this.Controls.Add(new LiteralControl ( m_StrMgr.GetString(-1, "MSG_PHONELIST_SESSION_EXPIRED") + "<script language=javascript>" + 
					"\topener.document.forms[0].submit();" + 
					"\twindow.close();" +
					"</script>"));
				return;
			}

			Valraria.Data.AddressBookMaster amaxDb = (AddressBookMaster) Session["maxAb"] ;
			Valraria.Data.UserAccess userAccess = amaxDb.CreateUserAccess( strUserName ) ;

			DS = new DataSet("DSPhoneList");
			dv= new DataView();

			// Load phonelist structure file (XML) into a dataset for both the long and short versions.
			plStructureDataset = new DataSet("phoneList");
			plStructureDataset.ReadXml(Request.PhysicalApplicationPath + "/Config/PhoneList.xml");

			// Determine which phonelist structure to load - the short or long structure. Load table into DS.
			sListType = Request.QueryString["type"].ToString();
			PrepareDataTable(plStructureDataset, sListType);
		
			// Get userlist from the database and filter out users that should not be listed.
			Valraria.Data.UserList MUserlist = userAccess.ReadList("", 0);
			object[] rowValues = new object[DS.Tables[0].Columns.Count];
			// The copied structure rows are cleared so that only user rows get bound; the header
			// reads its captions from plStructureDataset instead.
			DS.Tables[0].Rows.Clear();
			foreach( Valraria.Data.User muser in MUserlist )
			{
				if (!InExcludeList(muser))
				{
					// Rows come from ArrangeColumns, whose values must line up with the columns
					// copied from the structure table for the chosen list type.
					DS.Tables[0].Rows.Add(ArrangeColumns(muser));
					DS.AcceptChanges() ;
				}
			}

			BindGrid();

			// Check for call list type.  Bind the PhoneList data accordingly.
			if ( sListType.CompareTo("long") == 0 )
			{
				dgPhoneList.Width = 650;
			}
			else
			{
				dgPhoneList.Width = 450;
			}	
		}

		private bool IncludeExtension(DataTable theTable, DataColumn col) 
		{
			return (theTable.Rows[0][col.ColumnName].ToString().ToUpper().IndexOf("EXT") > -1);
		}

		/// <summary>    
		/// Filter function to determine whether to include the user in the PhoneList or not. 
		/// Criteria used to filter:
		///	- Don't show user if there's no first and last name
		/// - Don't show user if no login (access) permissions (either any type of access).
		/// - Don't show user if the user is the system user
		/// </summary>
		private bool InExcludeList(Valraria.Data.User user)
		{
			switch (user.UserId.Value)
			{
				case "EMAILUSER":
				case "WEBUSER":
				case "COMPANY":
					return true;
			}
			// Both names must be blank after trimming to hide a user; one name is enough to be
			// listed.
			if (((user.Details.FirstName.Value.Trim().CompareTo(string.Empty) == 0) && (user.Details.LastName.Value.Trim().CompareTo(string.Empty) == 0))
				|| user.Rights.AllowPortalLogin.Value == false && user.Rights.AllowValrariaLogin.Value == false)
			{
				return true;
			}
			return false;
		}

		private void PrepareDataTable(DataSet dsStructure, string listType)
		{
			// get a copy of the structure out of the dataset, and add the detail data into it.
			DataTable structureTable = dsStructure.Tables[listType];
			if (structureTable == null)
			{
				// Only table names present in PhoneList.xml are valid list types; any other 'type'
				// value stops the page here.
				throw new Exception(string.Format("Cannot find '{0}' table in PhoneList.xml file.", listType));
			}
			// A copy is needed because a table can belong to only one DataSet, and
			// plStructureDataset stays in use for header text and column sizes.
			plStructureTable = structureTable.Copy();

			DS.Tables.Add(plStructureTable);
		}
		
		private void dgPhoneList_Sort(object sender, DataGridSortCommandEventArgs e)
		{
			// Clicking the current sort column again flips the direction: "Name" becomes "Name
			// DESC", then "Name ASC", then "Name DESC" again.
			if (SortExpression.Value == e.SortExpression.ToString())
			{
				if (SortExpression.Value.EndsWith("ASC"))
				{
					SortExpression.Value = SortExpression.Value.Replace("ASC", "DESC");
				}
				else if (SortExpression.Value.EndsWith("DESC"))
				{
					SortExpression.Value = SortExpression.Value.Replace("DESC", "ASC");
				}
				else
				{
					SortExpression.Value = SortExpression.Value + " " + "DESC";
				}
			}
			else
			{
				SortExpression.Value = e.SortExpression.ToString();
			}

			BindGrid();
		}
	
		private void dgPhoneList_PageIndexChanged(object sender, DataGridPageChangedEventArgs e)
		{
			dgPhoneList.CurrentPageIndex = e.NewPageIndex;
			dv.Sort = SortExpression.Value;
			BindGrid();
		}

		protected override void OnInit(EventArgs e)
		{

			// The string manager must be set before Page_Load, because the session-expired message
			// in its catch block uses it.
			m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			// These handlers are attached after base.OnInit and before postback events are raised,
			// so sort and paging clicks reach them.
			dgPhoneList.ItemDataBound += new DataGridItemEventHandler(dgPhoneList_ItemDataBound);
			dgPhoneList.SortCommand += new DataGridSortCommandEventHandler(dgPhoneList_Sort);
			dgPhoneList.PageIndexChanged += new DataGridPageChangedEventHandler(dgPhoneList_PageIndexChanged);
		}
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}

		private void BindGrid()
		{
			dv.Table = DS.Tables[0];
			// The sort comes from a hidden input, so it survives postbacks and is applied again on
			// every bind, including the bind in Page_Load.
			dv.Sort = SortExpression.Value;
			dgPhoneList.DataSource = dv;
			dgPhoneList.DataBind();	
		}

		#region DataGrid ItemDataBound Events
		private void dgPhoneList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Get the number of columns.
			if ( e.Item.ItemType == ListItemType.Header )
			{
				DataTable colSize;
				if ( sListType.CompareTo("long") == 0 )
				{
					colSize = plStructureDataset.Tables["colSizeLong"];
				}
				else
				{
					colSize = plStructureDataset.Tables["colSizeShort"];
				}

				for ( int i = 0; i < plStructureDataset.Tables[sListType].Columns.Count; i++ )
				{
					// Header text comes from row 0 of the structure table, so PhoneList.xml must
					// supply at least one row for each list type or this index throws.
					e.Item.Cells[i].Text = plStructureDataset.Tables[sListType].Rows[0][i].ToString();

					// The size table may define fewer columns than the list; later columns keep
					// their default width, and an empty size cell is skipped.
					if ( colSize.Columns.Count > i )
					{
						if ( colSize.Rows[0][i] != null && colSize.Rows[0][i].ToString() != "" )
						{
							e.Item.Cells[i].Width = int.Parse(colSize.Rows[0][i].ToString());
						}
					}
				}
			}
		}
		#endregion

	}
}
