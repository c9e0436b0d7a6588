/*
 * Renders a document library as a TreeView of folders and documents, shown only to users whose
 * library read right is set. Page_Load sets localized strings, checks the right and initializes
 * data access and two session-held objects: the search hash (null means no active search) and a
 * state manager that remembers expanded and checked state per node key. Building the tree recurses
 * from the top-level folders. Each folder is either filled at once or left for PopulateFolderNode
 * to fill when the user expands it. Documents become checkbox leaves linking to a download page,
 * and their keys are written into a client-side script array. The "search" and "clearsearch" menu
 * postbacks clear the tree and build it again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Web.UI.WebControls;
using Images = Valraria.Front.Images;

namespace Valraria.Employee.Content
{
  public class CompanyLibrary : Valraria.Web.UI.MaxPage, System.Web.SessionState.IRequiresSessionState
	{
    /// <summary>
    /// The "as" cast yields null when the context profile is not a DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
      get { return (this.Context.Profile as System.Web.Profile.DefaultProfile);}
    }

    protected ASP.global_asax ApplicationInstance
    {
      get { return (this.Context.ApplicationInstance as ASP.global_asax); }
    }

    protected System.Web.UI.WebControls.PlaceHolder WarningPanel;
		protected System.Web.UI.WebControls.TreeView TreeViewControl;	    
		protected System.Web.UI.HtmlControls.HtmlInputHidden DocKeyToDownload;
    protected System.Web.UI.HtmlControls.HtmlInputHidden DocFileNameToDownload;
    protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentFolderKey;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblSearchDocs;
    protected System.Web.UI.HtmlControls.HtmlSelect SelectedDocList;
    protected System.Web.UI.HtmlControls.HtmlInputButton DownloadBtn;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddCompLibSearchFilename;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddCompLibSearchAuthor;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddCompLibSearchCreationDate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddCompLibSearchLastModifiedDate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddCompLibClearSearch;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddActions_Download;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ddActions_Email;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;    

    /// <summary>
    /// Loaded from session on each Initialize. When not null, every folder is built expanded,
    /// matching documents are highlighted and their keys get the selected suffix in searchArray.
    /// </summary>
    private System.Collections.Hashtable searchHash;
    /// <summary>
    /// Document keys in the order the tree is built, later emitted as the client-side
    /// searchIndexArray.
    /// </summary>
    private ArrayList searchArray;
    private Valraria.Data.DocumentAccess oDocAccess;
    /// <summary>
    /// Shared through session so that folder expand states survive from one request to the next.
    /// </summary>
    private CompanyLibraryStatusManager clStatusManager;
    /// <summary>
    /// Assigned from session in OnInit, which runs before Page_Load and every other member that
    /// reads strings.
    /// </summary>
    private RenvaZa.StrResourceMgr m_StrResMgr;
         
    /// <summary>
    /// Strings are set before the rights check, so the menus are labelled even for denied users.
    /// The tree is built only on the first request, and on postbacks the menu handler or
    /// PopulateFolderNode builds it.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
      SetInterfaceStrings();

      if (this.CheckReadRights())
      {
        this.Initialize();

        if( false == IsPostBack )
        {
          this.ShowTree2();
        }
      }

      // Set timer started var for Task menu Start Timer...
      if (this.Session["__timerStarted"] != null)
      {
        // Copies the session flag into a hidden field for client script; the "as" cast leaves null
        // if the value is not a string.
        this.hidTimerStarted.Value = this.Session["__timerStarted"] as String;
      }
    }

    ///////////////////////////////////////////////////////////////////////////////////
    private void SetInterfaceStrings()
    {
      this.lblSearchDocs.InnerText                  = this.m_StrResMgr.GetString(-1, "GEN_SEL_DOCS");
      this.ddCompLibSearchFilename.InnerText        = this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_FILENAME");
      this.ddCompLibSearchAuthor.InnerText          = this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_AUTHOR");
      this.ddCompLibSearchCreationDate.InnerText    = this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_CREATION_DATE");
      this.ddCompLibSearchLastModifiedDate.InnerText= this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_LAST_MODIFIED_DATE");
      this.ddCompLibClearSearch.InnerText           = this.m_StrResMgr.GetString(-1, "GEN_CO_LIB_CLEAR_SEARCH_RESULTS");
      this.ddActions_Download.InnerText             = this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_DL_DOC");
      this.ddActions_Email.InnerText                = this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_EMAIL_DOC");
      
      this.ACTION_TIMETASK.InnerText                = this.m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";

      // Each row pairs a client-side variable name with a string resource key, and JSStringBuilder
      // turns the table into one script block.
      string[,] aszJSStringResName =
      {
        {"JSS_MsgCannotSendNonChecked"     ,"MSG_CANNOT_SEND_NONE_CHECKED"},
        {"JSS_MsgCannotSendNotSetupEmail"  ,"MSG_CANNOT_SEND_NOT_SETUP_EMAIL"},
        {"JSS_MsgNoMoreResultFound"        ,"MSG_NO_MORE_RESULT_FOUND"},
        {"JSS_MsgSelDocDownload"           ,"MSG_SEL_DOC_DOWNLOAD"},
        {"JSS_EmailSelDoc"                 ,"GEN_EMAIL_SEL_DOC"}, 
        {"JSS_EmailSelDocs"                ,"GEN_EMAIL_SEL_DOCS"},
        {"JSS_EmailDoc"                    ,"GEN_CL_EMAIL_DOC"}
      };

      JSStringBuilder oScriptStringBuilder= new JSStringBuilder(aszJSStringResName);
      // The fixed key registers the block once per page, even if this method runs again.
      this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", oScriptStringBuilder.GetGeneratedString(this.m_StrResMgr, true));
    }

    //////////////////////////////////////////////////////////////////////////
    /// <summary>Check to see if user has read rights for company library.
    ///          If they do NOT, prevent ability to view the company library
    /// </summary>    
    //////////////////////////////////////////////////////////////////////////
    private bool CheckReadRights()
    {      
      if( this.CurrentUser.Rights.CompanyLibraryRead.Value == true )
      { 
        return true;
      }
      else
      {                
        // On denial the panel's content is replaced by the message, and returning false makes
        // Page_Load skip Initialize and the tree build.
        string CoLibMsg = this.m_StrResMgr.GetString(-1, "MSG_CompanyLibReadNotAllowed");        
        string html = string.Format("<center><br>{0}<br><br>",CoLibMsg);
        
        this.WarningPanel.Controls.Clear();     
        this.WarningPanel.Controls.Add(new System.Web.UI.LiteralControl(html));

        return false;
      }
    } // CheckReadRights

    /// <summary>
    /// Sets oDocAccess, searchHash, clStatusManager and searchArray, which every tree-building
    /// method uses, so it must run before any of them. PopulateFolderNode calls it again for the
    /// same reason.
    /// </summary>
    private void Initialize()
    {
       //-- Check if user has setup e-mail address
      Valraria.Data.EmailAccess oEmailAccess = this.Master.CreateEmailAccess( this.LoginString );
      if( oEmailAccess.IsEmailAddressDefinedForLoggedInUser() == false )
      {
        // Defines a global noemail flag that client script can test before emailing documents.
        ClientScript.RegisterStartupScript(this.GetType(), "NOEMAIL", "var noemail=true;", true);
      }
      
      this.SetSearchHash();
          
      //tell Images utility where the portal is located, so correct urls to document icons can be returned
      Images.SetPortalFolderName( this );

      oDocAccess = this.Master.CreateDocumentAccess( this.LoginString );   
      this.SetStatusManager();
      this.SetTreeStyles();
      // A fresh list on each call means the emitted script holds only documents added during this
      // request.
      searchArray = new ArrayList();
    }

    private void SetTreeStyles()
    {
      TreeViewControl.LeafNodeStyle.HorizontalPadding = System.Web.UI.WebControls.Unit.Pixel( 7 );
      TreeViewControl.LeafNodeStyle.Font.Name = "Arial";
      TreeViewControl.LeafNodeStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point( 8 );
      TreeViewControl.LeafNodeStyle.ForeColor = Color.Black;
      TreeViewControl.LeafNodeStyle.Font.Underline = true;
     
      TreeViewControl.ParentNodeStyle.HorizontalPadding = System.Web.UI.WebControls.Unit.Pixel( 7 );
      TreeViewControl.ParentNodeStyle.Font.Name = "Arial";
      TreeViewControl.ParentNodeStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point( 8 );
      TreeViewControl.ParentNodeStyle.ForeColor = System.Drawing.Color.Black;
      TreeViewControl.ParentNodeStyle.Font.Underline = false;

      TreeViewControl.RootNodeStyle.HorizontalPadding = System.Web.UI.WebControls.Unit.Pixel( 7 );
      TreeViewControl.RootNodeStyle.Font.Name = "Arial";
      TreeViewControl.RootNodeStyle.Font.Bold = true;
      TreeViewControl.RootNodeStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point( 9 );
      TreeViewControl.RootNodeStyle.ForeColor = System.Drawing.Color.Black;

      // Selected nodes get a border and a background in the same blue, with white text.
      TreeViewControl.SelectedNodeStyle.BorderColor = System.Drawing.Color.FromArgb( 0, 78, 180 );
      TreeViewControl.SelectedNodeStyle.BorderWidth = System.Web.UI.WebControls.Unit.Pixel( 1 );
      TreeViewControl.SelectedNodeStyle.BackColor = System.Drawing.Color.FromArgb( 0, 78, 180 );
      TreeViewControl.SelectedNodeStyle.ForeColor = Color.White;
    }

    /// <summary>
    /// A missing session entry leaves searchHash null and disables the clear-search command. A
    /// session value that is not a Hashtable fails the cast and becomes an empty Hashtable, which
    /// still counts as an active search: every folder expands but no document is highlighted.
    /// </summary>
    private void SetSearchHash()
    {
      try
      {
        searchHash = (Hashtable)Session[ "companyLibrarySearchHash"];
      }
      catch( Exception )
      {
        searchHash = new Hashtable();
      }
      if ( searchHash == null )
      {
        DisableMenuCommand("ddCompLibClearSearch");
      }
    }

    /// <summary>
    /// The first request creates the manager and stores it in session, and later requests reuse
    /// that instance, so saved states carry over.
    /// </summary>
    private void SetStatusManager()
    {
      if ( Session[ "companyLibraryStatusManager" ] == null ) {
        clStatusManager = new CompanyLibraryStatusManager();     
        Session[ "companyLibraryStatusManager" ] = clStatusManager;      
      }
      else {
        clStatusManager = (CompanyLibraryStatusManager )Session[ "companyLibraryStatusManager" ];
      }   
    }

    /// <summary>
    /// Every top-level folder node is labelled with the library title resource rather than its own
    /// name, and is expanded and recorded as expanded before its subtree is built.
    /// </summary>
    private void ShowTree2()
    {      
      Valraria.Data.OptionList folders = oDocAccess.GetSubFolderList("");     
      ArrayList folderList = this.SortOptionList( folders );
      foreach( Valraria.Data.Option myFolder in folderList )
      {
				TreeNode folderNode = new TreeNode( m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_LIB"), myFolder.Key);
        folderNode.Expanded = true;
        folderNode.SelectAction = TreeNodeSelectAction.Expand;
        folderNode.PopulateOnDemand = false;

        TreeViewControl.Nodes.Add( folderNode );

        clStatusManager.SetState( myFolder.Key, true );
        Valraria.Data.OptionList docs = oDocAccess.GetDocumentList(myFolder.Key);

        this.BuildTree( folderNode);     
      }

      // Opens a deferred script that declares searchIndexArray, and then adds one assignment per
      // entry of searchArray.
      Controls.Add( new System.Web.UI.LiteralControl("\r\n<script defer language=\"javascript\">\n var searchIndexArray = new Array ();\r\nvar iSearch=0;\r\n" ) );
      foreach( object sTemp in searchArray )
      {
        //HTML-encode the string before writing it to the HTML
        Controls.Add( new System.Web.UI.LiteralControl(String.Format("searchIndexArray[iSearch++]=\"{0}\";\r\n", Server.HtmlEncode(sTemp.ToString()).Replace("/","%2f") ) ) );
      }
      // searchArray holds every document added, not only search hits, so the call runs whenever
      // the built tree contains at least one document.
      if( 0 < searchArray.Count )
      {
        Controls.Add( new System.Web.UI.LiteralControl("\r\nMoveToNextSearchResult(true);</script>\r\n") );
      }
      else
      {
        Controls.Add( new System.Web.UI.LiteralControl("</script>\r\n") ); 
      }

      // Writes the state manager back to session after all the SetState calls made during the
      // build.
      Session["companyLibraryStatusManager"] = clStatusManager;
    }    
		
		
		/// <summary>
		/// Runs when a populate-on-demand folder is expanded. It repeats the read-right check and
		/// Initialize so that a denied user's request adds nothing. A null Expanded value leaves
		/// the saved state as it is.
		/// </summary>
		protected void PopulateFolderNode(object sender, TreeNodeEventArgs e)
		{
      if( false == this.CurrentUser.Rights.CompanyLibraryRead.Value )
      {
        return;
      }
      this.Initialize();

      bool retrievedState;
      if ( e.Node.Expanded != null ) 
      {
        retrievedState = (bool) e.Node.Expanded;
        clStatusManager.SetState( e.Node.Value, retrievedState );
      }
			
      this.BuildTree(e.Node);
		}

    /// <summary>
    /// Recursive. For each sorted subfolder it either builds the whole subtree now or adds a
    /// collapsed placeholder, and then adds this folder's documents. Example: with no search, a
    /// folder saved as expanded is filled now, while one saved as collapsed gets an empty node with
    /// PopulateOnDemand set.
    /// </summary>
    private void BuildTree(TreeNode parentFolderNode)
    {
      string sParentKey   = parentFolderNode.Value;    
      
      Valraria.Data.OptionList subfolders = oDocAccess.GetSubFolderList(sParentKey);

      ArrayList folderList = this.SortOptionList( subfolders );

      foreach( Valraria.Data.Option myFolder in folderList )
      {      
        // The display name must equal "Dashboards" exactly (ordinal, case-sensitive); only then is
        // the group membership looked up.
        if ( myFolder.DisplayValue.Equals("Dashboards") )
          if ( !IsDashboardUser((Valraria.Data.User)Session[ "loggedInUser" ]) )
            continue;

        bool retrievedState = clStatusManager.GetState( myFolder.Key ); 
        clStatusManager.SetState( myFolder.Key, retrievedState );

        // A parent that has received children here must not be populated on demand again.
        parentFolderNode.PopulateOnDemand = false;                

        // The recursion condition is the opposite of the PopulateOnDemand test in AddFolder, so
        // each folder is either built now or left to be built on demand.
        if ( searchHash != null || retrievedState == true )
				{          
          BuildTree( AddFolder( parentFolderNode, myFolder, retrievedState ) );         
				}
        else 
        {           
          AddFolder( parentFolderNode, myFolder, retrievedState );          
        }		
      }

      PopulateFolderWithDocuments( parentFolderNode );
    }

		/// <summary>
		/// The display value is HTML-encoded for both the text and the tooltip. The node's Value
		/// carries the raw key, which BuildTree and the state manager use for lookups.
		/// </summary>
		private TreeNode AddFolder( TreeNode parentFolderNode, Valraria.Data.Option myFolder, bool bExpandedState )
		{                	
      string sDisplayValue = Server.HtmlEncode(myFolder.DisplayValue);
      string sKey          = myFolder.Key;
			TreeNode childFolderNode = new TreeNode( sDisplayValue, sKey );			
			childFolderNode.ImageUrl = Images.CompanyLibrary.FolderIcon;
			childFolderNode.Expanded = bExpandedState;
      childFolderNode.ToolTip = Server.HtmlEncode(myFolder.DisplayValue);      
      childFolderNode.PopulateOnDemand = ( null == searchHash && false == bExpandedState);
			childFolderNode.SelectAction = TreeNodeSelectAction.Expand;			        
      
			parentFolderNode.ChildNodes.Add(childFolderNode);
			return childFolderNode;
		}

		private void PopulateFolderWithDocuments( TreeNode folderNode )
		{                 
      string folderKey = folderNode.Value;

      Valraria.Data.OptionList documents = oDocAccess.GetDocumentList( folderKey );

      // Folders without documents get no leaf nodes, and the sort is skipped.
      if ( documents.Count > 0 )
      {        
        ArrayList docList = this.SortDocumentList( documents );
        
        this.AddDocsToFolder( folderNode, docList );
      }
		}

    /// <summary>
    /// Each document leaf stores its URL-encoded key as Value, so the key can be appended directly
    /// to the download query string. A FieldValue of "NOTE" in any letter case selects the note
    /// icon. A search hit has its text wrapped in blue bold markup, and the path to it is forced
    /// open.
    /// </summary>
    private void AddDocsToFolder(TreeNode folderNode, ArrayList docFolderList )
    {    
      TreeNode childDocNode;

			foreach(Valraria.Data.Option myDocument in docFolderList )
      {
        childDocNode = new TreeNode( Server.HtmlEncode( myDocument.DisplayValue ), Server.UrlEncode(myDocument.Key) );
        childDocNode.ShowCheckBox = true;

        childDocNode.SelectAction = TreeNodeSelectAction.Select;

        int iType = (myDocument.FieldValue.ToUpper() == "NOTE") ? 1 : 0;
        childDocNode.ImageUrl = DefineDocImage(iType);

        childDocNode.NavigateUrl =  "CompanyLibrary/DocDownload.aspx?key=" + childDocNode.Value;
        childDocNode.ImageToolTip = childDocNode.Value;
        childDocNode.Target = "_blank";

        // The raw key is stored here, not the URL-encoded node value.
        this.AddEntryToSearchArray( myDocument.Key);
				
        if ( null != searchHash && ( true == searchHash.Contains( myDocument.Key )))
        {				          
          childDocNode.Text = "<font color=\"blue\"><b>" + childDocNode.Text + "</b></font>";			               
          this.ExpandAll( folderNode );
        }
				
				folderNode.ChildNodes.Add( childDocNode );

        // Records the Checked value of the freshly created node, which is false, so each rebuild
        // resets the saved checked state of every document.
        clStatusManager.SetState( myDocument.Key, childDocNode.Checked );
			}
    }

    /// <summary>
    /// Marks the folder and every ancestor up to the root as expanded, both on the nodes and in the
    /// state manager, so the path to a hit stays open on later requests.
    /// </summary>
    private void ExpandAll( TreeNode folderNode )
    {
      folderNode.Expanded = true;
      clStatusManager.SetState( folderNode.Value, true );

      for( TreeNode childNode = folderNode.Parent; null != childNode; childNode = childNode.Parent )
      {          
        clStatusManager.SetState( childNode.Value, true );
        childNode.Expanded = true;        
      }
    }

    /// <summary>
    /// Any type other than 1 falls back to the document icon.
    /// </summary>
    private string DefineDocImage( int iType )
    {
      switch(iType)
      {
        case 0: 
          return Images.CompanyLibrary.DocumentIcon;

        case 1: 
          return Images.CompanyLibrary.NoteIcon;
        
        default:
          return Images.CompanyLibrary.DocumentIcon;
      }
    }

    /// <summary>
    /// The list is copied into an ArrayList, so sorting does not reorder the OptionList that was
    /// passed in.
    /// </summary>
    private ArrayList SortOptionList( Valraria.Data.OptionList list)
    {
      ArrayList ourArray = new ArrayList(list);
      ourArray.Sort(new Valraria.Employee.Comparers.OptionsComparer());
      return ourArray;
    }

    /// <summary>
    /// Documents are sorted with a different comparer than folders.
    /// </summary>
    private ArrayList SortDocumentList( Valraria.Data.OptionList list)
    {
      ArrayList ourArray = new ArrayList(list);
      ourArray.Sort(new Valraria.Employee.Comparers.OptionsComparerByFieldDisplayValueDesc());
      return ourArray;
    }
 
    /// <summary>
    /// Example: with key "K1" present in searchHash, the entry added is "K1___SELECTED"; without a
    /// search, "K1" is added as is.
    /// </summary>
    private void AddEntryToSearchArray( string sKey )
    {	
      if( null != searchHash && true == searchHash.Contains( sKey ))
			{
				searchArray.Add( sKey + "___SELECTED" );
			} 
			else 
			{
				searchArray.Add( sKey );
			}
    }

    /// <summary>
    /// The string manager is read first because the menu captions and the section name below need
    /// it. The search menu is added before the actions menu, and base.OnInit runs last.
    /// </summary>
    protected override void OnInit(System.EventArgs e)
    {     
      this.m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

      this.AddMenu(new Valraria.Web.UI.TopMenu(this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_SEARCH"), "../images/header/dd/search_ico.gif"));
      this.AddMenu(new Valraria.Web.UI.TopMenu(this.m_StrResMgr.GetString(-1, "MNU_CO_LIB_ACTIONS"), "../images/header/dd/actions_ico.gif"));      
      this.InitializeComponent();
      this.pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_LIB");
      base.OnInit(e);
    }

    private void InitializeComponent()
    {
      this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler( this.CompanyLibrary_MenuPostBack );
    }

		
    /// <summary>
    /// When oDocAccess is null, Initialize did not run in Page_Load (read right denied), so the
    /// method returns before anything happens. Both commands clear the nodes before ShowTree2, so
    /// the new build replaces the tree instead of adding to it.
    /// </summary>
    private void CompanyLibrary_MenuPostBack( string menuId )
    {      
      if( null == oDocAccess )
      {
        return;
      }
      if( menuId.CompareTo( "search" ) == 0 )
      {                      
        // The search command only enables clear-search when searchHash, read from session during
        // Initialize, holds a search.
        if( searchHash != null )
        {          
					this.EnableMenuCommand( "ddCompLibClearSearch" );
				}				
				TreeViewControl.Nodes.Clear();
        ShowTree2();
      }
      if( menuId.CompareTo( "clearsearch" ) == 0 )
      {             
        // Both the field and the session entry are cleared so later requests see no active search.
        searchHash = null;       
        Session.Remove( "companyLibrarySearchHash" );
        this.DisableMenuCommand( "ddCompLibClearSearch" );
        TreeViewControl.Nodes.Clear();
        ShowTree2();
      }
    }

    protected void TreeViewControl_SelectedNodeChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Checks whether the user has membership in the group Dashboard Users,
    /// where InternalGroupId is the Level 3 Key ID ".KEYIND00".
    /// Returns true if the user is a Dashboard Users member; returns false otherwise.
    /// </summary>
    /// <param name="user"> The user to be represented.</param>
    private bool IsDashboardUser( Valraria.Data.User user )
    {
        Valraria.Data.UserAccess ua = this.Master.CreateUserAccess(Session["loginString"].ToString() );
        Valraria.Data.GroupList list = ua.ReadGroupList( user );
        foreach( Valraria.Data.Group group in list )
        {
            // Exact string match, and the loop returns on the first matching group.
            if ( group.InternalGroupId.Value == ".KEYIND00" )
                return true;
        }

        return false;
    }
  }
}
