/*
 * An admin page that lists the current portal's news items in a sortable, paged grid and deletes
 * the ones ticked in it. Each load first runs any pending delete and then reads the portal's items
 * through a news access object built from the session login. It copies the items into a DataTable
 * whose hidden columns carry sortable values and the item key, and binds a DataView over that
 * table. The sort expression and the delete request travel between requests in hidden input
 * fields. The grid's bind, sort and page handlers all run after the load and use the view it
 * builds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using SessionMgmt = Valraria.External.ExternalSessionManagement;

namespace Valraria.External.Admin
{
	/// <summary>
	/// Summary description for news.
	/// </summary>
	public class News : System.Web.UI.Page, IRequiresSessionState
	{
		public string PageCaption = "";
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ActionMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortExpression;
		protected System.Web.UI.WebControls.ImageButton btnBack;
		protected System.Web.UI.HtmlControls.HtmlImage imgViewPortal;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.TableCell MenuCell;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ImageButton btnAddStory;
		protected System.Web.UI.WebControls.ImageButton btnDelStory;
		protected System.Web.UI.WebControls.ImageButton btnPurge;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TableCell ContentCell;
		protected System.Web.UI.WebControls.TableRow MainRow;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// String lookup object taken from the session on each load; every caption, column name and
		/// message on the page comes from it.
		/// </summary>
		RenvaZa.StrResourceMgr m_StrMgr;
		/// <summary>
		/// View over the table built in Page_Load; the sort and page handlers use it, so they
		/// depend on Page_Load having run first in the same request.
		/// </summary>
		private DataView dv;

		/// <summary>
		/// Casts the context's profile to the default profile type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
			}
		}
		
		// Strongly typed access to the ASP.NET context
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)(this.Context.ApplicationInstance);
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			// Leave the administrator login page if not already authenticated
			string sLogin;
			sLogin = SessionMgmt.CheckAdminLogin(this, "default.aspx");

			pageTitle.InnerText = SessionMgmt.GetPortalName(this) + " Administrator - " + Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_TITLE_NEWSMGR"));
			
			Label1.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEWSMGR");
			PageCaption = SessionMgmt.GetPortalName(this);
			// The portal name is compared in upper case, so any name starting with "partner" in
			// any casing gets the partner-site image.
			imgViewPortal.Src = PageCaption.ToUpper().StartsWith("PARTNER") ? "images/btnViewPartnerSite.gif" : "images/btnViewCustomerSite.gif";

			AddressBookMaster oMaster;
			oMaster = (AddressBookMaster)Session["maxAb"];

			string strIdList;
			DataTable dt;
			DataColumn[] dCols;

			// get it from the session for faster access
			LoginString = Session["loginString"].ToString();
			oNewsAcc = oMaster.CreateNewsItemAccess(LoginString);

			// Deletion runs before the list is read, so the grid below already leaves out the
			// removed items; the grid still holds the previous request's rows at this point
			// because binding comes later.
			if (ActionMode.Value.CompareTo("Delete") == 0)
			{
				DeleteSelectedItems();
			}
			// Clearing the hidden field keeps the next postback from deleting again unless the
			// client sets the mode anew.
			ActionMode.Value = "";
			// The filter keeps only items whose UserContext equals the portal's extended context;
			// the placeholder is swapped for that context.
			strIdList = "EQ(UserContext,\"<xxxcontext>\")";
			strIdList = strIdList.Replace("<xxxcontext>", SessionMgmt.GetPortalExtendedContext(this));
			oNewsList = oNewsAcc.ReadList(strIdList, 0);

			dt = new DataTable("News");
			// Column order must match the array from GetNewsItemRow: headline, display date,
			// importance stars, importance number, sortable date, and the item key under a blank
			// caption.
			dCols = new DataColumn[6] {new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnHeadline")),
									   new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnDate")),
									   new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnImportance")), 
									   new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnImportanceNumber")), 
									   new DataColumn(m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort")), 
									   new DataColumn(" ")};
			dt.Columns.AddRange(dCols);
			foreach (NewsItem story in oNewsList)
			{
				object[] colValues = GetNewsItemRow(story);
				dt.Rows.Add(colValues);
			}

			// With no sort chosen yet, the list opens newest first on the hidden date column.
			if (SortExpression.Value == "") SortExpression.Value = m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort") + " DESC";

			dv = new DataView(dt);

			BindGrid();

			// add the dynamically generated script code
			btnAddStory.Attributes.Add("onclick", "showNewsEditor('" + SessionMgmt.GetFullPageUrl(this, "") + "','add','')");
			btnPurge.Attributes.Add("onclick", "showNewsPurge();");
			btnDelStory.Attributes.Add("onclick", "deleteSelected('')");
		}

		/// <summary>
		/// Builds one table row for a news item in the column order set in Page_Load.
		/// </summary>
		private object[] GetNewsItemRow(NewsItem story)
		{
			// The headline is HTML-encoded because the grid writes cell text into the page as
			// markup.
			string strHeadline = Server.HtmlEncode(story.Headline.Value);
			string imStars = SessionMgmt.GetHtmlStarValue(this, story.Importance.Value);
			// An empty star string is shown as the hidden-item message.
			if (imStars.Length == 0)
				imStars = m_StrMgr.GetString(-1, "MSG_NewsItemHidden");

			string shortDate = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			// The date goes through a string and back, then is printed with the current culture's
			// short date pattern; the sort column keeps the unformatted string.
			string strDate = System.DateTime.Parse(story.ReleaseDate.DateValue.ToString()).ToString(shortDate);

			object[] colValues = {strHeadline, 
								  strDate, 
								  imStars, 
								  story.Importance.ToString(),
								  story.ReleaseDate.DateValue.ToString(),
								  story.Key};
			return colValues;
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType itmType;

			itmType = e.Item.ItemType;

			// Header cells 4 and 5 are the two sort-only columns; the header is not styled like a
			// data row, so it returns here.
			if (itmType == ListItemType.Header)
			{
			// hide hidden columns for sorting
				((TableCell)e.Item.Controls[4]).Style.Add("display", "none");
				((TableCell)e.Item.Controls[5]).Style.Add("display", "none");
				return;
			}

			if ((itmType == ListItemType.Separator) || (itmType == ListItemType.Footer))
			{
				return;
			}

			// The sort expression without its direction, in upper case, for comparing with column
			// captions.
			string strSort = SortExpression.Value.Replace("ASC", "").Replace("DESC", "").Trim().ToUpper();
			// Cell 6 holds the item key; cell 0 is the selection column, so table column i appears
			// as grid cell i+1.
			string personId = ((TableCell)e.Item.Controls[6]).Text;
			e.Item.Controls[6].Visible = false;
			// hide hidden columns for sorting
			((TableCell)e.Item.Controls[6]).Style.Add("display", "none");
			((TableCell)e.Item.Controls[5]).Style.Add("display", "none");
			((TableCell)e.Item.Controls[4]).Style.Add("display", "none");


			int pageNum = this.DataGrid1.CurrentPageIndex;
			// A row number across all pages, e.g. page index 2, page size 10 and item 3 give 23
			// and the row ID "DocRow23".
			int rowKey = (pageNum * this.DataGrid1.PageSize) + e.Item.ItemIndex;

			System.Web.UI.WebControls.TableCellCollection oCells;
			System.Web.UI.WebControls.TableRow oRow;

			oRow = e.Item;
			oRow.Attributes.Add("ID", "DocRow" + rowKey);
			oRow.Attributes.Add("bgcolor", "white");
			oRow.Attributes.Add("onMouseOver", "prevColor=this.style.backgroundColor;this.style.backgroundColor='"
				+ Images.HighLightColor + "'; ");
			oRow.Attributes.Add("onMouseOut", "this.style.backgroundColor=prevColor;");

			Trace.Write("Rowkey(" + rowKey + ") = " + personId);

			for (int i = 0; i < 6; i++)
			{
				// Plus signs are swapped for a marker before URL encoding, so the key reaches the
				// editor script without them.
				string encPersonId = Server.UrlEncode(personId.Replace("+", "SDpLuSs"));
				oRow.Cells[i+1].Attributes.Add("onClick", "showNewsEditor('" + SessionMgmt.GetFullPageUrl(this, "") + "','edit','" + encPersonId + "');");
				TableCell oCell = (TableCell)e.Item.Controls[i];
				// make the sorted column bold
				((Table)oCell.Parent.Parent).Rows[1].Cells[i+1].Font.Bold = (dv.Table.Columns[i].Caption.ToUpper().CompareTo(strSort) == 0) ? true : false;
				// The displayed importance and date columns are also bolded when the sort uses
				// their hidden companion columns.
				if ((dv.Table.Columns[i].Caption.CompareTo(m_StrMgr.GetString(-1, "GEN_NewsColumnImportance")) == 0) && (strSort.ToUpper() == m_StrMgr.GetString(-1, "GEN_NewsColumnImportanceNumber").ToUpper()))
				{
					((Table)oCell.Parent.Parent).Rows[1].Cells[i+1].Font.Bold = true;
				}
				if ((dv.Table.Columns[i].Caption.CompareTo(m_StrMgr.GetString(-1, "GEN_NewsColumnDate")) == 0) && (strSort.ToUpper() == m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort").ToUpper()))
				{
					((Table)oCell.Parent.Parent).Rows[1].Cells[i+1].Font.Bold = true;
				}
				oCell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
			}

			((TableCell)e.Item.Controls[0]).Width = 0;	// just in case someone displayed checkboxes.
			((TableCell)e.Item.Controls[1]).Width = 320;	// headline column
			((TableCell)e.Item.Controls[2]).Width = 80;	// date column
			((TableCell)e.Item.Controls[3]).Width = 80;	// importance column
			oRow.Style.Add("Cursor", "Hand");

			System.Web.UI.WebControls.Label chkLabel;
			chkLabel = (System.Web.UI.WebControls.Label)e.Item.FindControl("chkLabel");
			// The key is stored in the row's label so DeleteSelectedItems can read it back on the
			// next postback.
			chkLabel.Text = personId;
		}

		/// <summary>
		/// Maps a click on a display column to its sortable column and toggles direction on
		/// repeated clicks. Trace from the default "DateSort DESC" (caption shown as DateSort): a
		/// click on Date gives "DateSort", which differs, so it becomes ascending; a second click
		/// matches and has no suffix, so " DESC" is appended.
		/// </summary>
		private void DataGrid1_SortCommand(object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			string newSort;
			newSort = e.SortExpression.ToString();

			if (newSort == m_StrMgr.GetString(-1, "GEN_NewsColumnImportance"))
				newSort = m_StrMgr.GetString(-1, "GEN_NewsColumnImportanceNumber");
			else if (newSort == m_StrMgr.GetString(-1, "GEN_NewsColumnDate"))
				newSort = m_StrMgr.GetString(-1, "GEN_NewsColumnDateSort");

			if (SortExpression.Value == newSort)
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
					SortExpression.Value += " DESC";
				}
			}
			else
			{
				SortExpression.Value = newSort;
			}

			dv.Sort = SortExpression.Value;

			BindGrid();
		}

		/// <summary>
		/// Applies the current sort, binds the grid and pulls the page index back when it points
		/// past the data.
		/// </summary>
		private void BindGrid()
		{
			dv.Sort = SortExpression.Value;
			DataGrid1.DataSource = dv;

			// next 4 lines handle the edge case of deleting the last item on
			// the last page.  This decrements the page number when the front end
			// tries to request the now nonexistent page.
			int lastItem = dv.Count - 1;
			// Zero-based index of the last page, e.g. 20 items with page size 10 give lastItem 19
			// and lastPage 1, so a grid left on page 2 moves to page 1. An empty view gives -1,
			// and the index is left unchanged.
			int lastPage = System.Convert.ToInt32(System.Math.Floor(System.Convert.ToDouble(lastItem) / System.Convert.ToDouble(DataGrid1.PageSize)));
			if (! ((0 > lastPage) || (lastPage >= DataGrid1.CurrentPageIndex)))
				DataGrid1.CurrentPageIndex = lastPage;

			DataGrid1.DataBind();
		}

		/// <summary>
		/// Deletes the item behind each ticked row, using the key stored in the row's label.
		/// </summary>
		private void DeleteSelectedItems()
		{
			// One try covers the whole loop, so a failure on any item stops the remaining
			// deletions and is shown as an alert.
			try
			{
				for (int i = 0; i < DataGrid1.Items.Count; i++)
				{
					CheckBox chkSelect = (CheckBox)DataGrid1.Items[i].FindControl("chkSelection");
					Label ourId = (Label)DataGrid1.Items[i].FindControl("chkLabel");
					if (chkSelect.Checked)
					{
						string personId = ourId.Text;
						oNewsAcc.Delete(personId);
					}
				}
			}
			catch(Exception ex)
			{
				SessionVars.Alert(this, "Exception while deleting entry(-ies): " + ex.Message);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			// Handlers are attached here so they are in place before Load and the grid events
			// fire.
			this.Load += new System.EventHandler(this.Page_Load);
			DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(DataGrid1_ItemDataBound);
			this.DataGrid1.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DataGrid1_SortCommand);
			this.btnBack.Click += new System.Web.UI.ImageClickEventHandler(this.btnBack_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_Page);
this.btnPurge.Click += new System.Web.UI.ImageClickEventHandler(this.btnPurge_Click);
}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#region member variables
		NewsItemAccess oNewsAcc;
		NewsItemList oNewsList;
		String LoginString;
		#endregion
		private void btnPurge_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}

		private void btnBack_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("AdminMain.aspx");
		}

		/// <summary>
		/// Stores the requested page and rebinds; BindGrid still clamps it to the last page that
		/// exists.
		/// </summary>
		private void DataGrid1_Page(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindGrid();
		}

	}
}
