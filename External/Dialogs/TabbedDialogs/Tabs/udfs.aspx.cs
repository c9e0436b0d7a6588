/*
 * Renders an ASP.NET page that shows the user-defined fields of one address-book entry, case or
 * opportunity as a tree, with the fields of related entries in their own folders above it.
 * Page_Load reads the key, mode and postback flag from the query string and loads the entry's
 * field definitions: from the access layer on a first load, or from the "UDF_DEF_LIST" session
 * item on postbacks. On a first load only, it then draws the tree. DisplayTree adds one folder per
 * entry, and PrepareUdfTree and AddUdfNode place each visible field under nested folders split
 * from its folder path on backslashes. Each row is an HTML table whose click handler calls a
 * client script with the entry key, field key and mode, while lists of related entries are cached
 * in session under "__addUdfList" plus their key.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using TreeNode = Microsoft.Web.UI.WebControls.TreeNode;
using System.Web.UI.HtmlControls;
using System.Collections;
using Valraria.Data;
using System.Collections.Specialized;
using System.Text;
using Valraria.External.StaticClasses;


namespace Valraria.External.TabbedDialogs.Tabs
{
	public class contentUDFsView : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{

		/// <summary>
		/// Separates nested folder names in a field's Folder path, so "A\B" means folder B inside
		/// folder A.
		/// </summary>
		private const string	FolderSeparator					= "\\" ;
			
		/// <summary>
		/// Type ids from 55000 to 59999 inclusive are drawn bold by IsPredefined, and
		/// CanShowThisUDF hides every id above the upper bound.
		/// </summary>
		private const int		SYSTEM_UDF_RANGE_START			= 55000;
		private const int		SYSTEM_UDF_RANGE_END			= 59999;


		// UDF Definition List tree
		protected Microsoft.Web.UI.WebControls.TreeView UDFTreeView;
		protected System.Web.UI.WebControls.TableCell TreeViewControlCell;
		protected System.Web.UI.WebControls.Table TreeViewTable;
		protected System.Web.UI.WebControls.TableCell TreeViewCell;
		protected System.Web.UI.WebControls.TableRow ContentRow;
		protected System.Web.UI.WebControls.Table ContentTable;
		protected System.Web.UI.WebControls.CheckBox chkShowBlanks;
		protected System.Web.UI.HtmlControls.HtmlForm contentUDFListForm;

	
		// used for reading profile info
		protected System.Web.Profile.DefaultProfile Profile {
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}


		private string					entryKey;
		/// <summary>
		/// Value of the "mode" query item, passed escaped to the client click script.
		/// </summary>
		private string					CurrentMode;
		/// <summary>
		/// When false, fields without a value are left out unless they are mandatory.
		/// </summary>
		private bool					bShowBlank;

		/// <summary>
		/// True when the query string has any "postback" value, even an empty one; then ReadUDFList
		/// reuses the session list on a non-postback request too.
		/// </summary>
		private bool IsPostBackOfParent = false;

		private AddressBookMaster		Master;
		private string					LoginString;
		private UdfAccess				eUdfAccess;
		/// <summary>
		/// Definitions of the current entry, cached in session as "UDF_DEF_LIST" and extended by
		/// AddSystemUDFsToSession.
		/// </summary>
		private UdfDefinitionList		udfDefList ;

		




		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The returned login string is passed to every access object this page creates.
			LoginString	= UserAccess.CheckLogin( this ) ;
			Master		= (AddressBookMaster)Session[ "maxAb" ] ;
			User loggedInUser = (User)Session[ "loggedInUser" ] ;



			// ReadParameters must run before ReadUDFList, which needs entryKey and
			// IsPostBackOfParent.
			ReadParameters() ;



			ReadUDFList() ;

			// Set UDF Tree styles
			UDFTreeView.DefaultStyle.Add("background-color", "#FFFFFF");
			UDFTreeView.DefaultStyle.Add("border", "solid 1 #FFFFFF");
			
			UDFTreeView.HoverStyle.Add("border","solid 1 #0000cc");
			UDFTreeView.HoverStyle.Add("background-color","#6699ff");
			UDFTreeView.HoverStyle.Add("color","black");
			// Selected nodes use the default style, so selecting a node adds no highlight.
			UDFTreeView.SelectedStyle = UDFTreeView.DefaultStyle;					  
			

			// The tree is built only on a first request; on postbacks it is redrawn only by
			// chkShowBlanks_CheckedChanged.
			if ( IsPostBack == false )
			{
				chkShowBlanks.Checked = bShowBlank;
				// Related-entry lists from an earlier display are dropped before DisplayTree
				// stores fresh ones through GetUdfList.
				ClearAdditionalUdfLists();
				DisplayTree();
				// Runs after the tree is drawn; the definitions it appends are marked so any later
				// redraw skips them.
				this.AddSystemUDFsToSession();

			}
		}

		/// <summary>
		/// Redraws the whole tree
		/// </summary>
		private void DisplayTree()
		{
			
			// empty existing entries
			UDFTreeView.Nodes.Clear();
			

			// objType -1 gives the root the plain folder icon.
			TreeNode root = CreateFolderNode("User-Defined Fields", 0, true, -1);
			root.Expanded = true ;
			UDFTreeView.Nodes.Add( root );

			// Records the key being displayed in the "currentEntryKey" session item on every
			// redraw.
			Session["currentEntryKey"] = entryKey;

			AbEntryAccess masterAccess =  Master.CreateAbEntryAccess(LoginString);

			string sContactName = "";
			AbEntry Entry = null;

			string parentKey = "";
			AbEntry parentObject = null;
			string parentName = "";

			Contact contactObject;
			string contactKey = "";

			#region "Sort into Objects"
			// Related entries are added before the current one, so the current entry's bold,
			// expanded folder comes last. Object types not handled here leave only the root.
			int nObjectType = ObjectType.GetObjectType(entryKey);
			switch (nObjectType)
			{
				case ObjectType.Company:
				case ObjectType.Individual :
					Entry = MaxData.getEntryByKey(masterAccess, entryKey);
					sContactName = MaxData.getEntryName(Entry);
					
					DisplayUdfsForEntry(root, sContactName, udfDefList, true, nObjectType, entryKey);
					break;

				// A contact shows its parent's fields, collapsed and read through GetUdfList, and
				// then its own fields from udfDefList.
				case ObjectType.Contact :
					contactObject = (Contact)MaxData.getEntryByKey(masterAccess, entryKey);
					sContactName = MaxData.getEntryName(contactObject);

					parentKey = MaxData.findParentKeyOfContact(masterAccess, contactObject);
					
					parentObject = MaxData.getEntryByKey(masterAccess, parentKey);
					parentName = MaxData.getEntryName(parentObject);

					DisplayUdfsForEntry(root, parentName, GetUdfList(parentKey), false, ObjectType.GetObjectType(parentObject.Key), parentKey);
					DisplayUdfsForEntry(root, sContactName, udfDefList, true, nObjectType, entryKey);
					
					break;

				case ObjectType.CsCase :
					CSCaseAccess casAccess = Master.CreateCSCaseAccess(LoginString);
					casAccess.SetObjectCulture( MaxData.GetPortalCultureString( this ) );
					
					CSCase csCaseObject = MaxData.getCSCaseByKey(casAccess, entryKey);

					// If no case is found for the key, only the case's own fields are shown.
					if (csCaseObject != null)
					{
						contactKey = csCaseObject.ContactKey.Value;

						parentKey = csCaseObject.ParentKey;
						parentObject = MaxData.getEntryByKey(masterAccess, parentKey);
						parentName = MaxData.getEntryName(parentObject);
						DisplayUdfsForEntry(root, parentName, GetUdfList(parentKey), false, ObjectType.GetObjectType(parentObject.Key), parentKey);
						
						// An empty contact key means the case has no contact, so no contact folder
						// is added.
						if (contactKey != "")
						{
							contactObject = (Contact)MaxData.getEntryByKey(masterAccess, contactKey);
							string contactName = MaxData.getEntryName(contactObject);
							DisplayUdfsForEntry(root, contactName, GetUdfList(contactKey), false, ObjectType.Contact, contactKey);
						}

					}
					
					DisplayUdfsForEntry(root, "this case", udfDefList, true, nObjectType, entryKey);
					break;

				case ObjectType.Opportunity :
					OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);
					// A new opportunity (its key names none stored yet) shows its own fields only, as a case not found does.
					if (oppAccess.ReadList(Search.KEY(entryKey)).Count > 0)
					{
					Opportunity oppObject = MaxData.getOppEntryByKey(oppAccess, entryKey);
					
					contactKey = "";

					parentKey = oppObject.ParentKey;
					parentObject = MaxData.getEntryByKey( masterAccess, parentKey );
					parentName = MaxData.getEntryName(parentObject);
					DisplayUdfsForEntry(root, parentName, GetUdfList(parentKey), false, ObjectType.GetObjectType(parentObject.Key), parentKey);
					}
						
					if (contactKey != "")
					{
						contactObject = (Contact)MaxData.getEntryByKey(masterAccess, contactKey);
						string contactName = MaxData.getEntryName(contactObject);
						DisplayUdfsForEntry(root, contactName, GetUdfList(contactKey), false, ObjectType.Contact, contactKey);
					}

					DisplayUdfsForEntry(root, "this opportunity", udfDefList, true, nObjectType, entryKey);
					break;
			}
			#endregion

					
			
		}

		/// <summary>
		/// Reads the definitions with values for a related entry. A non-empty list is also cached
		/// in session under "__addUdfList" followed by the key; an empty list is returned but not
		/// cached.
		/// </summary>
		private UdfDefinitionList GetUdfList(string entryKey)
		{
			UdfAccess udfAccess =  Master.CreateUdfAccess(LoginString);
			UdfDefinitionList udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);

			if ( udfDefList.Count > 0)
				Session.Add("__addUdfList"+entryKey, udfDefList);

			return udfDefList;
		}

		private void ClearAdditionalUdfLists()
		{
			// read the keys that start with "__addUdfList"
			NameObjectCollectionBase.KeysCollection Keys = Session.Keys;
			ArrayList MyKeys	= new ArrayList();
			// Matching keys are gathered first and removed afterwards, because removing session
			// items while enumerating Session.Keys would change the collection being enumerated.
			foreach (string key in Keys)
			{
				if(key.StartsWith("__addUdfList")) 
					MyKeys.Add(key);
			}
			// remove all session variables that match that prefix
			for(int i=0;i<MyKeys.Count;i++)
				Session.Remove((string) MyKeys[i]);
			
		}

		private void DisplayUdfsForEntry(TreeNode Root, string Name, UdfDefinitionList udfList, bool Bold, int objType, string objKey)
		{
			// Bold marks the current entry: its folder is bold and expanded, while related entries
			// get plain, collapsed folders. The icon follows objType.
			TreeNode uroot = CreateFolderNode("Fields for " + Name, 0, Bold, objType);
			uroot.Expanded = Bold;
			Root.Nodes.Add(uroot);
			PrepareUdfTree(uroot, udfList, objKey);
		}

		//-----------------------
		// Reads all the paramters from the Request object
		//-------------------------
		private void ReadParameters()
		{
			// The stored show-blanks preference is read only on first load. On postbacks
			// bShowBlank keeps its default of false unless chkShowBlanks_CheckedChanged sets it.
			if (!IsPostBack)
				bShowBlank = MaxData.ShowBlankUdfsFlag( this );
			

			Images.SetPortalFolderName( this );
			entryKey	= Request.QueryString["key"];
			CurrentMode = Request.QueryString["mode"];
			IsPostBackOfParent = (Request.QueryString["postback"] == null) ? false : true;
	
		}


		//-------------------------------------
		// Reads all the udfdefinition field for the current contact's
		// contact type udfs and stores it in the udfDefList 
		//-------------------------------------
		
		private void ReadUDFList()
		{
			
			
			try
			{
				
				eUdfAccess  = Master.CreateUdfAccess(LoginString);
				
				// On any postback, whether of this page or flagged by the parent, the list cached
				// on first load is reused instead of reread. If nothing was cached, udfDefList
				// ends up null.
				if (IsPostBack == true || IsPostBackOfParent == true)
				{
					udfDefList = (UdfDefinitionList) Session["UDF_DEF_LIST"];
					
				}
				else
				{
					// A first load reads the definitions with values for entryKey and caches the
					// list for the postbacks above.
					udfDefList = eUdfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
					Session.Add("UDF_DEF_LIST", udfDefList);
					
				}
				

			}
			catch(Exception ex)
			{
				// Failures are only traced; the page goes on with whatever udfDefList holds.
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
		}

		// ------------------------
		// the problem is we have too many mixed UDF's and we can't
		// tell which ones to display and which ones to hide, only because we want
		// to hide system UDF's only ( which also are user types ) and still display the
		// regular user defined udf's.
		//-------------------------
		private void AddSystemUDFsToSession()
		{
			bool bLoad = false;

			// if session variable is not yet defined then load all the system udfs
			if (Session["UDFDefListCount"] == null)
				bLoad = true;
			else
	
			{
				// if session variable defined check equality
				int iStoredCount = int.Parse( Session["UDFDefListCount"].ToString());
				if (iStoredCount > udfDefList.Count)
				{
					bLoad = true;
				}
			}

			// retrieve all the system udfs
			DetailFieldAccess	eAccess	= Master.CreateDetailFieldAccess( LoginString ) ;
			// Reads definitions for the same entry through the detail-field access object.
			UdfDefinitionList list  = eAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
		
			// of those only add the system types
			foreach(UdfDefinition udF in list)
			{
				// Only definitions that CanShowThisUDF rejects are appended. Both UserClass 1 and
				// the failing check keep PrepareUdfTree from drawing them.
				if (!(CanShowThisUDF(udF)))
				{
					// mark it so that it is left out later on when creating the tree
					udF.UserClass = 1;

					udfDefList.Add(udF);
				}
			}

			// The count after appending is stored, replacing any earlier value.
			Session.Add("UDFDefListCount", udfDefList.Count);
		}

		// -------------------
		// given a udf function tells whether it can be displayed or not
		// -------------------

		private bool CanShowThisUDF(UdfDefinition def)
		{
			return CanShowThisUDF(def.TypeId);
		}


		private bool CanShowThisUDF(int iTypeId)
		{
			bool bSuccess = true;
			
			// A type id is shown only if it is at most 59999 and is not one of the five listed
			// ids. For example, 100 and 55000 pass, while 58851 and 60000 fail.
			if (!((iTypeId <= SYSTEM_UDF_RANGE_END) &&
				(iTypeId != 58850) &&
				(iTypeId != 58851) &&
				(iTypeId != 58852) &&
				(iTypeId != 58853) &&
				(iTypeId != 59950)))
			{
				bSuccess = false;
			}
			return bSuccess;

		}

		private TreeNode CreateFolderNode(string Text, int Level, bool Bold, int objType)
		{
			TreeNode retNode = new TreeNode();
			// Text is trimmed to 50 characters here and again to 40 in SetTreeItemText. The empty
			// key gives the node an empty ID, which AddUdfNode uses to tell folders from fields.
			SetTreeItemText("", retNode, MaxData.TrimLongString(Text, 50), null, Level, Bold);
			// -1 selects the generic folder icon; an objType not in the switch leaves ImageUrl
			// unset.
			if (objType == -1)
				retNode.ImageUrl = Images.UDF.Folder;
			else
			{
				switch(objType)
				{
					case ObjectType.Company:
						retNode.ImageUrl = Images.ABGrid.Company;
						break;
					case ObjectType.Individual:
						retNode.ImageUrl = Images.ABGrid.Individual;
						break;
					case ObjectType.Contact:
						retNode.ImageUrl = Images.ABGrid.Contact;
						break;
					case ObjectType.CsCase:
						retNode.ImageUrl = Images.CSCaseGrid.CSCase;
						break;
					case ObjectType.Opportunity:
						retNode.ImageUrl = Images.OppGrid.New;
						break;
				}
			}
			
			// Nodes start collapsed, and callers expand the ones they need.
			retNode.Expanded = false;

			return retNode;
		}


				
		// ------------------
		// Used to prepare a udf tree ( folder, subfolder... UDFDEf etc )
		// ------------------
		private void PrepareUdfTree(TreeNode RootNode, UdfDefinitionList udfList, string objKey)
		{
			
			try
			{

				// sort the udfList
				udfList = SortUdfsByName(udfList);
				
				
				
				
				foreach(UdfDefinition udFDef in udfList)
				{
					
					// Skips definitions marked UserClass 1 by AddSystemUDFsToSession and any that
					// CanShowThisUDF rejects.
					if (udFDef.UserClass != 1 && CanShowThisUDF(udFDef))
					{
						// Level 1 is the first level under the entry folder, and each nested
						// folder adds one.
						AddUdfNode(RootNode, udFDef.Folder, udFDef, objKey, 1);
					}
				}

			}
			catch(Exception ex)
			{
				// A failure writes a message into the page output and leaves the tree partly
				// built.
				Response.Write("Exception while trying to create a UDF tree.");
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
		}


		private void AddUdfNode(TreeNode MasterNode, string sCurrentPath, UdfDefinition udfDef, string objKey, int nLevel)
		{
			
			// With blanks hidden, a field without a value is dropped unless it is mandatory; a
			// mandatory one still shows, with an empty value column.
			if (!bShowBlank && (udfDef.Field == null) && (!udfDef.Mandatory))
			{
				return;
			}

			TreeNode Node = null;
			string FolderName;

			string sCurrentPathTrimmed = sCurrentPath;

			// if no path is left, add the udf node here
			sCurrentPathTrimmed.Trim();
			// An empty remaining path puts the field directly under MasterNode, drawn bold if its
			// type id lies in the system range.
			if (sCurrentPathTrimmed.Length == 0)
			{
				Node = new TreeNode();
				SetTreeItemText(objKey, Node, "", udfDef, nLevel, IsPredefined(udfDef));
				Node.ImageUrl = UdfTypeImage(udfDef.DataType);
				
				MasterNode.Nodes.Add(Node);
			}
			else
			{
				// split a label by "\"
				int StartOfSubstring = sCurrentPathTrimmed.IndexOf(FolderSeparator);
				// Only a separator after the first character splits the path. "A\B\C" gives folder
				// "A" with "B\C" left over, while a path starting with a backslash becomes one
				// folder name as a whole.
				if (StartOfSubstring > 0)
				{
					FolderName = sCurrentPathTrimmed.Substring(0, StartOfSubstring);
					sCurrentPathTrimmed = sCurrentPathTrimmed.Substring(StartOfSubstring+1, sCurrentPathTrimmed.Length - StartOfSubstring-1);
				}
				else
				{
					FolderName = sCurrentPathTrimmed;
					sCurrentPathTrimmed = "";
				}
				bool bMatch = false;

				string subFolderName = Server.HtmlEncode( MaxData.TrimLongString(FolderName, 40) );

				// search for the matching sub folder 
				string folderText = NodeText(260 - (18*nLevel), "", DecorateCell(subFolderName), DecorateCell(Images.Tag(Images.Common.SpacerImage)), "", false);
				// Folders are found by comparing node text with markup built the way
				// SetTreeItemText renders a non-bold folder at this level, so both must stay in
				// step or each field gets a duplicate folder. The width is 260 minus 18 per level,
				// e.g. 242 at level 1.
				for(int i=0;i<MasterNode.Nodes.Count;i++)
				{
					// An empty ID marks a folder, while field nodes carry the entry key plus field
					// key, so a field row is never reused as a folder.
					if (MasterNode.Nodes[i].Text == folderText && string.IsNullOrEmpty(MasterNode.Nodes[i].ID))
					{
						Node = MasterNode.Nodes[i];
						break;
					}
				}
				
				
				if (Node == null)
				{
					// A missing folder is created here and reused by later fields with the same
					// path prefix; the call below then handles the rest of the path one level
					// deeper.
					Node = CreateFolderNode(FolderName, nLevel, false, -1);
					MasterNode.Nodes.Add(Node);
				}
				//recursively call itself for the rest of the path
				AddUdfNode(Node, sCurrentPathTrimmed, udfDef, objKey, nLevel+1);
			}
			
		}
		


		//---------------------
		// Used to decide the bold-ness of any specific udf
		//--------------------


		private bool IsPredefined(UdfDefinition udfDef)
		{
			// Type ids 55000 through 59999, both ends included, count as predefined and are drawn
			// bold.
			if (udfDef.TypeId < SYSTEM_UDF_RANGE_START)
				return false;
			if (udfDef.TypeId > SYSTEM_UDF_RANGE_END)
				return false;
			
			return true;
		}

		//-------------------------
		// adapted from SessionString and
		// winform _FolderName
		//------------------------

		private string ExtractFolderTitle(string txt)
		{
			
			// Returns the text between "$dtFolder." and the next "$" after it, e.g.
			// "$dtFolder.Notes$" gives "Notes"; if either marker is missing, the text comes back
			// unchanged.
			const string TokenFolderLabelPrefix = "$dtFolder." ;
			const string TokenFolderLabelSuffix = "$" ;
			
			int StartOfSubstring = 0;
			int EndOfSubstring;
			if ((StartOfSubstring = txt.IndexOf(TokenFolderLabelPrefix)) < 0)
				return txt;
			StartOfSubstring += TokenFolderLabelPrefix.Length;

			if ((EndOfSubstring = txt.IndexOf(TokenFolderLabelSuffix, StartOfSubstring)) < 0)
				return txt;

			return txt.Substring(StartOfSubstring, EndOfSubstring-StartOfSubstring);
		}


		private string UdfTypeImage(int nUdfDataType)
		{
			string retImage;

			// Anything other than table, date or numeric gets the alphanumeric icon.
			switch(nUdfDataType)
			{
				case UdfDefinition.UDF_TABLE:		// same as choice
					retImage = Images.UDF.Table;
					break;
				case UdfDefinition.UDF_DATE:		
					retImage = Images.UDF.Date;
					break;
				case UdfDefinition.UDF_NUMERIC:		
					retImage = Images.UDF.Numeric;
					break;
				default:							// string or profile udf
					retImage = Images.UDF.AlphaNumeric;
					break;
			}
			return retImage;
		}



		//---------------------------------------------
		// Sets the Treenode object appropriately after decomposing it if
		// it was a UDF from the UDFLIst section else If it was folder, sets the 
		// folder name after decomposing it.
		//--------------------------------------------


		private void SetTreeItemText(string objKey, TreeNode node, string sFolder, UdfDefinition udfDef, int nLevel, bool Bold)
		{

			string sFirstColumn;
			string sSecondColumn = Images.Tag(Images.Common.SpacerImage);
			string sManImage = "";
			string sOnClick = "";
			
			// Width drops by 18 pixels per level, e.g. 260 at level 0 and 206 at level 3.
			int nWidth = 260 - (18*nLevel);
	
			string udfKey = "";
			
			// A null definition means a folder: only the name column is filled, with no click
			// script, mandatory image or key.
			if (udfDef == null)
			{
				sFirstColumn = Server.HtmlEncode(MaxData.TrimLongString(sFolder, 40));
			}
			else
			{
				
				sFirstColumn = Server.HtmlEncode( MaxData.TrimLongString(udfDef.FieldName,40));
				// The value column shows the field's friendly string in the portal culture,
				// trimmed to 40 characters; without a value it keeps the spacer image.
				if (udfDef.Field != null)
					sSecondColumn = Server.HtmlEncode( MaxData.TrimLongString( udfDef.Field.ToFriendlyString( MaxData.GetPortalCultureString( this ) ),40));

				if (udfDef.Mandatory)
				{
					sManImage = Images.Tag(Images.UDF.Mandatory);
				}
				// Keys are URL-encoded before they go into the node ID and the click script.
				udfKey = Server.UrlEncode(udfDef.Key);

				// Only table fields can be multi-selection; every other type counts as single
				// selection.
				bool bSingleSelection = ( udfDef.DataType == UdfDefinition.UDF_TABLE) ? udfDef.SingleSelect : true ;
				sOnClick = "onclick='" + BuildOnClickModifyEvent(bSingleSelection,
					udfKey, Server.UrlEncode(objKey)) + "'";
			
			}

			
			sFirstColumn = DecorateCell(sFirstColumn);
			sSecondColumn = DecorateCell(sSecondColumn);
			
			node.Text = NodeText(nWidth, sOnClick, sFirstColumn, sSecondColumn, sManImage, Bold);
			// Folders get an empty ID because both parts are empty, which AddUdfNode relies on.
			node.ID = Server.UrlEncode(objKey) + udfKey;
			// NodeData holds the same markup with "{#$%}" in place of the value column, plus the
			// same marker once more at the end.
			node.NodeData = NodeText(nWidth, sOnClick, sFirstColumn, "{#$%}", sManImage, Bold) + "{#$%}";
		}
		
		private string NodeText(int nWidth, string sOnClick, string sFirstColumn, string sSecondColumn, string sManImage, bool Bold)
		{
			
			// The cells are label, mandatory image and value, in that order, even though
			// sSecondColumn is passed before sManImage. The click attribute is repeated on every
			// cell.
			string retString = "<table cellPadding=0 cellspacing=0 width='100%' class=udfTreeNode><tr><td align='left' width='{0}px' {1}>{2}</td><td align='center' width='10px' {1}>{3}</td><td {1}>{4}</td></tr></table>";
			string boldString = "<table cellPadding=0 cellspacing=0 width='100%' class=udfTreeNode><tr><td align='left' width='{0}px' {1}><b>{2}</b></td><td align='center' width='10px' {1}>{3}</td><td {1}>{4}</td></tr></table>";
			if (Bold)
				return string.Format(boldString, nWidth.ToString(), sOnClick, sFirstColumn, sManImage, sSecondColumn);
			else
				return string.Format(retString, nWidth.ToString(), sOnClick, sFirstColumn, sManImage, sSecondColumn);
		}

		private string DecorateCell(string CellText)
		{
			// Callers HTML-encode the text first; this only wraps it in the font tag.
			return string.Format("<font face=arial style='font-size:8pt'>{0}</font>", CellText);
		}


		// sUdfDefKey - the key in the clicked treenode
		// objKey - the key of the entry the udf belongs to

		private string BuildOnClickModifyEvent(bool bSingleSelection, string sUdfDefKey, string objKey)
		{		
			
			// CUSTOM entries get an empty script, so clicking their rows runs nothing.
			if (ObjectType.GetObjectType(entryKey) == ObjectType.CUSTOM)
			{
				return "";
			}
			
			string finalParams;
			
			string methodName = "ShowSimpleUDFValue";
			
			if (!bSingleSelection)
				methodName = "ShowTableUDFValue";
			

			// Produces e.g. ShowSimpleUDFValue("objKey", "udfKey","mode"); with double quotes,
			// since it sits in a single-quoted onclick attribute. The keys arrive URL-encoded and
			// the mode is escaped below.
			finalParams = string.Format("{0}(\"{1}\", \"{2}\",\"{3}\");", methodName, objKey, sUdfDefKey, EscapeJsStringContent(CurrentMode));

			return finalParams;
		}

		// escapes a value for use inside a quoted JavaScript string within an HTML attribute
		private static string EscapeJsStringContent(string value)
		{
			// A null mode becomes an empty string.
			if (value == null)
				return "";

			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (char.IsLetterOrDigit(c) || c == '_' || c == '-')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}


		private UdfDefinitionList SortUdfsByName(UdfDefinitionList list)
		{
			UdfDefinitionList sortedList = new UdfDefinitionList();
			
			// Sorting works on an ArrayList copy, so the list passed in keeps its order.
			ArrayList udfToSortList = new ArrayList(list);
			udfToSortList.Sort(new UDFComparer());
				
			for (int i = 0; i < udfToSortList.Count; ++i)
				sortedList.Add((UdfDefinition)udfToSortList[i]);
			
			return sortedList;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The checkbox handler is attached before base.OnInit runs.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.chkShowBlanks.CheckedChanged += new System.EventHandler(this.chkShowBlanks_CheckedChanged);

		}
		#endregion

		private void chkShowBlanks_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs after Page_Load on the postback, so udfDefList is already reloaded from
			// session. The flag is persisted, applied to this request, and the tree is rebuilt
			// with it.
			MaxData.SetShowBlankUdfsFlag( this, chkShowBlanks.Checked );	
			bShowBlank = chkShowBlanks.Checked;
			DisplayTree();
		}
	}
}
