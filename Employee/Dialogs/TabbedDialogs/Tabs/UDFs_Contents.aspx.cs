/*
 * Renders an ASP.NET TreeView of the user-defined field values for the address book entry,
 * contact, case, opportunity or campaign named by the "key" query parameter, together with the
 * fields of its related parent entry and contact. Page_Load reads the query and preference
 * parameters, then loads the definition list: from Session on postbacks, otherwise from the
 * server, storing it in Session. On the first request it builds the tree and appends the fields
 * that CanShowThisUDF rejects, marked hidden. DisplayTree picks the related entries by object type
 * and passes each to DisplayUdfsForEntry, which sorts the fields and places each one under nested
 * folder nodes built from its backslash-separated path. Each field node carries HTML whose client
 * onclick opens a simple or table value editor unless editing is disabled, and the two checkboxes
 * rebuild the tree on postback.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;

using Valraria.Data;
using RenvaZa;
using Valraria.Employee.Comparers;
using Valraria.Employee.Dialogs.UDF;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public class contentUDFsView : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Separates the levels of a field's folder path, so "A\B" puts the field in folder B
		/// inside folder A.
		/// </summary>
		private const string FolderSeparator = "\\";

		// The range of UDf types defined for system fields
		private const int SYSTEM_UDF_RANGE_START = 55000;
		private const int SYSTEM_UDF_RANGE_END = 59999;

		protected System.Web.UI.WebControls.Label lblColHeadField;
		protected System.Web.UI.WebControls.Label lblColHeadValues;
		protected System.Web.UI.WebControls.TreeView UDFTreeView;
		protected System.Web.UI.WebControls.TableCell TreeViewControlCell;
		protected System.Web.UI.WebControls.Table TreeViewTable;
		protected System.Web.UI.WebControls.TableCell TreeViewCell;
		protected System.Web.UI.WebControls.TableRow ContentRow;
		protected System.Web.UI.WebControls.CheckBox chkShowBlanks;
		protected System.Web.UI.WebControls.CheckBox chkShowHidden;
		protected System.Web.UI.WebControls.Table ContentTable;
		protected System.Web.UI.HtmlControls.HtmlForm contentUDFListForm;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		private StrResourceMgr m_StrResMgr;
		private string entryKey;
		private string CurrentMode;
		private bool bShowBlank;
		private bool bShowHidden;
		/// <summary>
		/// Cleared while related entries are drawn, so only the main entry's folders open
		/// automatically for empty mandatory fields; AddUdfNode reads it.
		/// </summary>
		private bool doExpandEmptyMandatories = true;

		private AddressBookMaster Master;
		private string LoginString;
		private AbEntryAccess abAccess;
		private UdfAccess eUdfAccess;
		private UdfDefinitionList udfDefList;
		/// <summary>
		/// True when the query has "postback" or the mode is edit or new; ReadUDFList then reuses
		/// the Session list instead of rereading it.
		/// </summary>
		private bool IsPostBackOfParent = false;
		/// <summary>
		/// Read by BuildOnClickModifyEvent as each node is created, so it must be set for each
		/// entry before that entry's nodes are built.
		/// </summary>
		private bool DisableEditing = false;
		private User aUser;
		/// <summary>
		/// Session key for the main entry's definition list, derived from entryKey by UDFSessionID.
		/// </summary>
		private string UDFDefListSessionID;
		
		#region Set up interface strings
		private void SetInterfaceStrings()
		{
			// Runs from OnInit, so the resource manager must already be in Session; the same
			// instance later supplies the tree error message.
			m_StrResMgr = (Session["StringResourceManager"]) as StrResourceMgr;
			chkShowBlanks.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_BLANK_FLD");
			chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");

			lblColHeadField.Text = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_FIELD");
			lblColHeadValues.Text = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_VALUES");
		}
		#endregion

		#region Entry point
		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoginString = UserAccess.CheckLogin(this);
			Master = (AddressBookMaster)Session["maxAb"];
			aUser = (User)Session["loggedInUser"];

			// Order matters: ReadParameters sets entryKey, the mode and IsPostBackOfParent, which
			// ReadUDFList needs to choose between Session and server.
			ReadParameters();

			ReadUDFList();

			// On postbacks the tree is not rebuilt here; the checkbox handlers call DisplayTree
			// themselves, and otherwise the TreeView is left as restored.
			if (!Page.IsPostBack) 
			{
				chkShowBlanks.Checked = bShowBlank;
				chkShowHidden.Checked = bShowHidden;
				DisplayTree();
				// Runs after DisplayTree, so the hidden system fields it appends are not part of
				// the first tree, and PrepareUdfTree skips hidden definitions anyway.
				AddSystemUDFsToSession();
			}
		}
		#endregion 

		#region Display UDF
		private void DisplayTree()
		{	
			UDFTreeView.Nodes.Clear();
			UDFTreeView.ParentNodeStyle.CssClass = "udfTreeNodeBold";
			UDFTreeView.ParentNodeStyle.ForeColor = System.Drawing.Color.Black;
			UDFTreeView.RootNodeStyle.CssClass = "udfTreeNodeBold";
	
			// The root uses objType -1, which CreateFolderNode maps to the plain folder image.
			TreeNode Root = CreateFolderNode("User-Defined Fields", 0, true, -1);
			Root.Expanded = true;
			UDFTreeView.Nodes.Add(Root);
		
			Session["currentEntryKey"] = entryKey;
			// abAccess must exist before UserHasAbEntryEditRights is called below.
			abAccess = Master.CreateAbEntryAccess(LoginString);
			int iObjType = ObjectType.GetObjectType(entryKey);
			switch (iObjType)
			{
				case ObjectType.ABObject_Company:
				case ObjectType.ABObject_Individual:
				{
					string strName  = MaxData.getEntryName(abAccess, entryKey);
					DisableEditing = !UserHasAbEntryEditRights(entryKey);
					DisplayUdfsForEntry(Root, strName, udfDefList, true, iObjType, entryKey);
					break;
				}

				// A contact shows its parent entry's fields first, collapsed and not bold, then
				// its own; editing rights and mandatory expansion are switched per entry because
				// nodes capture them when built.
				case ObjectType.ABObject_Contact:
				{
					doExpandEmptyMandatories = false;

					string strName     = "";
					string strAbEntry  = "";
					AbEntry abEntry = null;
					string strParName  = "";

					Contact aC   = (Contact)MaxData.getEntryByKey(abAccess, entryKey);
					if (aC != null)
					{
						strName    = MaxData.getEntryName(aC);
						strAbEntry = MaxData.findParentKeyOfContact(abAccess, aC);
					}
					else
					{
						// With no stored contact, as for a new one, the parent key must come from
						// the query, otherwise the page throws.
						strAbEntry = Request["parentKey"];
						strName = "<New contact>";
						if (strAbEntry == "" || strAbEntry == null)
						{	
							throw (new Exception("UDFs.aspx::'parentKey' parameter has not been supplied."));
						}
					}

					abEntry = MaxData.getEntryByKey(abAccess, strAbEntry);
					strParName = MaxData.getEntryName(abEntry);
					DisableEditing = !UserHasAbEntryEditRights(strAbEntry);
					int objType;
					// A missing parent gives ObjObject_Unknown, which makes DisplayUdfsForEntry
					// skip that section.
					if (abEntry == null)
					{
						objType = ObjectType.ObjObject_Unknown;
					}
					else
					{
						objType = ObjectType.GetObjectType(abEntry.Key);
					}
					DisplayUdfsForEntry(Root, strParName, GetUdfList(strAbEntry), false, objType, strAbEntry);
	
					DisableEditing = !UserHasAbEntryEditRights(entryKey);
					doExpandEmptyMandatories = true;
					DisplayUdfsForEntry(Root, strName, udfDefList, true, iObjType, entryKey);
					break;
				}
				
				// Cases and opportunities show the parent entry, then the contact when it differs
				// from the parent, then their own fields with editing enabled.
				case ObjectType.ObjObject_CSCase:
				{
					doExpandEmptyMandatories = false;

					string strAbEntry = "";
					string ContactKey = "";
					string strParName = "";

					CSCaseAccess cscAccess     = Master.CreateCSCaseAccess(LoginString);
					cscAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
					CSCase     aCase   = MaxData.getCSCaseByKey(cscAccess, entryKey);
					if (aCase != null)
					{
						ContactKey = aCase.ContactKey.Value;
						strAbEntry = aCase.ParentKey;

						AbEntry abEntry = (AbEntry)MaxData.getEntryByKey(abAccess, strAbEntry);
						strParName = MaxData.getEntryName(abEntry);
						DisableEditing = !UserHasAbEntryEditRights(strAbEntry);

						int objType;
						if (abEntry == null)
						{
							objType = ObjectType.ObjObject_Unknown;
						}
						else
						{
							objType = ObjectType.GetObjectType(abEntry.Key);
						}
						DisplayUdfsForEntry(Root, strParName, GetUdfList(strAbEntry), false, objType, strAbEntry);

						// An empty contact key, or one equal to the parent key, adds no section;
						// the contact section always gets the contact icon, even for an
						// individual.
						if (ContactKey != "" && ContactKey != strAbEntry)
						{
							int conObjType = ObjectType.ABObject_Contact;
							string newConName = "";
							AbEntry conEntry = (AbEntry)MaxData.getEntryByKey(abAccess, ContactKey);
							if (conEntry != null && ObjectType.GetObjectType(conEntry.Key) == ObjectType.ABObject_Contact)
							{
								Contact aCon = conEntry as Contact;
								newConName = MaxData.getEntryName(aCon);
							}
							else if (conEntry != null && ObjectType.GetObjectType(conEntry.Key) == ObjectType.ABObject_Individual)
							{
								Individual aInd = conEntry as Individual;
								newConName = MaxData.getEntryName(aInd);
							}

							DisableEditing = !UserHasAbEntryEditRights(ContactKey);
							DisplayUdfsForEntry(Root, newConName, GetUdfList(ContactKey), false, conObjType, ContactKey);
						}
					}
		
					DisableEditing = false;
					doExpandEmptyMandatories = true;
					DisplayUdfsForEntry(Root, "this case" ,udfDefList, true, iObjType, entryKey);
					break;
				}

				case ObjectType.ObjObject_Opportunity:
				{
					doExpandEmptyMandatories = false;

					string strAbEntry = "";
					string ContactKey = "";
					string strParName = "";
					
					OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);
					Opportunity opp = null;
					// A failed lookup leaves opp null, so only the opportunity's own fields are
					// shown.
					try
					{
						opp = MaxData.getOppEntryByKey(oppAccess, entryKey);
					}
					catch
					{
					}
					if (opp != null)
					{
						ContactKey = opp.ContactKey.Value;
						strAbEntry = opp.ParentKey;

						// may exist, but with no contact
						AbEntry abEntry = (AbEntry)MaxData.getEntryByKey(abAccess, strAbEntry);
						strParName = MaxData.getEntryName(abEntry);
						DisableEditing = !UserHasAbEntryEditRights(strAbEntry);
						int objType;
						if (abEntry == null)
						{
							objType = ObjectType.ObjObject_Unknown;
						}
						else
						{
							objType = ObjectType.GetObjectType(abEntry.Key);
						}
						DisplayUdfsForEntry(Root, strParName, GetUdfList(strAbEntry), false, objType, strAbEntry);

						if (ContactKey != "" && ContactKey != strAbEntry)
						{
							int conObjType = ObjectType.ABObject_Contact;
							string newConName = "";
							AbEntry conEntry = (AbEntry)MaxData.getEntryByKey(abAccess, ContactKey);
							if (conEntry != null && ObjectType.GetObjectType(conEntry.Key) == ObjectType.ABObject_Contact)
							{
								Contact aCon = conEntry as Contact;
								newConName = MaxData.getEntryName(aCon);
							}
							else if (conEntry != null && ObjectType.GetObjectType(conEntry.Key) == ObjectType.ABObject_Individual)
							{
								Individual aInd = conEntry as Individual;
								newConName = MaxData.getEntryName(aInd);
							}

							DisableEditing = !UserHasAbEntryEditRights(ContactKey);
							DisplayUdfsForEntry(Root, newConName, GetUdfList(ContactKey), false, conObjType, ContactKey);
						}
					}

					DisableEditing = false;
					doExpandEmptyMandatories = true;
					DisplayUdfsForEntry(Root, "this opportunity" ,udfDefList, true, iObjType, entryKey);
					break;
				}

				case ObjectType.ObjObject_ResponseCampaign:
				{
					doExpandEmptyMandatories = false;

					// Only the campaign's own fields are shown, and BuildOnClickModifyEvent gives
					// campaign nodes no click action.
					CampaignAccess camAccess = Master.CreateCampaignAccess(LoginString);
					try
					{
						MaxData.getCampaignEntryByKey(camAccess, entryKey);
					}
					catch
					{
					}

					DisableEditing = false;
					doExpandEmptyMandatories = true;
					DisplayUdfsForEntry(Root, "this campaign" ,udfDefList, true, iObjType, entryKey);
					break;
				}

				// Other object types leave just the root node.
				default:
					return;
			}
		}
		/// <summary>
		/// Requires the UdfModify right; outside "new" mode the user also needs full access to the
		/// entry or the right to modify other users' private entries. Example: UdfModify true, mode
		/// "edit", no full access and no private-entry right gives false.
		/// </summary>
		private bool UserHasAbEntryEditRights(string sEntryKey)
		{
			bool b = ((User)Session["loggedInUser"]).Rights.UdfModify.Value;
			if (b)
			{
				if (Request["mode"] != "new")
				{
					b = abAccess.IsFullAccessGranted(sEntryKey) || ((User)Session["loggedInUser"]).Rights.AllowModifyOtherUsersPrivateEntries.Value;
				}
			}
			return b;
		}		

		/// <summary>
		/// Related entries' lists are cached in Session under "__addUdfList" plus the key; only
		/// non-empty lists are cached, so an entry with no fields is reread every time.
		/// </summary>
		private UdfDefinitionList GetUdfList(String entryKey)
		{
			string sessionKey = "__addUdfList" + entryKey;

			// Only read them if we don't already have them to save a call to the server
			if (Session[sessionKey] == null) 
			{
				UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
				udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

				UdfDefinitionList addUdfDefList = udfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
				if (addUdfDefList.Count > 0)
					Session.Add(sessionKey, addUdfDefList); // save it
				return addUdfDefList; 
			}
			// return what we already have
			return (UdfDefinitionList)Session[sessionKey]; 
		}
		// Clear any UDF lists left in Session cache (for additional records that are no longer needed as part of the filter)
		private void ClearAdditionalUdfLists()
		{
			// Search through the session keys and mark all our udf lists we have created here. Remove them once we know which we need.
			System.Collections.Specialized.NameObjectCollectionBase.KeysCollection keyCollection = Session.Keys;
			// Keys are gathered first and removed afterwards, because changing Session while
			// enumerating its keys would break the enumeration.
			System.Collections.ArrayList removeList = new System.Collections.ArrayList();
			foreach (string key in keyCollection)
			if (key.StartsWith("__addUdfList")) // Only the additional lists start with this token
				removeList.Add(key);
	
			for (int i = 0; i < removeList.Count; i++)
				Session.Remove(removeList[i] as string);
		}

		#region Display Individual UDF list
		private void DisplayUdfsForEntry(TreeNode Root, string Name, UdfDefinitionList udfList, bool Bold, int objType, string objKey)
		{
            // Unknown objects, such as a missing parent, add nothing; otherwise a "Fields for"
            // node is added, expanded only when Bold, which marks the main entry.
            if (objType == ObjectType.ObjObject_Unknown)
			{
				return ;
			}
			TreeNode Child;
			Child = CreateFolderNode("Fields for " + Name, 0, Bold, objType);
			Child.Expanded = Bold;
			Root.ChildNodes.Add(Child);
			PrepareUdfTree(Child, udfList, objKey);
		}
		#endregion
		#endregion

		#region Parameters
		private void ReadParameters()
		{
			// The blank and hidden flags come from the stored flag and preferences only on the
			// first request; on postbacks they stay false until a checkbox handler sets them.
			if (!IsPostBack) 
			{
				bShowBlank = MaxData.ShowBlankUdfsFlag(Page);
				Preferences pref = new Preferences(this);
				User user = (User)Session["loggedInUser"];
				pref.Load(Master, LoginString, user, false);
				bShowHidden = (new Common()).SetShowHidden("UDF_TAB", pref);
			}
			Images.SetPortalFolderName(this);

			entryKey    = Request.QueryString["key"];
			CurrentMode = Request.QueryString["mode"];
			// The nosbf parameter forces blank fields to show and hides the checkbox, overriding
			// the stored flag.
			if (Request.QueryString["nosbf"] != null)
			{
				chkShowBlanks.Visible = false;
				bShowBlank = true;
			}
			IsPostBackOfParent = ((Request.QueryString["postback"] != null) 
								|| (CurrentMode == "edit" || CurrentMode == "new"));
		}
		private void ReadUDFList()
		{
			try
			{
				UDFDefListSessionID = UDFSessionID.DefineUDFSessionID(entryKey);
				eUdfAccess = Master.CreateUdfAccess(LoginString);
				eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

				// On any postback, or when the parent is in edit or new mode or posted back, the
				// list comes from Session instead of the server.
				if (IsPostBack || IsPostBackOfParent)
				{
					udfDefList = (UdfDefinitionList)Session[UDFDefListSessionID];
				}
				else
				{	
					udfDefList = eUdfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
					Session.Add(UDFDefListSessionID, udfDefList);
				}	
				eUdfAccess.PropagateInactiveFolders(udfDefList);
			}
			catch (Exception ex)
			{
				// Errors are only traced, which leaves udfDefList unset for the rest of the
				// request.
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
		}
		#endregion

		private void AddSystemUDFsToSession()
		{
			// check if the session variable udfdeflist has the entire list of items else add all the system defined udfs 
			bool chkHavingIdsFrmDB = false;
			// The detail fields are merged in when no count is stored, when the parent is not
			// posting back, or when the stored count is below the current list size. Example: a
			// stored 12 with 15 definitions now forces a reread.
			if (Session["UDFDefListCount"] == null || !IsPostBackOfParent)
				chkHavingIdsFrmDB = true;
			else 
			{
				int iChkCntHavingIds = Int32.Parse(Session["UDFDefListCount"].ToString());
				if (iChkCntHavingIds < udfDefList.Count)
					chkHavingIdsFrmDB = true;
			} 

			if (chkHavingIdsFrmDB)
			{
				DetailFieldAccess detFieldAccess = Master.CreateDetailFieldAccess(LoginString);
				
				UdfDefinitionList udfDefListFrmDB = detFieldAccess.ReadUdfDefinitionAndUdfList(entryKey, true);

				// Only definitions that CanShowThisUDF rejects are appended, marked hidden so
				// PrepareUdfTree never draws them.
				foreach (UdfDefinition udfDefFromDBObj in udfDefListFrmDB)
				{
					if ( !CanShowThisUDF(udfDefFromDBObj) )
					{
						udfDefFromDBObj.UserClass = UdfDefinition.USER_CLASS_HIDDEN;
						udfDefList.Add(udfDefFromDBObj);
					}
				}
				// The stored count lets later requests during a parent postback skip the reread.
				Session.Add("UDFDefListCount", udfDefList.Count);
			}
		}

		private bool CanShowThisUDF(UdfDefinition def)
		{
			return CanShowThisUDF(def.TypeId);
		}
		/// <summary>
		/// Rejects any type ID above the system range end and a few listed IDs; everything else,
		/// including IDs below 55000, is shown. Example: 60000 gives false, 55000 gives true.
		/// </summary>
		private bool CanShowThisUDF(int iTypeId)
		{
			bool bShowUDF = true; // boolean variable is used instead of return statements for expected coding standards 

			// check for IDs for the system defined Udfs that does not need to shown
			if ((SYSTEM_UDF_RANGE_END < iTypeId) ||
			(58850 == iTypeId)||(58851 == iTypeId)||(58852 == iTypeId)||
			(58853 == iTypeId)||(59900 == iTypeId)||(59950 == iTypeId))
			bShowUDF = false;

			return(bShowUDF);
		}


		#region Building tree
		private TreeNode CreateFolderNode(string Text, int Level, bool Bold, int objType)
		{
			// Labels are trimmed to 50 characters here and to 40 in SetTreeItemText; objType -1
			// selects the folder image, and unlisted types get no image.
			TreeNode Node = new TreeNode();
			Node.SelectAction = TreeNodeSelectAction.Expand; 
			SetTreeItemText("", Node, MaxData.TrimLongString(Text, 50), null, Level, Bold);

			if (objType == -1)
			{
				Node.ImageUrl = Images.UDF.Folder; 
			}
			else
			{
				switch (objType)
				{
				case ObjectType.ObjObject_Unknown:
					Node.ImageUrl = Images.ABGrid.Unknown;
					break;

				case ObjectType.ABObject_Company:
					Node.ImageUrl = Images.ABGrid.Company;
					break;

				case ObjectType.ABObject_Individual:
					Node.ImageUrl = Images.ABGrid.Individual;
					break;

				case ObjectType.ABObject_Contact:
					Node.ImageUrl = Images.ABGrid.Contact;
					break;
				case ObjectType.ObjObject_CSCase:
					Node.ImageUrl = Images.CSCaseGrid.CSCase;
					break;
				case ObjectType.ObjObject_Opportunity:
					Node.ImageUrl = Images.OppGrid.Opportunity;
					break;
				default:
					break;
				}
			}
			Node.Expanded = false;
			return Node;
		}
		private void PrepareUdfTree(TreeNode RootNode, UdfDefinitionList udfList, string objKey)
		{
			try
			{
				// Sorting builds a new list, leaving the order of the passed list unchanged.
				udfList = SortUdfsByName(udfList);

				foreach(UdfDefinition udfDef in udfList)
				{
					bool bNodeIsNotHidden = UdfDefinition.USER_CLASS_HIDDEN != udfDef.UserClass;
					bool ShowUDF = CanShowThisUDF(udfDef);

					// Hidden-class definitions and rejected type IDs are skipped here; the blank
					// and inactive filters are applied later in AddUdfNode.
					if (bNodeIsNotHidden && ShowUDF)
						AddUdfNode(RootNode, udfDef.Folder, udfDef, objKey, 1);
				}
			}
			catch (Exception e)
			{
				// A failure writes a message into the response and leaves a partly built tree.
				Response.Write(m_StrResMgr.GetString(-1, "MSG_UDF_CREATE_TREE"));
				System.Diagnostics.Trace.TraceError(e.ToString());
			}
		}
		/// <summary>
		/// Walks the folder path one level per call: "Sales\Region" finds or creates "Sales" at
		/// level 1, recurses with "Region" at level 2, then places the field node at level 3 once
		/// the path is empty.
		/// </summary>
		private void AddUdfNode(TreeNode MasterNode, string sCurrentPath, UdfDefinition udfDef, string objKey, int nLevel)
		{
			TreeNode childFolder;
			string sFolderName;
			string sFolderPath = sCurrentPath;
			int nFolderIndex;
			// A field counts as blank when it has no value or carries the IS_FAKE_UDF flag.
			bool blankUDFcheck = (udfDef.Field == null) || 
				((udfDef.UserInt & UdfDefinition.IS_FAKE_UDF) > 0); //determine if field is blank
			//non blank fields
			if (!bShowBlank)
			{	
				if (blankUDFcheck && !udfDef.Mandatory)//blank mandatory fields are still shown
				{
					return;
				}
			}
			//hidden fields
			if (!bShowHidden)
			{
				// Inactive fields with a value, and any field in an inactive folder, are dropped
				// unless hidden fields are shown; inactive blank fields pass this check.
				if ((udfDef.Inactive && blankUDFcheck != true) || udfDef.InInactiveFolder)
				{
					return;
				}
			}
			childFolder = null;
			sFolderPath.Trim();
			// An empty remaining path means the field belongs directly under MasterNode.
			if(sFolderPath.Length == 0)
			{
				childFolder = new TreeNode();
				childFolder.SelectAction = TreeNodeSelectAction.None;
				// Fields whose type ID lies in the system range are drawn bold.
				SetTreeItemText(objKey, childFolder, "", udfDef, nLevel, IsPredefined(udfDef));
				
				childFolder.ImageUrl = UdfTypeImage(udfDef.DataType);

				// Only test this node if it is mandatory and there are no other nodes that are non-empty
				// We find this out by examining the contents of the field. If we ever get a field that was'nt 
				// shown as a result of being empty and was mandatory, we will show this folder.
				if (doExpandEmptyMandatories && udfDef.Mandatory) 
				{
					// Only the field's immediate folder node is expanded, and only when the field
					// has no value or is type 0 with no table items.
					if (MasterNode.Expanded == false)
					{
                        if (udfDef.Field == null)
						{
                            MasterNode.Expanded = true;
						}
						else if ((udfDef.TypeId == 0) && (((MxTable)udfDef.Field).Items.Count == 0)) // Dropdown(table) check is special
						{
							MasterNode.Expanded = true;
						}
					}
				}

				MasterNode.ChildNodes.Add(childFolder);
				return ;
			}

			nFolderIndex = sFolderPath.IndexOf(FolderSeparator);
			// A separator at index 0 is not split, so a path such as "\A" is used whole as one
			// folder name.
			if(nFolderIndex > 0)
			{
				sFolderName = sFolderPath.Substring(0, nFolderIndex);
				sFolderPath = sFolderPath.Substring(nFolderIndex + 1, sFolderPath.Length - nFolderIndex - 1);
			}
			else
			{
				sFolderName = sFolderPath;
				sFolderPath = "";
			}
			string tokenToFind = "{0}";
			// Folder nodes hold only the encoded name trimmed to 40 characters, as SetTreeItemText
			// writes it, so the search uses the same form.
			string tokenToSearchFor = String.Format(tokenToFind, Server.HtmlEncode(MaxData.TrimLongString(sFolderName, 40)));
			foreach (TreeNode node in MasterNode.ChildNodes)
			{
				// Only folder nodes are candidates, identified by their image.
				if (node.ImageUrl == Images.UDF.Folder)
				{
					string nodeText = node.Text;
					// The text between ";'>" and "</td>" is taken when present; folder text has no
					// such markup, so the whole text is compared.
					int iStart = nodeText.IndexOf(";'>") + 3;
					int iEnd = nodeText.IndexOf("</td>");
					if ((iStart != -1) && ((iEnd - iStart) > 0))
						nodeText = nodeText.Substring(iStart, iEnd - iStart);

					if (nodeText == tokenToSearchFor)
					{
						childFolder = node;
						break;
					}
				}
			}
			// New folders are appended in the order their fields arrive, which is the name order
			// from SortUdfsByName.
			if (childFolder ==  null)
			{
				childFolder = CreateFolderNode(sFolderName, nLevel, false, -1);
				MasterNode.ChildNodes.Add(childFolder);
			}
			AddUdfNode(childFolder, sFolderPath, udfDef, objKey, nLevel + 1);
		}

		/// <summary>
		/// Inclusive range test: 55000 and 59999 are predefined, 54999 and 60000 are not.
		/// </summary>
		private bool IsPredefined(UdfDefinition udfDef)
		{
			if (udfDef.TypeId < SYSTEM_UDF_RANGE_START)
				return false;
			if (udfDef.TypeId > SYSTEM_UDF_RANGE_END)
				return false;
			return true;
		}

		private string ExtractFolderTitle(string txt)
		{
			int nTitleStart = 0;
			if((nTitleStart = txt.IndexOf("")) < 0)
			{
				return txt;
			}
			nTitleStart += "".Length;

			int nTitleEnd = 0;
			if((nTitleEnd = txt.IndexOf("", nTitleStart)) < 0)
			{
				return txt;
			}
			return txt.Substring(nTitleStart, nTitleEnd - nTitleStart);
		}

		/// <summary>
		/// Data type 0 gets the table image, 1 date, 2 numeric, and any other value alphanumeric.
		/// </summary>
		private string UdfTypeImage(int nUdfDataType)
		{
			string pic = "";
			switch(nUdfDataType)
			{
				case 0:
					pic = Images.UDF.Table;
					break;
				case 1:
					pic = Images.UDF.Date;
					break;
				case 2:
					pic = Images.UDF.Numeric;
					break;
				default:
					pic = Images.UDF.AlphaNumeric;
					break;
			}
			return pic;
		}

		private void SetTreeItemText(string objKey, TreeNode node, string sFolder, 
										UdfDefinition udfDef, int nLevel, bool Bold)
		{
			string sFirstColumn;
			string sManImage = Images.Tag(Images.Common.SpacerImage);
			string sSecondColumn;
			string sOnClick = "";
			string sClass = "";
			// The name column narrows by 18 pixels per level so the value columns stay aligned:
			// level 1 gives 242, level 3 gives 206.
			int nWidth2 = 260 - 18 * nLevel;
			bool bSingleSelection;
			string sUdfDefKey = "";
			sSecondColumn = sManImage;
			// Folders, passed with a null udfDef, get only their encoded name; fields get the
			// name, "(*)" when mandatory, and their value.
			if(udfDef == null)
			{
				sFirstColumn = Server.HtmlEncode(MaxData.TrimLongString(sFolder, 40));
			}
			else
			{
				sFirstColumn = Server.HtmlEncode(MaxData.TrimLongString(udfDef.FieldName, 40));
				if (udfDef.Mandatory)
				{
					sFirstColumn += "(*)";
				}

                if (udfDef.Field != null)
				{
					// Fake fields show an empty value column, while fields with no value keep the
					// spacer image.
					if ((udfDef.UserInt & UdfDefinition.IS_FAKE_UDF) == 0)
					{
						sSecondColumn = Server.HtmlEncode(MaxData.TrimLongString( udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this)), 40));
					}
					else
					{
						sSecondColumn = "";
					}
				}

				sUdfDefKey = Server.UrlEncode(udfDef.Key);
				// Only table fields without single selection use the table editor.
				bSingleSelection = (udfDef.DataType != UdfDefinition.UDF_TABLE || udfDef.SingleSelect);
				sOnClick = "onclick='" + BuildOnClickModifyEvent(bSingleSelection, sUdfDefKey, Server.UrlEncode(objKey), Server.UrlEncode(objKey) + sUdfDefKey) + "'";
			}

			sFirstColumn = DecorateCell(sFirstColumn);
			sSecondColumn = DecorateCell(sSecondColumn);
			// An empty objKey marks a folder, whose text is the plain name with no table or click
			// handler.
			if(objKey.CompareTo(string.Empty) == 0)
			{
				node.Text = sFirstColumn;
			}
			else
			{
				node.Text = NodeText(nWidth2, sOnClick, sFirstColumn, sSecondColumn, sClass, Bold, Server.UrlEncode(objKey) + sUdfDefKey);
			}

			// Encoded object key plus encoded definition key identifies the node; the same string
			// is the value cell's id and the last argument of the onclick call.
			node.Value = Server.UrlEncode(objKey) + sUdfDefKey;
		}

		private string NodeText(int nWidth, string sOnClick, string sFirstColumn, 
			string sSecondColumn, string sClass, bool Bold, string sId)
		{
            // {0} is the name column width, {1} the onclick on every cell, {2} the name, {3} the
            // middle cell content, {4} the value and {5} the value cell id.
            string sPattern = "<table cellPadding=0 cellspacing=0 width='100%' class=\"udfTreeNode\" onmouseover=\"selectUdfTreeNode(this)\" onmouseout=\"deselectUdfTreeNode(this)\"><tr><td align='left' width='{0}px' {1}>{2}</td><td align='center' width='10px' {1}>{3}</td><td {1} id='{5}'>{4}</td></tr></table>";
			string sNodeText;
			// Bold wraps both the name and the value.
			string sFirstColumnDat = Bold ? MakeBoldHTML(sFirstColumn) : sFirstColumn;
			string sSecondColumnDat = Bold ? MakeBoldHTML(sSecondColumn) : sSecondColumn;
			sNodeText = String.Format(sPattern, nWidth.ToString(), sOnClick, sFirstColumnDat, sClass, sSecondColumnDat, sId);
			return sNodeText;
		}

		private string MakeBoldHTML(string sInputText)
		{
			return string.Format("<b>{0}</b>", sInputText);
		}

		private string DecorateCell(string  CellText)
		{
			return CellText;
		}

		private string BuildOnClickModifyEvent(bool bSingleSelection, String sUdfDefKey, String objKey, String nodeValue)
		{
			// Campaign nodes get no handler, and disabled editing yields "return false;" so clicks
			// do nothing.
			if (ObjectType.GetObjectType(entryKey) == ObjectType.ObjObject_ResponseCampaign) 
				return "";
		
			if (DisableEditing)
				return("return false;");

			String sFunctionName = "ShowSimpleUDFValue";
			if(!bSingleSelection)
			{
				sFunctionName = "ShowTableUDFValue";
			}
			// The mode is URL-encoded and apostrophes become %27 because the call sits inside a
			// single-quoted onclick attribute. Example: mode "edit" gives
			// ShowSimpleUDFValue("key", "def","edit","keydef");
			String sMode = Server.UrlEncode(CurrentMode ?? "").Replace("'", "%27");
			string sPattern = "{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\");";
			return string.Format(sPattern, sFunctionName, objKey, sUdfDefKey, sMode, nodeValue);
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Interface strings are set before base OnInit, so the labels have their text before
			// Page_Load runs.
			SetInterfaceStrings();
			base.OnInit(e);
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
		/// Copies the list into an ArrayList to sort it with UDFComparer, then fills a new list,
		/// leaving the input as it was.
		/// </summary>
		private UdfDefinitionList SortUdfsByName(UdfDefinitionList list)
		{
			UdfDefinitionList retArray = new UdfDefinitionList();

			ArrayList tempList = new ArrayList(list);
			tempList.Sort(new UDFComparer());
			for (int i = 0; i < tempList.Count; i++)
			{
				retArray.Add((UdfDefinition)tempList[i]);
			}
			return retArray;
		}
		protected void chkShowBlanks_CheckedChanged(object sender, System.EventArgs e)
		{
			// The blank flag is stored through MaxData before the tree is rebuilt with both
			// current checkbox states.
			MaxData.SetShowBlankUdfsFlag(Page, chkShowBlanks.Checked);
			bShowBlank = chkShowBlanks.Checked;
			bShowHidden = chkShowHidden.Checked;
			DisplayTree();
		}

		protected void chkShowHidden_CheckedChanged(object sender, System.EventArgs e)
		{
			bShowBlank = chkShowBlanks.Checked;
			bShowHidden = chkShowHidden.Checked;
			DisplayTree();
			// After the rebuild, preferences are loaded and the hidden setting is saved under
			// "UDF_TAB", the key ReadParameters reads it from.
			Preferences pref = new Preferences(this);
			User user = (User)Session["loggedInUser"];
			pref.Load(Master, LoginString, user, false);
			(new Common()).SaveShowHidden(Master, LoginString, "UDF_TAB", pref, bShowHidden);
		}
	}
}
