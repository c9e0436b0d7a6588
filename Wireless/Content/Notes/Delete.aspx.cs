namespace Valraria.Wireless.Content.Notes
{
  using System;
  using Valraria.Data;
 
  public class Delete : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
  {
    protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
    protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
    protected System.Web.UI.MobileControls.Panel deletePanel;
    protected System.Web.UI.MobileControls.Form Form1;

    protected string interfaceStringOk = "";
    private RenvaZa.StrResourceMgr m_StrMgr = null;
    private Encodable CurrentKey = null;
    private Encodable ParentKey = null;
    
    protected new System.Web.Profile.DefaultProfile Profile
	  {
      get
      {
        return (System.Web.Profile.DefaultProfile)this.Context.Profile;
      }
	  } 
    protected new ASP.global_asax ApplicationInstance
	  {
		  get
		  {
			  return (ASP.global_asax)this.Context.ApplicationInstance;
		  }
	  }
	    
    private void SetInterfaceStrings()
    {
      m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
        
      //Common strings
      interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");

      // Binds interfaceStringOk into the page markup, so it must come after the string is set.
      DataBind();
    }
    
    protected void Page_Load(Object sender, EventArgs e)
    {
      // Runs before any session lookup, since SetInterfaceStrings casts the session string manager
      // without a null check.
      SessionManagement.CheckAccess(this);

      SetInterfaceStrings();
      
      NoteAccess theNoteAccess;
      GroupAccess theGroupAccess;
                
      // Both keys stay null when their query values are absent; CurrentKey is only read on a "Yes"
      // postback, where a null key throws and the catch redirects.
      if (Request.QueryString["key"] != null)
      {
        CurrentKey = new Encodable(this, "key");
      }
      if (Request.QueryString["parentkey"] != null)
      {
        ParentKey = new Encodable(this, "parentkey");
      }

      //Check the access rights
      if (!(SessionManagement.CurrentUser(this).Rights.NoteDelete.Value ))
        throw new NoRightsException("delete Notes");

      //Get this display strings
      if (!IsPostBack)
      {
        //First load

        //Get his display strings      
        ((System.Web.UI.MobileControls.Label)deletePanel.Content.FindControl("lblPrompt")).Text = 
            m_StrMgr.GetString(-1, "MSG_NOTE_DEL_CONFIRM") + SessionManagement.GetSessionString(this, "__note_parentname") + "?";
        //Add the strings to the list control
        ((System.Web.UI.MobileControls.SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
        ((System.Web.UI.MobileControls.SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));  
        //Select an item
        ((System.Web.UI.MobileControls.SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
      }
      else
      {
        //Post back to change of selection in the list
        if (1 == ((System.Web.UI.MobileControls.SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex)
        {
        //Get confirmation
          try
          {
            //If this user doesn't have full access to the note
            theNoteAccess = SessionManagement.ABMaster(this).CreateNoteAccess(SessionManagement.LoginString(this));
            // Created before HasFullAccess because it validates both access objects and returns
            // false if either is null.
            theGroupAccess = SessionManagement.ABMaster(this).CreateGroupAccess(SessionManagement.LoginString(this));
            // The note may be deleted when the user owns it, directly or through a group, or when
            // the user may modify and delete other users' notes; either one is enough.
            if (!HasFullAccess(theNoteAccess, theGroupAccess, CurrentKey.Value) &&
                !(SessionManagement.CurrentUser(this).Rights.AllowModifyDeleteOtherUsersNotes.Value))
            {
                //Redirect
                RedirectToMobilePage(UrlManagement.NoteDetailsUrl(CurrentKey, ParentKey));
            }
            else
            {
                // Reached only after the ownership or override check above, so this is the single
                // place where a note is removed.
                theNoteAccess.Delete(CurrentKey.Value);
            }
          }
          catch
          {
                //The note key was invalid
                RedirectToMobilePage(UrlManagement.NoteDetailsUrl(CurrentKey, ParentKey));
          }
          // Runs after the try/catch, so it is reached only when neither branch inside has already
          // redirected; a successful delete always ends on the parent record's page.
          RedirectToMobilePage(UrlManagement.NoteParentUrl(ParentKey));
        }
        else
        {
          //Redirect
          RedirectToMobilePage(UrlManagement.NoteDetailsUrl(CurrentKey, ParentKey));
        }
      }
    }

    /// <summary>
    /// Helper function to return if this user has full access to a note
    /// </summary>
    /// <param name="noteAccess">The NoteAccess object whose ABRoot has the note</param>
    /// <param name="groupAccess">The GroupAccess of the same ABRoot</param>
    /// <param name="noteKey">The key of the note in question</param>
    /// <returns>True if the user can modify the note, otherwise false</returns>
    private Boolean HasFullAccess(NoteAccess noteAccess, GroupAccess groupAccess, string noteKey)
    {
      //Validate input parameters
      if (noteKey.Length <= 0 || noteAccess == null || groupAccess == null)
      {
        // An empty key or a missing access object counts as no access rather than an error.
        return false;
      }
      
      //Get the user object
      User theUser = SessionManagement.CurrentUser(this);

      //Assume no ownership rights til we find otherwise
      Boolean bIsOwner = false;

      //Retrieve a list containing the note in question, if it exists
      NoteList theNoteList = noteAccess.ReadList(Search.KEY(noteKey), 1);
      // A key that matches no note gives an empty list and false, so the caller sends the user
      // back to the note details.
      if (theNoteList.Count > 0)
      {
        // An empty owner means the note is shared, so any user with NoteDelete rights gets full
        // access.
        if ("" == theNoteList[0].Owner.Value)
        {
          //No one owns record, assume full access
          return true;
        }
        else
        {
          //Find out who owns this note
          string sOwner = theNoteList[0].Owner.Value;
          int iOwnerType = ObjectType.GetObjectType(sOwner);
          // Only owner types 5 and 6 are checked; any other type leaves bIsOwner false and access
          // is refused.
          if (ObjectType.User == iOwnerType)
          {
            //Owned by a user, check if it's this user
            bIsOwner = sOwner == theUser.Key;
          }
          else if (ObjectType.Group == iOwnerType)
          {
            //Owned by a group, check if this user is member of the group
            Valraria.Data.Group grpOwner = groupAccess.GetGroup(sOwner);
            // Group membership counts as ownership, so every member of the owning group may delete
            // the note.
            bIsOwner = groupAccess.IsMemberOf(grpOwner.Key, theUser.Key);
          }
        }
      }
        
      return bIsOwner;
    }

    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // InitializeComponent runs first so that any designer wiring exists before the base Init
      // events fire.
      base.OnInit(e);
    }
    
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}    
  }
}
