/*
 * Serves the admin dialog that edits quick-info groups and their links, held in a session DataSet
 * whose first table holds groups (ID, name) and whose second holds links (group ID, link ID,
 * title, UDF value). Every user action runs the client function switchLeftMenu, which writes the
 * group, link, action and mode into hidden fields and posts the form back to this page. On each
 * request Page_Load builds the group list with DisplayLeftPane, and then DisplayContent embeds the
 * QInfoList frame and dispatches on editAction to a handler. Each handler works in two steps: an
 * Add, Edit or Del mode shows the edit panel, and the following View mode commits the change to
 * the DataSet and persists it through the session's QInfoAccess.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria;
using System.IO;
using Valraria.Data;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// The page keeps its data in the session between postbacks, so it declares that it needs read
	/// and write session access.
	/// </summary>
	public class QInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{		
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden selKey;
		/// <summary>
		/// linkID, groupID, groupName, editAction and curMode hold the state that goes back and
		/// forth with the browser: switchLeftMenu writes them before it submits, and the server
		/// reads them on the next request.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden linkID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden groupID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden groupName;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currAction;
		protected System.Web.UI.HtmlControls.HtmlInputHidden selTopMenu;
		protected System.Web.UI.HtmlControls.HtmlInputHidden editAction;
		protected System.Web.UI.HtmlControls.HtmlInputHidden leadPos;	
		protected System.Web.UI.HtmlControls.HtmlInputHidden curMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden linkIDlist;

		protected System.Web.UI.WebControls.TableCell TopLeftCell;
		protected System.Web.UI.WebControls.TableCell TopMenuCell;
		protected System.Web.UI.WebControls.TableRow TopRow;

		protected System.Web.UI.WebControls.TableCell MenuTableLeftCell;
		
		protected System.Web.UI.WebControls.Image btnAddLink;
		protected System.Web.UI.WebControls.Image btnDelLink;
		protected System.Web.UI.WebControls.TableCell CornerMenuCell;
		protected System.Web.UI.WebControls.TableRow MenuRow;

		protected System.Web.UI.WebControls.TableCell GridHeader;
		protected System.Web.UI.WebControls.TableCell LeftMenuCell;
		protected System.Web.UI.WebControls.TableCell Content;
		protected System.Web.UI.WebControls.TableRow MainRow;		
				
		protected System.Web.UI.WebControls.TableCell BottomLeft;
		protected System.Web.UI.WebControls.TableCell BottomRightCell;
		protected System.Web.UI.WebControls.TableRow BottomRow;

		protected System.Web.UI.WebControls.Table MainTable;

		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.ImageButton btnClose;
		protected System.Web.UI.WebControls.Label Label1;		
		protected System.Web.UI.WebControls.Label txtLabel;
		protected System.Web.UI.WebControls.Label txtUDFLabel;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.DropDownList cbUDF;
		
		protected System.Web.UI.WebControls.Image btnSave;
		protected System.Web.UI.WebControls.Image btnCancel;		
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelEdit;
		
		private string PortalRootName;
		
		protected System.Data.DataView dataView1;
		protected System.Web.UI.WebControls.Label chkLabel;

		protected DataGrid dgGroups = new DataGrid();	
		private DataView dvView;
		private Valraria.Data.ConfigSettingAccess oCfgAcc;
		private Valraria.Data.AddressBookMaster m_Ab;
		private	string LoginString;		
		/// <summary>
		/// These are the values editAction can hold. DisplayContent picks a handler by matching
		/// them, and any other value, actionNone included, falls to the view panel.
		/// </summary>
		private const string actionNone = "None";
		private const string actionAddGroup="addGroup";
		private const string actionDelGroup = "delGroup";
		private const string actionEditGroup = "editGroup";
		private const string actionAddLink = "addLink";
		private const string actionDelLink = "delLink";
		private const string actionEditLink = "editLink";		
		// The link database and its access object are the session's own: loaded on the first
		// request, they serve its postbacks and the QInfoList frame.
		public static System.Data.DataSet ds //Link Database
		{
			get
			{
				// An empty DataSet is stored on first access, so callers never get null. It has no
				// tables until LoadLinks reads the schema and data into it.
				if (null == HttpContext.Current.Session["_qinfoAdminDS"])
					HttpContext.Current.Session["_qinfoAdminDS"] = new System.Data.DataSet();
				return (System.Data.DataSet) HttpContext.Current.Session["_qinfoAdminDS"];
			}
		}
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

		public static QInfoAccess oQInfoAcc
		{
			get { return (QInfoAccess) HttpContext.Current.Session["_qinfoAdminAccess"]; }
			set { HttpContext.Current.Session["_qinfoAdminAccess"] = value; }
		}
		/// <summary>
		/// These hold the current group's ID and decoded name. DisplayLeftPane sets them from the
		/// first group row or from the hidden fields, and they feed the scripts of the group
		/// buttons.
		/// </summary>
		private string _groupID = "";
		private string _groupName = "";
		private OptionList oUdfs;
		private RenvaZa.StrResourceMgr m_StrMgr;

		/// <summary>
		/// Runs on every request after OnInit. It expects the string manager, login string and
		/// address book object to be in the session already, since it reads them without checks.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
			pageTitle.InnerText = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_DIALOG_TITLE"));
			Label1.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_ADD_MODIFY");

			string emsg = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
			PortalRootName = ExternalSessionManagement.GetFullPageUrl(this, "");

			// The add-link button posts addLink in Add mode for the group in the hidden field.
			// ScriptString escapes the ID so it can sit inside a quoted script literal.
			btnAddLink.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','addLink','Add')");
			btnAddLink.Style.Add("Cursor", "Hand");

			btnDelLink.Attributes.Add("onclick", "deleteLinks();");
			btnDelLink.Style.Add("Cursor", "Hand");

			btnSave.Style.Add("Cursor", "Hand");
			btnCancel.Style.Add("Cursor", "Hand");

			LoginString = Session["loginString"].ToString();
			m_Ab = (Valraria.Data.AddressBookMaster) Session["maxAb"];
			oCfgAcc = m_Ab.CreateConfigSettingAccess(LoginString);
			
			// The UDF list, the access object and the link data are set up only on the first
			// request. Postbacks reuse the session DataSet and the dropdown as it was already
			// filled.
			if (!this.IsPostBack)
			{
				// oUdfs is an instance field and a new page object serves each request, so on a
				// first load this test is always true.
				if(null == oUdfs)
				{
					Valraria.Data.OptionAccess oOptAcc = m_Ab.CreateOptionAccess(LoginString);
					oUdfs = oOptAcc.ReadUdfNames();
					cbUDF.Items.Clear();
					foreach (Valraria.Data.Option oOpt in oUdfs)
					{
						// Each option shows its display value and posts its field value. AddLink
						// and EditLink store that value in link column 3.
						ListItem oLi = new ListItem(oOpt.DisplayValue, oOpt.FieldValue);
						cbUDF.Items.Add(oLi);
					}
				}
				// One access object is made per session, over the same session DataSet, and then
				// reused.
				if( oQInfoAcc == null)
				{
					oQInfoAcc = new QInfoAccess(ds, this);
				}

				LoadLinks();
			}

			// Both run on every request before the link buttons are shown or hidden, so
			// DisplayLeftPane has already picked a default group when groupID is tested below.
			DisplayLeftPane();
			DisplayContent();

			// The style collection can carry a display value from an earlier response. Removing it
			// here lets the buttons show again once a group is selected.
			foreach (object oKey in btnDelLink.Style.Keys)
			{
				string styleAttrName = (string) oKey;
				if (0 == styleAttrName.CompareTo("display"))
				{
					btnDelLink.Style.Remove("display");
					break;
				}					
			}
				
			foreach (object oKey in btnAddLink.Style.Keys)
			{
				string styleAttrName = (string) oKey;

				if (0 == styleAttrName.CompareTo("display"))
				{			
					btnAddLink.Style.Remove("display");
					break;
				}
			}

			// When no group is selected, for example because the group table is empty, both link
			// buttons are hidden.
			if (0 == groupID.Value.ToString().Length)
			{				
				btnDelLink.Style.Add("display","none");
				btnAddLink.Style.Add("display","none");
			}	

			// Setup Inner title
			if (0 < groupName.Value.ToString().Length)
			{
				// groupName holds the JS-encoded name, so it is decoded and then HTML-encoded
				// before it goes into the cell text.
				GridHeader.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_INNER_TITLE") + " "
					+ m_StrMgr.GetString(-1, "GEN_TXT_FOR") + " " + Server.HtmlEncode(ExternalSessionManagement.DecodeJS(this, groupName.Value.ToString()));
			}
			else
			{
				GridHeader.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_INNER_TITLE");
			}
		}

		/// <summary>
		/// Builds the left menu, which has a title image, one row per group and the add, edit and
		/// delete group buttons, and adds it to LeftMenuCell. It then registers switchLeftMenu,
		/// which every generated handler calls.
		/// </summary>
		private void DisplayLeftPane()
		{
			Table oTable1;
			TableCell oTableCellMenu = (TableCell) MainTable.FindControl("LeftMenuCell");
			TableRow t0, t01, t1, t2;

			string mode = curMode.Value;			
			Table tLinksTable = new Table();
				
			int intNumOfGroups = ds.Tables[0].Rows.Count;
			for (int x = 0; x < intNumOfGroups; x++)
			{
				// The first row decides the current group. On a first request, or when no group is
				// selected, group one becomes current and its ID and encoded name are written to
				// the hidden fields; otherwise the posted values are used. With an empty group
				// table neither branch runs and _groupID stays empty.
				if (0 == x)
				{
					if (!IsPostBack || 0 == groupID.Value.ToString().Length)
					{
						_groupID = ds.Tables[0].Rows[x].ItemArray[0].ToString();
						_groupName = ds.Tables[0].Rows[x].ItemArray[1].ToString();	
						groupID.Value = _groupID;
						groupName.Value = ExternalSessionManagement.EncodeJS(this, _groupName);
					}
					else
					{
						_groupID = groupID.Value.ToString();
						_groupName = ExternalSessionManagement.DecodeJS(this, groupName.Value.ToString());
					}
				}
				tLinksTable.Rows.Add( getGroupItemRow(ds.Tables[0].Rows[x].ItemArray[0].ToString(), ds.Tables[0].Rows[x].ItemArray[1].ToString()) );
			}	
				
			t01 = new TableRow();
			t01.Cells.Add( new TableCell() );
			t01.Cells[0].VerticalAlign = VerticalAlign.Top;

			Image i = new Image();
			i.ImageUrl = "../Images/AdminDialogs/groupTitle.gif";
			i.BorderStyle = BorderStyle.None;
			t01.Cells[0].Controls.Add(i);
			t01.Cells[0].Height = Unit.Pixel(12);
			t01.Height = Unit.Pixel(10);
			t01.Width = Unit.Percentage(100);
			 
			t1 = new TableRow();
			t1.Height = Unit.Percentage(90);				
			t1.Cells.Add( new TableCell() );				
			t1.Cells[0].HorizontalAlign = HorizontalAlign.Right;
			t1.Cells[0].VerticalAlign = VerticalAlign.Top;
			t1.Cells[0].Controls.Add(tLinksTable);

			t2 = new TableRow();
			t2.Cells.Add( new TableCell() );				
			t2.Cells[0].HorizontalAlign = HorizontalAlign.Right;
			t2.Cells[0].VerticalAlign = VerticalAlign.Bottom;
			// While curMode starts with "Add", whether for a group or a link, the group buttons
			// are not rendered.
			if (curMode.Value == null || !curMode.Value.StartsWith("Add"))
			{	
				Image btnAGroup = new Image();
				btnAGroup.ImageUrl = "../Images/AdminDialogs/btnAddGroup.gif";
				// Each group button passes the current group and the action it starts, in the mode
				// that opens the edit panel ("Add", "Edit" or "Del").
				btnAGroup.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(_groupID.ToString()) + "','" + ExternalSessionManagement.EncodeJS(this, _groupName.ToString()) + "','addGroup','Add')");
				btnAGroup.Style.Add("Cursor", "Hand");
				t2.Cells[0].Controls.Add(btnAGroup);
				t2.Cells[0].Controls.Add(new LiteralControl("<br><br>"));

				Image btnEGroup = new Image();
				btnEGroup.ImageUrl = "../Images/AdminDialogs/btnEditGroup.gif";
				btnEGroup.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(_groupID) + "','" + ExternalSessionManagement.EncodeJS(this, _groupName) + "','editGroup','Edit')");
				btnEGroup.Style.Add("Cursor", "Hand");
				t2.Cells[0].Controls.Add(btnEGroup);
				t2.Cells[0].Controls.Add(new LiteralControl("<br><br>"));
			
				Image btnDGroup = new Image();
				btnDGroup.ImageUrl = "../Images/AdminDialogs/btnDeleteGroup.gif";
				btnDGroup.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(_groupID) + "','" + ExternalSessionManagement.EncodeJS(this, _groupName)  + "','delGroup','Del')");
				btnDGroup.Style.Add("Cursor", "Hand");
				t2.Cells[0].Controls.Add(btnDGroup);
			}		
			
			oTable1 = new SlimTable();
			oTable1.Rows.Add(t01);
			oTable1.Rows.Add(t1);
			oTable1.Rows.Add(t2);
				
			oTableCellMenu.Controls.Add(oTable1);

			RegisterLeftMenuScript();
		}

		public void DisplayContent()
		{
			// The list of links is shown by QInfoList.aspx in a frame. The group, action and mode
			// are passed in its query string, each URL-encoded.
			string strContent = "<IFRAME id=fmQInfo name=fmQInfo src=\"" + ExternalSessionManagement.GetFullPageUrl(this,"Dialogs/QInfoList.aspx") + "?groupid=" + Server.UrlEncode(groupID.Value.ToString()) + "&action=" + Server.UrlEncode(editAction.Value.ToString()) + "&mode=" + Server.UrlEncode(curMode.Value.ToString()) + "\" frameBorder=0 width=\"100%\" height=\"100%\" scrolling=auto></IFRAME>";
			TableCell oTableCell1 = (TableCell) MainTable.FindControl("BottomRightCell");
			TableCell oTableCell2 = (TableCell) MainTable.FindControl("Content");
			oTableCell2.Controls.Add(new LiteralControl(strContent));

			// Picks the handler for the posted action. Each handler then branches on curMode, so
			// one action takes two posts: first to open the panel, then in "View" to commit.
			switch (editAction.Value.ToString())
			{
				case actionAddGroup :
					AddGroup();
					break;

				case actionDelGroup :
					DeleteGroup();
					break;

				case actionEditGroup :
					EditGroup();
					break;

				case actionAddLink :
					AddLink();
					break;

				case actionDelLink :
					DeleteLink();
					break;

				case actionEditLink :
					EditLink();
					break;

				default :
					DisplayViewPanel(true);
					break;
			}

			// The close button only closes the browser window and does not post the form.
			oTableCell1.Controls.Add
				(new LiteralControl(
					 Images.SubmitButton("../Images/AdminDialogs/btnClose.gif", "window.close()", "", "QInfo")
					 + "&nbsp;&nbsp;"
				 ));
		}
		/// <summary>
		/// Reset drops both data and schema, so the schema file has to be read again before the XML
		/// text from QInfoAccess fills the tables. Code elsewhere reaches the groups and links as
		/// Tables[0] and Tables[1].
		/// </summary>
		private void LoadLinks()
		{
			ds.Reset();					
			ds.ReadXmlSchema(Request.PhysicalApplicationPath + "/Config/QInfoSchema.xml");
			string strXML="";
			strXML = oQInfoAcc.ReadQInfoToXml();
			StringReader sr = new StringReader(strXML);
			ds.ReadXml(sr);
		}

		private void AddGroup()
		{
			btnSave.Style.Add("Cursor", "Hand");
			btnCancel.Style.Add("Cursor", "Hand");
			switch (curMode.Value.ToString())
			{
				// "Add" shows an empty name box with no UDF list. Save posts addGroup in View
				// mode, and Cancel posts None, which returns to the view panel.
				case "Add" :
					DisplayViewPanel(false);
					Label1.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_ADD_GROUP");
					txtLabel.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_GROUP_NAME") + ": ";
					txtLabel.Visible = true;
					txtName.Visible = true;
					txtName.Text = "";
					cbUDF.Visible = false;
					txtUDFLabel.Visible = false;
					btnSave.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','addGroup','View')");
					btnCancel.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','None','View')");
					break;
				case "View" :
					// A blank or whitespace-only name fails LinkNameValid. In that case an alert
					// is shown and nothing changes.
					if (LinkNameValid())
					{
						// Only the name is set. Column 0, the group ID, is passed as null.
						object[] newrow = new object[2];					

						newrow[1] = txtName.Text.ToString();

						ds.Tables[0].Rows.Add(newrow);					
						ds.Tables[0].AcceptChanges();
					 
						SaveLinkSettings();
						DisplayViewPanel(true);
						editAction.Value = actionNone;	
						// The startup script posts the form again, so the next request rebuilds
						// the menu and the frame with the new group.
						string childReload = @"<script language=javascript>QInfo.submit();</script>";
						Page.RegisterStartupScript("refreshme", childReload);
					}
					else
					{
						string alertmsg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveGroupNameMandatory") + "');</script>";
						Page.RegisterStartupScript("errormsg", alertmsg);
					}
					break;
			}						
		}

	private void EditGroup()
		{

			if (0 == groupID.Value.ToString().Length)
			{
			}
			else
			{
				// The filter is a DataTable expression with the hidden value inserted as is; for
				// example, groupID "7" gives GroupID=7. If no row matches, foundrows is empty.
				DataRow[] foundrows = ds.Tables[0].Select( "GroupID=" + groupID.Value.ToString() );

				btnSave.Style.Add("Cursor", "Hand");
				btnCancel.Style.Add("Cursor", "Hand");

				switch (curMode.Value.ToString())
				{
					case "Edit" :
						DisplayViewPanel(false);
						Label1.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_EDIT_GROUP");
						txtLabel.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_GROUP_NAME") + ": ";
						txtName.Visible = true;
						cbUDF.Visible = false;
						txtUDFLabel.Visible = false;
						try
						{										
							// If the group is not found, indexing foundrows[0] throws, and the
							// error is shown as an alert while the panel still opens.
							txtName.Text = foundrows[0].ItemArray[1].ToString();
						}
						catch (Exception e)
						{
							SessionVars.Alert (this, "Error reading group name: " + e.Message.ToString());
						}
						btnSave.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','editGroup','View')");
						btnCancel.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','None','View')");					
						break;
					case "View" :						
						if (LinkNameValid())
						{
							// The new name is held as a pending edit. The AcceptChanges below ends
							// that edit and commits it.
							foundrows[0].BeginEdit();								
							foundrows[0][1] = txtName.Text.ToString();
							ds.AcceptChanges();
						
							SaveLinkSettings();
							// The hidden field gets the new name in JS-encoded form, so the header
							// and button scripts built from it show the rename.
							groupName.Value = ExternalSessionManagement.EncodeJS(this, txtName.Text.ToString());
							DisplayViewPanel(true);							
							editAction.Value=actionNone;
							PrepareLinksDataGrid();
							string childReload = @"<script language=javascript>QInfo.submit();</script>";
							Page.RegisterStartupScript("refreshme", childReload);
						}
						else
						{
							string alertmsg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveGroupNameMandatory") + "');</script>";
							Page.RegisterStartupScript("errormsg", alertmsg);
						}
						break;
				}						
			}			
		}

		private void DeleteGroup()
		{
			if (0 == groupID.Value.ToString().Length)
			{
			}
			else
			{
				string strGroupName = "";
				switch (curMode.Value.ToString())
				{
					case "Del" :		
						// Scans every group row for the selected ID; if several rows match, the
						// last one's name is used. The name replaces the "<groupname>" placeholder
						// in the confirmation text.
						for (int x = 0; x<=ds.Tables[0].Rows.Count-1; x++)
						{
							if (ds.Tables[0].Rows[x].ItemArray[0].ToString() == groupID.Value.ToString())
							{
								strGroupName = ds.Tables[0].Rows[x][1].ToString();
							}
						}
						DisplayViewPanel(false);
						string strMessage = m_StrMgr.GetString(-1, "MSG_AdminDeleteGroupConfirm");
					    strMessage = strMessage.Replace("<groupname>", strGroupName);
						Label1.Text = strMessage;

						txtLabel.Visible = false;
						txtName.Visible = false;
						cbUDF.Visible = false;
						txtUDFLabel.Visible = false;
						btnSave.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','delGroup','View')");
						btnCancel.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','None','View')");
						break;
					case "View" :
						DisplayViewPanel(true);
						string toDeleteGroupID = groupID.Value.ToString();
						try
						{
							// Removes the selected group and every link whose column 0 holds its
							// ID. AcceptChanges then commits the deletions.
							for (int x=0; x<=ds.Tables[0].Rows.Count-1; x++)
							{
								if (ds.Tables[0].Rows[x].ItemArray[0].ToString() == toDeleteGroupID)
									ds.Tables[0].Rows[x].Delete();
							}
							for (int x=0; x<=ds.Tables[1].Rows.Count-1; x++)
							{
								if (ds.Tables[1].Rows[x].ItemArray[0].ToString() == toDeleteGroupID)
									ds.Tables[1].Rows[x].Delete();
							}
							// Clearing the selection makes the next DisplayLeftPane fall back to
							// the first remaining group.
							groupID.Value="";
							groupName.Value="";
							ds.AcceptChanges();
							

							SaveLinkSettings();
							editAction.Value=actionNone;
							DisplayLeftPane();
							PrepareLinksDataGrid();
							BindGrid();												
							string childReload = @"<script language=javascript>QInfo.submit();</script>";
							Page.RegisterStartupScript("refreshme", childReload);
						}
						catch (Exception ex)
						{
							// RejectChanges undoes the changes not yet accepted. The failure is
							// reported with the provider's message.
							ds.RejectChanges();
							SessionVars.Alert(this, "Failed to delete selected group. Provider message:" + ex.Message);
						}						
						break;
				}						
			}
		}

		/// <summary>
		/// Adds a link to the current group in two posts. With no group selected, it clears the
		/// action and mode and resubmits the form so the page returns to view.
		/// </summary>
		private void AddLink()
		{
			if (0 == groupID.Value.ToString().Length)
			{
				curMode.Value="";
				editAction.Value = "";
				string childReload = @"<script language=javascript>QInfo.submit();</script>";
				Page.RegisterStartupScript("refreshme", childReload);
			}

			btnSave.Style.Add("Cursor", "Hand");
			btnCancel.Style.Add("Cursor", "Hand");
			switch (curMode.Value.ToString())
			{
				case "Add" :
					Label1.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_ADD_ITEM");
					txtLabel.Text = m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE") + ": ";
					txtLabel.Visible = true;
					txtUDFLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_UDF") + ": ";
					txtUDFLabel.Visible = true;
					// The first UDF in the list is preselected for a new link.
					cbUDF.SelectedIndex=0;
					cbUDF.Visible = true;
					txtName.Visible = true;
					txtName.Text = "";
					DisplayViewPanel(false);
					btnSave.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','addLink','View')");
					btnCancel.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','None','View')");
					break;
				case "View" :
					if (LinkNameValid())
					{
						// A link row is laid out as group ID, link ID, title and UDF value. Only
						// the link ID, column 1, is left null.
						object[] newrow = new object[4];										
						newrow[0]=groupID.Value.ToString();
						
						newrow[2] = txtName.Text.ToString();
						newrow[3] = cbUDF.SelectedValue.ToString();
						ds.Tables[1].Rows.Add(newrow);					
						ds.Tables[1].AcceptChanges();
						 
						SaveLinkSettings();
						DisplayViewPanel(true);
						editAction.Value = actionNone;	
						PrepareLinksDataGrid();
						BindGrid();
					}
					else
					{
						string alertmsg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveQInfoNameMandatory") + "');</script>";
						Page.RegisterStartupScript("errormsg", alertmsg);
					}
					break;
			}			
		}

		/// <summary>
		/// Edits the link named by linkID. An empty linkID does nothing, whatever the mode.
		/// </summary>
		private void EditLink()
		{
			if (0 == linkID.Value.ToString().Length)
			{
			}
			else
			{
				// For example, linkID "12" gives the filter LinkID=12 on the links table.
				DataRow[] foundrows = ds.Tables[1].Select( "LinkID=" + linkID.Value.ToString() );	

				string decodedTxt="";

				switch (curMode.Value.ToString())
				{
					case "Edit" :
						DisplayViewPanel(false);
						Label1.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_EDIT_ITEM");
						txtLabel.Visible = true;
						txtLabel.Text = m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE") + ": ";
						txtUDFLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_UDF") + ": ";
						txtName.Visible = true;
						cbUDF.Visible = true;
						txtUDFLabel.Visible = true;
					
						try
						{									
							txtName.Text = foundrows[0].ItemArray[2].ToString();
							// Setting SelectedValue to a value that is not in the list throws. The
							// catch below reports that as an alert.
							cbUDF.SelectedValue = foundrows[0].ItemArray[3].ToString();
						}
						catch (Exception e)
						{
							SessionVars.Alert (this, "Failed to read selected external link: " + e.Message.ToString());
						}
						// The link ID is passed as the fifth argument, so switchLeftMenu keeps it
						// in the hidden field for the View post that commits the edit.
						btnSave.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','editLink','View','" + ScriptString(linkID.Value.ToString()) + "')");
						btnCancel.Attributes.Add("onclick", "switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','None','View')");
						break;
					case "View" :
						string strTitle;
					
						strTitle = linkID.Value.ToString();
						if (LinkNameValid())
						{
							try
							{
								// An error while updating the row is shown as an alert, and the
								// steps after the catch still accept changes and save.
								foundrows[0].BeginEdit();										
								foundrows[0][2] = txtName.Text.ToString();
								foundrows[0][3] = cbUDF.SelectedValue.ToString();									
								foundrows[0].EndEdit();										
								foundrows[0].AcceptChanges();
							}
							catch (Exception e)
							{
								SessionVars.Alert(this, "Error while updating external link: " + e.Message.ToString());
							}																							
							ds.Tables[1].AcceptChanges();
							ds.AcceptChanges();

							SaveLinkSettings();
							DisplayViewPanel(true);					
							editAction.Value = actionNone;							
							PrepareLinksDataGrid();
							BindGrid();
						}
						else
						{
							string alertmsg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveQInfoNameMandatory") + "');</script>";
							Page.RegisterStartupScript("errormsg", alertmsg);
						}
						break;
				}
			}
		}

		/// <summary>
		/// This method changes no rows. In View mode it only returns the dialog to the view panel
		/// and clears the pending action.
		/// </summary>
		private void DeleteLink()
		{		
			if (0 == linkID.Value.ToString().Length)
			{
			}
			else
			{			
				switch (curMode.Value.ToString())
				{
					case "Del" :
						break;
					case "View" :								
						DisplayViewPanel(true);
						editAction.Value = actionNone;						
						break;
				}			
			}
		}

		/// <summary>
		/// The view and edit panels are always shown one at a time, never both.
		/// </summary>
		private void DisplayViewPanel(bool blDo)
		{
			panelView.Visible = blDo;
			panelEdit.Visible = !blDo;
		}

		/// <summary>
		/// The selected group is shown in bold with no click handler. Every other group row posts
		/// None in View mode, which selects that group.
		/// </summary>
		private TableRow getGroupItemRow(string sGroupID, string sGroupName)
		{
			TableRow newrow = createGroupRow("", sGroupName);

			if (sGroupID == groupID.Value.ToString())
			{
				newrow.Attributes.Clear();
				newrow.Style.Add("font-weight", "bold");
			}
			else
			{
				newrow.CssClass = "contact_list_item";
				newrow.Attributes.Add("onclick", "switchLeftMenu('" + Server.UrlEncode(sGroupID) + "','" + ExternalSessionManagement.EncodeJS(this, sGroupName)  + "','None','View')");
			}
			return newrow;
		}
		
		private TableRow createGroupRow(string imageTag, string label)
		{
			TableRow newrow = new TableRow();
			newrow.Cells.Add( new TableCell() );
			newrow.Cells.Add( new TableCell() );
			newrow.Cells[0].Text = "&nbsp;" + imageTag;
			// Labels longer than 12 characters are cut. For example, "Quarterly Reports" (17
			// characters) becomes "Quarterly Re...".
			if (label.Length > 12) 
			{
				label = label.Substring(0, 12) + "...";
			}
			newrow.Cells[1].Text = label;
			newrow.Cells[0].Width = Unit.Percentage(1);
			// The row's color is saved in a page-level script variable on mouse-over and restored
			// from it on mouse-out.
			newrow.Attributes.Add("onMouseOver", "prevColor=this.style.backgroundColor;this.style.backgroundColor='" + Images.HighLightColor + "'");
			newrow.Attributes.Add("onMouseOut", "this.style.backgroundColor=prevColor");
			newrow.Style.Add("Cursor", "Hand");
			return newrow;
		}

		/// <summary>
		/// Builds a table of the current group's links with columns for display text, UDF value,
		/// group ID, link ID and edit-button markup, and wraps it in dvView.
		/// </summary>
		private void PrepareLinksDataGrid()
		{			
			System.Data.DataTable dTable = new System.Data.DataTable("Links"); 
	 
			try
			{	
				string strItemLabel="";
				string strImg = "";
				DataColumn[] columns = new DataColumn[]
				{ 
					new DataColumn("DisplayText"), 
					new DataColumn("TypeID"), 
					new DataColumn("GroupID"),
					new DataColumn("LinkID"),
					new DataColumn("Img")
				};
				dTable.Columns.AddRange(columns); 

				for (int x = 0;x<=ds.Tables[1].Rows.Count-1;x++)

				{
					if (groupID.Value.ToString() == ds.Tables[1].Rows[x].ItemArray[0].ToString())
					{
						// UDF values longer than 40 characters are cut. A 45-character value
						// becomes its first 40 characters plus "...".
						if (40<ds.Tables[1].Rows[x].ItemArray[3].ToString().Length) 
						{
							strItemLabel = ds.Tables[1].Rows[x].ItemArray[3].ToString().Substring(0, 40) + "...";
						}
						else
						{
							strItemLabel = ds.Tables[1].Rows[x].ItemArray[3].ToString();
						}										
						// The edit image's handler passes the link ID without quotes as the fifth
						// argument to switchLeftMenu, in Edit mode.
						dTable.Rows.Add(ds.Tables[1].Rows[x].ItemArray[2].ToString(), 
							strItemLabel, 
							ds.Tables[1].Rows[x].ItemArray[0].ToString(), 
							ds.Tables[1].Rows[x].ItemArray[1].ToString(), 
							"<img src=\"../../Images/Popup/AdminDialogs/btnEdit_small.gif\" onclick=switchLeftMenu('" + ScriptString(groupID.Value.ToString()) + "','" + GroupNameScript() + "','editLink','Edit'," + ds.Tables[1].Rows[x].ItemArray[1].ToString() + ")>");
					}
				}			
				// Create a DataView from the DataTable.
				if (dvView == null)
				{
					// dvView is an instance field, so it is null on each new request and is built
					// here from this call's table.
					dvView = new DataView(dTable);
				}
			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, ex.ToString());
			}
		}
		private void BindGrid()
		{		
		}

		/// <summary>
		/// Persists the data through the session's QInfoAccess, which was built over the same
		/// session DataSet.
		/// </summary>
		private void SaveLinkSettings()
		{						
			oQInfoAcc.Save();
		}
		
		/// <summary>
		/// Used for both group names and link titles. A name counts as valid when anything other
		/// than whitespace remains after trimming.
		/// </summary>
		private bool LinkNameValid()
		{		
			if (txtName.Text.Trim().Length > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Decodes the posted group name and encodes it again, so the value put into handlers has
		/// the same form that DisplayLeftPane writes.
		/// </summary>
		private string GroupNameScript()
		{
			return ExternalSessionManagement.EncodeJS(this, ExternalSessionManagement.DecodeJS(this, groupName.Value.ToString()));
		}

		private static string ScriptString(string value)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in value)
			{
				if (char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int) c).ToString("x4"));
			}
			return sb.ToString();
		}
		#region Web Form Designer generated code
		/// <summary>
		/// Wires the close button first, then runs the base initialization, then attaches
		/// Page_Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
			
		this.Load += new System.EventHandler(this.Page_Load);
			}
			
		/// <summary>
		/// Registers the client function that every button and group row calls. Registering under
		/// the same key adds it to the page only once, even when DisplayLeftPane runs twice.
		/// </summary>
		private void RegisterLeftMenuScript()
		{		
			string strScript= "<script language=javascript>";
			strScript +="function switchLeftMenu(s,sName,action,view,linkid)";
			strScript +="\t{";	
			// An empty group argument keeps the groupID already in the hidden field. The group
			// name, action and mode are always overwritten.
			strScript +="if(!(s==''))";
			strScript +="{document.getElementById(\"groupID\").value = s;}";
			strScript +="{document.getElementById(\"groupName\").value = sName;}";
			strScript +="document.getElementById(\"editAction\").value = action;";
			strScript +="document.getElementById(\"curMode\").value=view;";
			// linkID is overwritten whenever the linkid argument is anything other than an empty
			// string.
			strScript +="if(!(linkid==''))";
			strScript +="{document.getElementById(\"linkID\").value=linkid;}";

			// Points the parent QInfo form back at this page before submitting it.
			strScript +="\t\t\tparent.QInfo.action='" + ExternalSessionManagement.GetFullPageUrl(this,"Dialogs/QInfo.aspx") + "';";
			strScript +="parent.QInfo.submit();";
			strScript +="\t\t}";
			strScript +="\t</script>";
			RegisterClientScriptBlock("switchLeftMenu", strScript);
	}
			
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			btnClose.Click += new System.Web.UI.ImageClickEventHandler(this.btnClose_Click);		
		}
		#endregion

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			switch (e.Item.ItemType)
			{
				case ListItemType.Header: 
				case ListItemType.Separator: 
				case ListItemType.Footer:
					break;				
				default:
	    		// For item rows, the text of the fifth cell is copied into that row's chkLabel
	    		// label.
	    		string col2 = ((TableCell) e.Item.Controls[4]).Text; 										
				Label itemLabel = (Label) e.Item.FindControl("chkLabel");
				itemLabel.Text = col2;      				
					
					break;
			}
		}

		private void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	
		}

		private void DataGrid1_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			BindGrid();
		}


		private void btnClose_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}
	}
}
