/*
 * Builds a two-level link tree from a DataSet held in session. Page_Load does nothing unless the
 * session holds PortalRootName, and builds the tree only on the first request, not on postbacks.
 * ShowTree calls SessionVars.loadExternalLinks and then reads the DataSet stored under the
 * _linksDS key. It turns each group row that has child rows into a collapsed node, with one
 * hyperlink child per link row. Any exception writes a generic message into the response and is
 * then logged through SessionVars.LogError.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Valraria.External {
	/// <summary>
	/// IRequiresSessionState gives the page read and write access to session state, which both
	/// Page_Load and ShowTree read.
	/// </summary>
	public class LinksTree : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
		protected TreeView tvLinks;
        protected HtmlForm linksTree;
        string PortalRootName;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
		protected void Page_Load(object sender, System.EventArgs e) {
            try {
                // Without PortalRootName the page returns early and the tree gets no nodes.
                if (Session["PortalRootName"] == null) {
                    return;
                }
                // Postbacks skip the rebuild, so the tree keeps whatever nodes it restores from
                // view state.
                if (!IsPostBack) {
                    ShowTree();
                }
            } catch (System.Exception ex) {
                // A generic error message is written into the response before the exception
                // is logged.
                Response.Write("<pre>An error occurred while loading the links.</pre>");
                SessionVars.LogError("LinksTree page_load failed", ex);
            }
		}

        private void ShowTree() {
            PortalRootName = Session["PortalRootName"].ToString();
			SessionVars.loadExternalLinks(Session,this);
			
			DataSet ds = (DataSet)this.Page.Session["_linksDS"];
            System.Web.UI.WebControls.XmlDataSource xds = new XmlDataSource();
            tvLinks.Nodes.Clear();

            // A null DataSet, or one with no tables, leaves the tree empty because the earlier
            // Clear has already run.
            if (ds != null && ds.Tables.Count > 0) {
                DataTable dtGroups = ds.Tables["Groups"];
                DataTable dtLinks = ds.Tables["Links"];
                if (dtGroups != null && dtLinks != null) {
                    // A group gets a node once for each relation in which it has child rows, and
                    // groups with no children get no node.
                    foreach (DataRelation r in dtGroups.ChildRelations) {
                        foreach (DataRow groupRow in dtGroups.Rows) {
                            DataRow[] childRows = groupRow.GetChildRows(r);
                            if (childRows.Length > 0) {
                                // Column 1 supplies the caption. The as cast yields null when the
                                // value is not a string.
                                TreeNode tnGroup = new System.Web.UI.WebControls.TreeNode(groupRow[1] as string);

                                // Clicking a group node expands it instead of selecting it, and
                                // the node starts collapsed.
                                tnGroup.SelectAction = TreeNodeSelectAction.Expand;
                                tnGroup.Expanded = false;

                                tvLinks.Nodes.Add(tnGroup);

                                foreach (DataRow businessRow in childRows) {
                                    // Column 2 gives the text and column 3 the NavigateUrl, so the
                                    // node renders as a hyperlink that opens in the window named
                                    // "_new".
                                    TreeNode tnBusiness = new System.Web.UI.WebControls.TreeNode(businessRow[2] as string
                                                      , ""
                                                      , ""
                                                      , businessRow[3] as string
                                                      , "_new"
                                                      );
                                    tnGroup.ChildNodes.Add(tnBusiness);
                                }
                            }
                        }
                    }
                }
            }
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {

		}
		#endregion
	}
}
