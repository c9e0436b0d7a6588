/*
 * Builds a dialog page that shows searchable fields as a tree with two branches: the basic fields
 * of the record kind named by the ownertype query value and, for users with UDF read rights,
 * user-defined fields nested by their folder paths. OnInit loads the string resource manager from
 * session before Page_Load uses it. Page_Load then requires the address book in session, reads the
 * SearchAllMulti and show-hidden preferences, picks the field source and rebuilds the tree on
 * every request. In single-select mode each field node is a javascript link to displayField;
 * otherwise each node gets a checkbox wired by inline script to displayFieldFromChBox, and UDF
 * checkboxes are re-ticked from the pipe-separated ids in SelectedIdList.
 */
using Valraria.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Security;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Dialogs.AdvSearch
{
	/// <summary>
	/// IRequiresSessionState gives the page read-write session access, which OnInit and Page_Load
	/// need for the address book, user, resource manager and portal name.
	/// </summary>
	public class ListOfFields : System.Web.UI.Page, IRequiresSessionState
	{
		protected HtmlGenericControl pageTitle;
		// strings loading for this page
		protected string interfaceStringPageTitle = "";
		protected TreeView TreeViewControl;
		protected HtmlInputHidden SelectedIdList;
		protected HtmlForm FieldsList;
		/// <summary>
		/// Filled from session in SetInterfaceStrings during OnInit and used for every localized
		/// label afterward, so it is set before Page_Load runs.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr=null;
		private TreeFolder theTree;
		private AddressBookMaster m_maxAb;
		private string LoginString;
		/// <summary>
		/// Chosen by SetOwnerType; it stays null when the owner type is not one of the three known
		/// kinds, and Page_Load then shows an alert instead of building a tree.
		/// </summary>
		private MaxFields Fields = null;
		private User oUser;
		private string OwnerType = "ABENTRY"; // lowercase is passed back so this is the save-guard default
		/// <summary>
		/// True unless the SearchAllMulti preference equals YES in any letter case; it decides
		/// between link nodes and checkbox nodes.
		/// </summary>
		private bool SingleSelect;
		protected PlaceHolder placeholder;
		protected CheckBox ShowHiddenCheckBox;
		/// <summary>
		/// Whether inactive UDFs and UDFs in inactive folders are listed; taken from the checkbox,
		/// which is seeded from preferences on first load.
		/// </summary>
		private bool ShowHidden;

		protected DefaultProfile Profile
		{
			get
			{
				return (DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}
		
		/// <summary>
		/// Sets only the captions; the checkbox's checked state is handled in Page_Load.
		/// </summary>
		private void SetInterfaceStrings() 
		{
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"]; 
			
			this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_LIST_FLD_PAGE_TITLE");
			ShowHiddenCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_SHOW_HIDDEN_FLD");
		}

		/// <summary>
		/// Page load event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing address book in session stops the request with UnauthorizedAccessException
			// before anything is rendered.
			if (Session["maxAb"] != null) 
			{
				LoginString = UserAccess.CheckLogin(this);  
				m_maxAb = (AddressBookMaster)Session["maxAb"];
				oUser = (User)Session["loggedInUser"];
			} 
			else 
			{
				throw new UnauthorizedAccessException();
			}           
			
			TreeViewControl.NodeStyle.HorizontalPadding = Unit.Pixel(7);
			TreeViewControl.NodeStyle.Font.Name = "Arial";
			TreeViewControl.NodeStyle.Font.Size = FontUnit.Point(8);
			// Selected nodes keep the normal text colour, so clicking a single-select link gives
			// no highlight from the tree itself.
			TreeViewControl.SelectedNodeStyle.ForeColor = TreeViewControl.NodeStyle.ForeColor;

			TreeViewControl.RootNodeStyle.Font.Bold = true;
			
			Preferences prefs = new Preferences(this);
			prefs.Load(m_maxAb, LoginString, oUser, false);
			ConfigSetting setting = prefs.GetSetting("SearchAllMulti");
			// Example: "yes" or "YES" gives multi-select (SingleSelect false); "NO", an empty
			// string or any other value gives single-select.
			SingleSelect = setting.StringValue.Value.ToUpper() == "YES" ? false : true;

			// First load takes the checkbox state from the stored preference; on postback the
			// posted value wins and is saved back, so each postback persists the user's latest
			// choice.
			if (!IsPostBack)
			{
				// Show Hidden checkbox
				ShowHiddenCheckBox.Checked = new Common().SetShowHidden("SEARCH_FLD", prefs);
				ShowHidden = ShowHiddenCheckBox.Checked;
			}
			else
			{
				ShowHidden = this.ShowHiddenCheckBox.Checked;

				new Common().SaveShowHidden(m_maxAb, LoginString, "SEARCH_FLD", prefs, ShowHidden);
			}

			// Done before the trees are built, since node and folder images come from Images.UDF.
			Images.SetPortalFolderName(Session["PortalRootName"]);

			SetOwnerType();

			// Declares global image URLs for the expand and collapse buttons used by client
			// script; the key "decl" keeps the block from being registered twice on one page.
			Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '../../images/AbGrid/collapse.gif'; var expBtnUrl = '../../images/AbGrid/expand.gif'; </script>");

			// The tree is cleared and rebuilt on each request, postbacks included, so a changed
			// Show Hidden setting shows at once; UDF ticks survive through SelectedIdList.
			if (Fields != null)
			{
				TreeViewControl.Nodes.Clear();
				// add main node
				TreeNode rootNode = new TreeNode(m_StrResMgr.GetString(-1, "GEN_LIST_FLD_BASIC"));
				rootNode.SelectAction = TreeNodeSelectAction.Expand;
				rootNode.Expanded = false;
				BuildBasicFieldsTree(rootNode);
				TreeViewControl.Nodes.Add(rootNode);

				// The UDF branch is added only with UDF read rights and starts expanded, while the
				// basic branch starts collapsed.
				if (oUser.Rights.UdfRead.Value == true)
				{
					rootNode = new TreeNode(m_StrResMgr.GetString(-1, "GEN_LIST_FLD_UDF_FLD"));
					rootNode.SelectAction = TreeNodeSelectAction.Expand;
					rootNode.Expanded = true;
					BuildUDFFieldsTree(rootNode);
					TreeViewControl.Nodes.Add(rootNode);
				}
			}
            else
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_LIST_FLD_OWNER_TYPE_UNKNOWN"));
            }
		}

		/// <summary>
		/// The query value is upper-cased, so "abentry" and "ABENTRY" pick the same source, and
		/// with no value ABENTRY is used. Any other value leaves Fields as it was, null on a fresh
		/// page.
		/// </summary>
		private void SetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			else
				OwnerType = "ABENTRY";
			switch (OwnerType)
			{
				case "ABENTRY":
					Fields = new MaxAbEntryFields(this.Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				case "CSCASE":
					Fields = new MaxCSCaseFields(this.Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				case "OPPORTUNITY":
					Fields = new MaxOpportunityFields(this.Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
			}
		}

		/// <summary>
		/// Method to build the Basic Fields Tree
		/// </summary>
		/// <param name="rootFolder"></param>
		private void BuildBasicFieldsTree(TreeNode rootFolder) 
		{
			IEnumerator mxFields;

			//iterate fields
			mxFields = Fields.GetBasicFields(true);

			//if the site does not have a corporate currency, don't display the "corporate currency" basic field
			MxAbAccess oAbEntryMaster = (MxAbAccess)m_maxAb.CreateAbEntryAccess(LoginString);
			// An empty corporate currency key means the site has none.
			bool siteHasCorporateCurrency = 0 < oAbEntryMaster.ReadCorporateCurrencyKey().Length;

			while (mxFields.MoveNext())
			{
				// A field is kept if the site has a corporate currency, or its label is null, or
				// its label isn't CURRENCY in any letter case; so only a CURRENCY-labelled field
				// on a site without one is dropped.
				if (siteHasCorporateCurrency == true || ((MaxField)mxFields.Current).Label == null || ((MaxField)mxFields.Current).Label.ToUpper().CompareTo("CURRENCY") != 0)
				{
					MaxField mxField = (MaxField)mxFields.Current;
					// The underscore-prefixed id is the node value and the id passed to client
					// script; UDF nodes use the same form, so SelectedIdList entries can be
					// matched.
					string sId = "_" + mxField.ID.ToString();
					string sLabel = mxField.Label;
					string sImageUrl = GetImageURL(mxField);
					if (mxField.Definition != null)
					{										
						UdfDefinition oUdf = mxField.Definition;
						// A field with a UDF definition shows the definition's name, with " (*)"
						// marking mandatory ones, e.g. "Region (*)".
						sLabel = oUdf.FieldName + (oUdf.Mandatory ? " (*)" : "");
					}
					// Two encodings: sJsLabel goes inside double-quoted JavaScript strings, and
					// sText becomes the visible node markup.
					string sJsLabel = JsEncode(sLabel);
					string sText = HttpUtility.HtmlEncode(sLabel);
					if (!SingleSelect)
						sText = AddCheckBoxHandler(sText, sId, m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC") + "\\\\" + sJsLabel);
					TreeNode node = new TreeNode(sText, sId, sImageUrl);
					node.SelectAction = TreeNodeSelectAction.None;
					if(SingleSelect)
					{
						node.SelectAction = TreeNodeSelectAction.Select;
						node.NavigateUrl =  String.Format("javascript:displayField(\"{0}\",\"{1}\");",sId,sJsLabel);
					}
					else
					{
						node.ShowCheckBox = true;
						AddCheckBoxInfo(sId);
					}
					// Two fixed labels, matched in any letter case, are swapped for localized
					// strings.
					if(node.Text.ToUpper()=="PRODUCTS/SERVICES")
					{
						node.Text = m_StrResMgr.GetString(-1, "FLD_APPT_PROD_SERV");
					}
					else if(node.Text.ToUpper()=="CATEGORIES")
					{
						node.Text = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");
					}
					rootFolder.ChildNodes.Add(node);
				}
			}
		}

		private void AddCheckBoxInfo(string sFieldID)
		{
		}

		private static string JsEncode(string s)
		{
			if (s == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == ' ')
					sb.Append(c);
				else
					sb.AppendFormat("\\u{0:x4}", (int)c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets the image URL for the specified Field.
		/// </summary>
		/// <param name="mxField">The MaxField whose image is to be returned.</param>
		/// <returns>The URL of the image for the Field.</returns>
		private string GetImageURL(MaxField mxField)
		{
			// A UDF definition decides by its data type; otherwise the checks run date, numeric,
			// string, then table, and anything else falls back to the alphanumeric image.
			if (mxField.Definition != null)
				return GetUDFImageURL(mxField.Definition);

			if (mxField.IsDate) 
				return Images.UDF.Date;
				
			if (mxField.IsNumeric)
				return Images.UDF.Numeric;
			
			if (mxField.Type == MaxFieldType.String) 
				return Images.UDF.AlphaNumeric;

			if (mxField.Type == MaxFieldType.Table) 
				return Images.UDF.Table;
			
			else 
				return Images.UDF.AlphaNumeric;
		}
		
		/// <summary>
		/// Gets the image URL that corresponds to the specified udfdefinition's
		/// datatype.
		/// </summary>
		/// <param name="udfDef">The definition whose datatype determines which image url should be returned.</param>
		/// <returns>The URL of an appropriate image for the specified field.</returns>
		private string GetUDFImageURL(UdfDefinition udfDef)
		{
			// Unmatched data types fall back to the alphanumeric image, the same fallback
			// GetImageURL uses.
			switch (udfDef.DataType) 
			{
				case UdfDataType.Table: return Images.UDF.Table;
				case UdfDataType.Date: return Images.UDF.Date;
				case UdfDataType.Numeric: return Images.UDF.Numeric;
				default: return Images.UDF.AlphaNumeric;
			}
		}
		
		/// <summary>
		/// Method to build the UDF Fields Tree
		/// </summary>
		/// <param name="rootFolder"></param>
		private void BuildUDFFieldsTree(TreeNode rootFolder) 
		{
			ArrayList mxUdfs = Fields.GetUDFs();
			
			string[] parent;
			Hashtable NodesTracker = new Hashtable();
			// Ids of fields ticked on the client, kept in the hidden input as "_12|_40"; empty
			// entries from leading, trailing or doubled pipes are dropped.
			string[] arrIdList = SelectedIdList.Value.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);

			foreach (MaxField GetField in mxUdfs) 
			{

                // Only fields that are not encrypted, not of the excluded type id and not annually
                // recurring in either form get a node.
                UdfDefinition GetField_def = GetField.Definition;
				// note that TBD (register/unregister) fields are not displayed

                if (!GetField_def.Encrypted && (GetField.UdfTypeId != 59900) 
                    && !(GetField_def.AnnuallyRecurringNoYear || GetField_def.AnnuallyRecurringWithYear))
				{
                    // With Show Hidden off, inactive fields and fields inside inactive folders are
                    // left out.
                    if (ShowHidden || (!GetField_def.Inactive && !GetField_def.InInactiveFolder))
                    {
                        string id = "_" + GetField.ID.ToString();
                        bool bChecked = false;
                        foreach (string selectedID in arrIdList)
                        {
                            if (selectedID == id)
                            {
                                bChecked = true;
                            }
                        }

                        string label = GetField.Label;
                        string fullLabel = JsEncode(GetField_def.Folder);
                        if (!string.IsNullOrEmpty(fullLabel))
                        {
                            fullLabel += @"\\";
                        }
                        fullLabel += JsEncode(label);
                        string imageUrl = GetImageURL(GetField);
                        // The visible text uses the definition's name, while GetField.Label only
                        // feeds the client path.
                        label = HttpUtility.HtmlEncode(GetField_def.FieldName + (GetField_def.Mandatory ? " (*)" : ""));
                        fullLabel = m_StrResMgr.GetString(-1, "GEN_LIST_FLD_UDF") + fullLabel;

                        if (!SingleSelect)
                            label = AddCheckBoxHandler(label, id, fullLabel);

                        TreeNode node = new TreeNode(label, id, imageUrl);
                        node.SelectAction = TreeNodeSelectAction.None;
                        node.Selected = false;
                        if (SingleSelect)
                        {
                            node.SelectAction = TreeNodeSelectAction.Select;
                            node.NavigateUrl = String.Format("javascript:displayField(\"{0}\",\"{1}\");", id, fullLabel);
                        }
                        else
                        {
                            node.ShowCheckBox = true;
                            // Restores a tick sent back in SelectedIdList, since the tree is
                            // rebuilt on each request.
                            if (bChecked)
                                node.Checked = true;
                            AddCheckBoxInfo(id);
                        }

                        if (GetField_def.Folder != string.Empty)
                        {
                            parent = new String[] { GetField_def.Folder };
                            if (GetField_def.Folder.IndexOf('\\') > -1)
                            {
                                // Folder is a backslash-separated path, and each segment becomes
                                // one folder node.
                                parent = GetField_def.Folder.Split('\\');
                            }

                            string PrevFolder = "";
                            foreach (string folder in parent)
                            {
                                // NodesTracker is keyed by the folder path up to and including
                                // this segment. A path that is seen again reuses the node created
                                // first for it.
                                string folderKey = PrevFolder + "\\" + folder;
                                // For folder Sales\East, the first field creates "\Sales" under
                                // the root and "\Sales\East" under it, and the field lands in the
                                // latter because that key equals "\" plus the whole folder. A
                                // second field in the same folder finds both keys and is added to
                                // the existing "\Sales\East" node, while a field in Sales alone
                                // lands in the existing "\Sales" node.
                                if (NodesTracker.ContainsKey(folderKey))
                                {
                                    if (folderKey == "\\" + GetField_def.Folder)
                                    {
                                        (((TreeNode)NodesTracker[folderKey]).ChildNodes).Add(node);
                                    }
                                }
                                else
                                {
                                    TreeNode fnode = new TreeNode(HttpUtility.HtmlEncode(folder));
                                    fnode.Expanded = false;
                                    fnode.ImageUrl = Images.UDF.Folder;
                                    fnode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Expand;
                                    fnode.Selected = false;

                                    if (folderKey == "\\" + GetField_def.Folder)
                                        fnode.ChildNodes.Add(node);

                                    // Top segments hang off the UDF root; deeper ones hang off the
                                    // node stored under the previous key, which is always present
                                    // because it was found or added on the previous pass.
                                    if (PrevFolder == "")
                                        rootFolder.ChildNodes.Add(fnode);
                                    else if (NodesTracker.ContainsKey(PrevFolder))
                                        (((TreeNode)NodesTracker[PrevFolder]).ChildNodes).Add(fnode);

                                    NodesTracker.Add(folderKey, fnode);
                                }
                                PrevFolder = folderKey;
                            }
                        }
                        else
                        {
                            rootFolder.ChildNodes.Add(node);
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Numbers the span ids within this page instance, so each checkbox script finds its own
		/// span.
		/// </summary>
		private int g_iNodeCounter = 0;
		private string AddCheckBoxHandler(string sFieldLabel, string sFieldID, string sFullFieldLabel)
		{
			// create a span tag and a java script variable to access to the DOM tree of the control
			// from outside (javascript function in the main window). The same id is also assigned
			// to the custom attr of the span. This function is called within a TreeNode.Text property
			// before the node is built and added to the TreeControl.
			// The function ADDs the body script part to the existing text that may include html code.
			string sCBid = TreeViewControl.UniqueID + "XX" + (g_iNodeCounter++);
			// The node text is rendered as markup, so the empty span and the script appear inside
			// the node. The script climbs two parents from the span, takes the first input there
			// as the node's checkbox, clears its tooltip and routes clicks to
			// displayFieldFromChBox with the field id and full label. This works only if the
			// tree's rendered layout puts the checkbox in that position.
			sFieldLabel += "<span id=\"" + sCBid + "\"></span><script language=\"javascript\">var chb=document.getElementById(\"" + sCBid + "\").parentElement.parentElement.getElementsByTagName(\"INPUT\")[0];chb.title=\"\";chb.onclick=function (){" + 
				String.Format("displayFieldFromChBox(this,\"{0}\",\"{1}\");",sFieldID,sFullFieldLabel) +
				"};</script>";
			return sFieldLabel;
		}

		protected override void OnInit(EventArgs e)
		{
			// Runs before base.OnInit, so the resource manager and captions are ready before
			// Page_Load.
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
	}
}
