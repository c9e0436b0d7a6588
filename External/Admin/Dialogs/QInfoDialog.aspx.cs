using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Xml.Xsl;
using System.Data.SqlClient;

using RenvaZa;
using Valraria.External.StaticClasses;

namespace Valraria.External.AdminDialogs
{
	public class QInfoDialog : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidGroups;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLinks;
		protected System.Web.UI.HtmlControls.HtmlGenericControl innerTitle;
		protected System.Web.UI.WebControls.Button buttonOk;
		protected System.Web.UI.WebControls.Button buttonCancel;
		protected System.Web.UI.WebControls.PlaceHolder scriptPlaceHolder;
		protected System.Web.UI.HtmlControls.HtmlForm QInfoForm;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		protected string interfaceStringHint = "";
		private Valraria.Data.OptionList udfs;
		private StrResourceMgr m_StrResMgr;

   
        protected void Page_Load(object sender, System.EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_DIALOG_TITLE"));
            this.innerTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_INNER_TITLE"));
            this.interfaceStringHint = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_HINT"));
            this.buttonOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.buttonCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            string[,] replace_strings =
                {
                    { "JSS_GROUP",				     "GEN_QINFO_GROUP" },
                    { "NEW_LINK_TEXT",			     "GEN_QINFO_ADD_ITEM" },
                    { "NEW_GROUP_TEXT",			     "GEN_QINFO_ADD_GROUP" },
                    { "NEWLY_ADDED_GROUP_TEXT",	     "GEN_QINFO_NEW_GROUP" },
                    { "NEWLY_ADDED_LINK_TEXT",	     "GEN_QINFO_NEW_QINFO" },
                    { "JSS_ADD_QINFO_ITEM_TO_GROUP", "GEN_QINFO_ADD_ITEM_TO_GROUP" },
                    { "JSS_DEL_GROUP_CONFIRM",       "GEN_QINFO_DEL_GROUP_CONFIRM" },
                    { "JSS_UDF",                     "GEN_TXT_UDF" },
                    { "JSS_NAME",                    "GEN_TXT_NAME" }
                };
            JSStringBuilder jsBuilder = new JSStringBuilder(replace_strings);
            jsBuilder.CurrentContext = this.Context;
            this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "__JSSTRING", jsBuilder.GetGeneratedString(m_StrResMgr, true));
 
            string errorPage = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
 
            Valraria.Data.OptionAccess optAccObj = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
            this.udfs = optAccObj.ReadUdfNames();
 
 
            if (!IsPostBack)
            {                         
                // This is a new page
                // So, create javascript variable "udfs"
                // It's an array of arrays.
                // Each element of the array is an array with 2 elements:
                //      [0] - UDF field value (like FLD_302)
	            //      [1] - UDF selected by the user
                string strJS = "";
                int i = 0;
                 
                foreach (Valraria.Data.Option op in this.udfs)
                {   
                    // The display name is HTML-encoded and then JS-escaped, and backslashes are
                    // padded with spaces first. Each entry becomes udfs[i] = [field value, display
                    // name].
                    strJS += string.Format("udfs[{0}]=new Array(); udfs[{0}][0]='{1}'; udfs[{0}][1]='{2}'; ", 
                        i.ToString(), EncodeForJsString(op.FieldValue.ToString()), 
                        EncodeForJsString(Server.HtmlEncode(op.DisplayValue.ToString().Replace ("\\", " \\ " ))));
                    ++i;
                }
                // Assumes the page script has already declared the udfs array before this block
                // runs.
                scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("<script>{0}</script>", strJS)));
                Display();
            }
            else
            {
            }

        
            // A false return from event_save stops the postback, so buttonOk_Click only runs when
            // the client script allows it.
            buttonOk.Attributes.Add("onclick", "return event_save();");
        }

   



        private void Display()
        {
            // If a page has been called up, but no QInfo DataSet is full
            // then fill it!
            SessionVars.loadQInfo(this);
  

            DataSet ds = (DataSet)Session["_qinfoDS"];
            if (ds != null)
            {
                // Both tables are required. If either is missing, nothing at all is written to the
                // placeholder.
                DataTable dtGrp = ds.Tables["Groups"];
                DataTable dtQInfo = ds.Tables["QInfo"];
                if( dtGrp != null && dtQInfo != null )
                {
                    scriptPlaceHolder.Controls.Add(new LiteralControl("<script>"));

        
                    // Every group is written once per child relation. With no relation no groups
                    // are emitted, and with two relations every group appears twice.
                    foreach (DataRelation rel in dtGrp.ChildRelations)
                    {
                        foreach (DataRow grp in dtGrp.Rows)
                        {
                            DataRow[] linkRow = grp.GetChildRows(rel);
                            // Add Group
                            scriptPlaceHolder.Controls.Add(new LiteralControl(
                                "Groups[Groups.length]=new Group ( \"" + EncodeForJsString(grp[0].ToString()) + "\", \"" + EncodeForJsString(Server.HtmlEncode(EncodeForHtml(grp[1].ToString()))) + "\");"));
                            // Add group's links
                            foreach (DataRow lnk in linkRow)
                            {
                                scriptPlaceHolder.Controls.Add(new LiteralControl(
                                    "Groups[Groups.length-1].AddLink ( \"" + EncodeForJsString(Server.HtmlEncode(EncodeForHtml(lnk[2].ToString()))) + "\", \"" + EncodeForJsString(Server.HtmlEncode(EncodeForHtml(lnk[3].ToString()))) + "\");"));
                            }
                        }
                    }
                    scriptPlaceHolder.Controls.Add(new LiteralControl("</script>"));
                }
            }
        }
        
        private string EncodeForHtml(String s) {
            // HTML-encode double quotes in the string
            // The rest of the HTML encoding is done
            // in the calling places.
            return s.Replace("\"", "&quot;");
        }

        /// <summary>
        /// Escapes text for a JavaScript string literal in either quote style. The result contains
        /// no raw quotes, backslashes, line breaks or angle brackets.
        /// </summary>
        private static string EncodeForJsString(string s) {
            // Escape a value for use inside a quoted JavaScript string literal
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s) {
                switch (c) {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\'': sb.Append("\\'"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    // Angle brackets are escaped so that a value containing "</script>" cannot end
                    // the enclosing script block early.
                    case '<': sb.Append("\\x3C"); break;
                    case '>': sb.Append("\\x3E"); break;
                    // U+2028 and U+2029 count as line terminators in older JavaScript and would
                    // break a string literal.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default:
                        // Any other control character is written as a two-digit hex escape.
                        if (c < 0x20)
                            sb.AppendFormat("\\x{0:X2}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
		}
		#endregion
		
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Re-create DataSet tables and save info
			DataSet ds = RecreateTables();

			// All the groups and links passed as a string array.
			// Each row contains three elements:
			// 1) GroupID
			// 2) Group
			// 3) "Control Separator" string (0x9). This way group's info can
			// easily be recognized and separated from links info.
			string[] arrGroups = hidGroups.Value.Split ((char)0x9);
			// Each row contains four elements:
			// 1) GroupID
			// 2) LinkID
			// 3) displayed text
			// 4) URL
			string[] arrLinks = hidLinks.Value.Split ((char)0x9);

			// The following loop assumes correct order of the groups and their links!
			// Also note, that there can be more links then the amount of groups.
			for (int i = 0; i < arrGroups.Length - 2; i++)
			{
				// i is advanced twice per group, once here and once by the for statement, so each
				// group takes two tokens (ID, name). For "1\tA\t2\tB\t" (5 tokens, the last one
				// empty), groups 1 and 2 are read. An empty field splits to one token, so the
				// bound "- 2" is negative and no group is added.
				string grpId = arrGroups[i++];
				string groupName = arrGroups[i];

				// Create new group
				ds.Tables["Groups"].Rows.Add(new object[] {grpId, groupName});

				// Each link takes four tokens: GroupID, LinkID, text, URL. The "- 4" bound skips
				// the empty token after the final tab. For "1\tL1\tT\tU\t" (5 tokens), j runs once
				// and finishes at 4. An empty field gives one token, so no links are read.
				for (int j = 0; j < arrLinks.Length - 4; j++)
				{
					string lGrpId = arrLinks[j++];
					string linkID = arrLinks[j++];
					string linkText = arrLinks[j++];
					// j is left on the URL token, and the loop's own j++ moves it to the next
					// link's GroupID.
					string linkURL = arrLinks[j];

					// If GrpID of the current link matches GrpId of the current group
					// ... then create a new link under the group.
					if (lGrpId == grpId)
						ds.Tables["QInfo"].Rows.Add (new object[] {lGrpId, linkID, linkText, linkURL});
				}
			}

			// Create QInfoAccess object and save records
			QInfoAccess qioObj = new QInfoAccess(ds, this);
			qioObj.Save();

			// Passes "1" to the opener to signal a save, while Cancel passes "0".
			StaticClasses.JavaScript.CloseWindow(this, "1");
		}
		
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Close the dialog
			Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "0");
		}

		/// <summary>
		/// The table and column names, and the column order, must match the object arrays added in
		/// buttonOk_Click and the DataSet passed to QInfoAccess.
		/// </summary>
		private DataSet RecreateTables() {
			// This function doesn't actually recreate tables (which are now already created
			// by the QInfoAccess class). It servesy the purpose to see which column names are
			// used in each table.

			DataView dvGrps = new DataView();
			DataView dvLinks = new DataView();

			DataTable dtGroups = new DataTable();
			DataColumn dcGrpID = new DataColumn();
			DataColumn dcGroup = new DataColumn();

			DataTable dtLinks = new DataTable();
			DataColumn dcLGrpID = new DataColumn();
			DataColumn dcLinkID = new DataColumn();
			DataColumn dcLinkTxt = new DataColumn();
			DataColumn dcLinkURL = new DataColumn();

			DataSet dsExtLinks = new DataSet();

			#region Groups Table
			dtGroups.TableName = "Groups";
			dvGrps.Table = dtGroups;
            
			// Column properties
			dcGrpID.AllowDBNull = false;
			dcGrpID.ColumnName = "GroupID";
			dcGroup.AllowDBNull = false;
			dcGroup.ColumnName = "Group";

			// Group rows are added as {id, name}, so GroupID must stay first.
			dtGroups.Columns.AddRange(new DataColumn[] {dcGrpID, dcGroup});
			#endregion

			#region Links Table
			dtLinks.TableName = "QInfo";
			dvLinks.Table = dtLinks;

			// Column properties
			dcLGrpID.AllowDBNull = false;
			dcLGrpID.ColumnName = "GroupID";
			dcLinkID.AllowDBNull = false;
			dcLinkID.ColumnName = "LinkID";
			dcLinkTxt.Caption = "Link";
			dcLinkTxt.ColumnName = "DisplayText";
			dcLinkURL.ColumnName = "URL";
			
			// Rows are added positionally, so this column order must stay GroupID, LinkID,
			// DisplayText, URL.
			dtLinks.Columns.AddRange(new DataColumn[] {dcLGrpID, dcLinkID, dcLinkTxt, dcLinkURL});
			#endregion

			// Create a data set
			dsExtLinks.DataSetName = "ExtLinksDS";
			// A fixed locale keeps DataSet string comparison and formatting independent of the
			// server culture.
			dsExtLinks.Locale = new System.Globalization.CultureInfo("en-US");
			dsExtLinks.Tables.AddRange(new DataTable[] {dtGroups, dtLinks});
			
			return (dsExtLinks);
		}
	}
}
