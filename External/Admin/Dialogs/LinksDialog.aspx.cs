/*
 * Runs an admin popup for editing groups of external links. On first load, Display reads the links
 * DataSet from the session and writes script that rebuilds each group and its links in the
 * browser. On OK, the browser's edits come back as tab-separated hidden fields; buttonOk_Click
 * parses them into fresh tables from RecreateTables, saves them through ExtLinkAccess and closes
 * the window with "1". Cancel closes it with "0" and saves nothing. Localized strings come from
 * the session's resource manager, which OnInit fetches before any handler uses it.
 */
namespace Valraria.External.AdminDialogs
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using RenvaZa;

	public class LinksDialog : System.Web.UI.Page
	{
		protected HtmlGenericControl pageTitle;
		protected HtmlInputHidden hidGroups;
		protected HtmlInputHidden hidLinks;
		protected Button buttonOk;
		protected Button buttonCancel;
		protected PlaceHolder scriptPlaceHolder;
		protected HtmlForm LinksForm;

		/// <summary>
		/// Taken from the session in OnInit and used by SetInterfaceStrings on every request.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// These start empty and are filled on every request, postbacks included, by
		/// SetInterfaceStrings.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringHint = "";

		#region overridden methods
		protected override void OnInit(EventArgs e)
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		#region Web Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
		}
		#endregion

		#region event handlers
		protected void Page_Load(object sender, EventArgs e)
		{
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			// Groups are written to script only on first load; on postback the data comes from the
			// hidden fields instead.
			if (!IsPostBack)
				Display();
			SetInterfaceStrings();
			// If the client handler returns false, the browser cancels the submit and
			// buttonOk_Click does not run.
			this.buttonOk.Attributes.Add("onclick", "return event_save();");
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			DataSet linksDS = RecreateTables();
			// Each field ends with a tab, so Split yields a trailing empty element that the loop
			// bounds allow for.
			string[] groups = hidGroups.Value.Split(new char[] { '\t' });
			string[] links = hidLinks.Value.Split(new char[] { '\t' });

			// Each pass consumes an ID and a name, so the index advances by two. Example:
			// "g1\tA\tg2\tB\t" splits into 5 items with a bound of 3; passes start at 0 and 2,
			// reading (g1, A) and (g2, B).
			for (int groupIndex = 0; groupIndex < groups.Length - 2; groupIndex++)
			{
				string groupID = groups[groupIndex++];
				string groupName = groups[groupIndex];
				linksDS.Tables["Groups"].Rows.Add(new object[] { groupID, groupName });

				// The whole links list is rescanned for each group, four fields per record, and
				// only matching group IDs are kept. Link rows therefore follow group order, and a
				// link whose group ID matches no group is dropped.
				for (int linkIndex = 0; linkIndex < links.Length - 4; linkIndex++)
				{
					string linkGroupID = links[linkIndex++];
					string linkID = links[linkIndex++];
					string displayText = links[linkIndex++];
					string url = links[linkIndex];
					if (linkGroupID == groupID)
						linksDS.Tables["Links"].Rows.Add(new object[] { linkGroupID, linkID, displayText, url });
				}
			}

			ExtLinkAccess linkAccess = new ExtLinkAccess(linksDS, Session, this);
			linkAccess.Save();
			Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "1");
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "0");
		}
		#endregion

		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_LINKS_DIALOG_TITLE"));
			interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_LINKS_INNER_TITLE");
			interfaceStringHint = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_LINKS_HINT"));
			this.buttonCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			this.buttonOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			// Each pair links a script-side name to a resource key, so the client script gets
			// localized text.
			JSStringBuilder jsStrings = new JSStringBuilder(new string[,] {{"JSS_NAME", "GEN_TXT_NAME"},{"NEW_LINK_TEXT","GEN_QINFO_ADD_ITEM"},{"NEW_GROUP_TEXT","GEN_QINFO_ADD_GROUP"},{"NEWLY_ADDED_GROUP_TEXT","GEN_QINFO_NEW_GROUP"},{"NEWLY_ADDED_LINK_TEXT","GEN_QINFO_NEW_QINFO"},{"JSS_ADD_QINFO_ITEM_TO_GROUP", "GEN_QINFO_ADD_ITEM_TO_GROUP"},{"JSS_DEL_GROUP_CONFIRM", "GEN_QINFO_DEL_GROUP_CONFIRM"},{ "JSS_GROUP", "GEN_QINFO_GROUP"}, { "JSS_URL", "GEN_TXT_URL" }});
			jsStrings.CurrentContext = Context;
			// The fixed key "__JSSTRING" registers the block only once per page.
			Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "__JSSTRING", jsStrings.GetGeneratedString(m_StrResMgr, true));
		}

		private void Display()
		{
			// This call is expected to place the links DataSet in Session["_linksDS"], which is
			// read next.
			Valraria.External.SessionVars.loadExternalLinks(Session, this);
			DataSet linksDS = (DataSet)Session["_linksDS"];
			if (linksDS == null)
				return;

			DataTable groups = linksDS.Tables["Groups"];
			DataTable links = linksDS.Tables["Links"];
			if (groups == null)
				return;

			scriptPlaceHolder.Controls.Add(new LiteralControl("<script>"));
			if (links != null)
			{
				// Groups are written once for each child relation, so a group's links are listed
				// right after its own constructor call.
				foreach (DataRelation relation in groups.ChildRelations)
				{
					foreach (DataRow group in groups.Rows)
					{
						DataRow[] groupLinks = group.GetChildRows(relation);
						scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("Groups[Groups.length]=new Group ( \"{0}\", \"{1}\");", HttpUtility.JavaScriptStringEncode(group[0].ToString()), EncodeForHtml(group[1].ToString()))));
						foreach (DataRow link in groupLinks)
						{
							// Columns 2 and 3 hold the display text and URL; the link ID is not
							// sent to the browser.
							scriptPlaceHolder.Controls.Add(new LiteralControl("Groups[Groups.length-1].AddLink ( \"" + EncodeForHtml(link[2].ToString()) + "\", \"" + EncodeForHtml(link[3].ToString()) + "\");"));
						}
					}
				}
			}
			else
			{
				foreach (DataRow group in groups.Rows)
				{
					scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("Groups[Groups.length]=new Group ( \"{0}\", \"{1}\");", HttpUtility.JavaScriptStringEncode(group[0].ToString()), EncodeForHtml(group[1].ToString()))));
				}
			}
			scriptPlaceHolder.Controls.Add(new LiteralControl("</script>"));
		}

		private string EncodeForHtml(string s)
		{
			// Double quotes become &quot; before JavaScript encoding, so the script receives the
			// entity text, not a raw quote.
			return HttpUtility.JavaScriptStringEncode(s.Replace("\"", "&quot;"));
		}

		#region database
		/// <summary>
		/// Column order matters: buttonOk_Click adds rows by position as (GroupID, Group) and
		/// (GroupID, LinkID, DisplayText, URL). Null IDs and group names are refused, while
		/// DisplayText and URL accept null. No relation is defined between the two tables.
		/// </summary>
		private DataSet RecreateTables()
		{
			DataTable groupsTable = new DataTable();
			DataColumn groupIDColumn = new DataColumn();
			DataColumn groupColumn = new DataColumn();
			DataTable linksTable = new DataTable();
			DataColumn linkGroupIDColumn = new DataColumn();
			DataColumn linkIDColumn = new DataColumn();
			DataColumn displayTextColumn = new DataColumn();
			DataColumn urlColumn = new DataColumn();
			DataSet linksDS = new DataSet();

			groupsTable.TableName = "Groups";
			linksTable.TableName = "Links";

			groupIDColumn.AllowDBNull = false;
			groupIDColumn.ColumnName = "GroupID";
			groupColumn.AllowDBNull = false;
			groupColumn.ColumnName = "Group";
			groupsTable.Columns.AddRange(new DataColumn[] { groupIDColumn, groupColumn });

			linkGroupIDColumn.AllowDBNull = false;
			linkGroupIDColumn.ColumnName = "GroupID";
			linkIDColumn.AllowDBNull = false;
			linkIDColumn.ColumnName = "LinkID";
			displayTextColumn.Caption = "Link";
			displayTextColumn.ColumnName = "DisplayText";
			urlColumn.ColumnName = "URL";
			linksTable.Columns.AddRange(new DataColumn[] { linkGroupIDColumn, linkIDColumn, displayTextColumn, urlColumn });

			linksDS.DataSetName = "ExtLinksDS";
			linksDS.Locale = new CultureInfo("en-US");
			linksDS.Tables.AddRange(new DataTable[] { groupsTable, linksTable });
			return linksDS;
		}
		#endregion
	}	
}
