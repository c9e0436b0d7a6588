using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.Profile;
using RenvaZa;
using Valraria.Data;
using Valraria.External;
using Valraria.Web;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// This class will allow the user to modify the list of Contacts that
	/// exist inside a certain Role that exists inside an Opportunity.
	/// </summary>
	public class RoleContact : System.Web.UI.Page, IRequiresSessionState
	{
		protected DefaultProfile Profile 
        {
            get { return (DefaultProfile) this.Context.Profile; } 
        }
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		private void SetInterfaceStrings()
		{
			this.pageTitle.InnerText = m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_DIALOG_TITLE" );

			this.interfaceStringRole			= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_ROLE" );
			this.interfaceStringAssigned		= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_ASSIGNED" );
			this.interfaceStringComments		= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_COMMENTS" );

			this.NewButton.Text					= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_NEW" );
			this.ModifyButton.Text				= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_MODIFY" );
			this.DeleteButton.Text				= m_StrResMgr.GetString( -1, "GEN_ROLE_CONTACT_DEL" );
			this.OkButton.Text					= m_StrResMgr.GetString( -1, "GEN_DIALOG_OK" );
			this.CloseButton.Text				= m_StrResMgr.GetString( -1, "GEN_DIALOG_CLOSE" );
		}

		private const string PreviouslySelectedContactKey_ViewStateID = "__PreviouslySelectedContactKey";
		private string PreviouslySelectedContactKey
		{
			// Returns null on the first load or after ViewState is reset.
			// SaveCurrentContactComment ignores a null or empty key.
			get { return ViewState[ PreviouslySelectedContactKey_ViewStateID ] as string;	}
			set { ViewState[ PreviouslySelectedContactKey_ViewStateID ] = value;			}
		}

		/// <summary>
		/// Determines what happens when the page loads.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.SetInterfaceStrings();

			//Quickfix for IE cache issue, for current page.
			Response.Cache.SetCacheability( HttpCacheability.NoCache );

			//gets all the information from the server
			CurrentStrategy	= (OpportunityStrategy)Session["___strat__CurrentStrategy"]; 
			
			string sLoginNm  =  UserAccess.CheckLogin( this );
			AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
			// Address book lookups in the button handlers use this access object, so it is rebuilt
			// on every request, postbacks included.
			abAccess = ab.CreateAbEntryAccess( sLoginNm );

			CurrentOpp		= (Opportunity)Session ["___strat__CurrentOpportunity"];

			// Clicking the list posts the page back, which raises SelectedIndexChanged on the
			// server so the comment is swapped at once.
			this.ContactList.Attributes["onclick"] = this.Page.GetPostBackEventReference( this.ContactList );

			if( false == this.IsPostBack )
			{
				// Comments are copied into the session before the list is filled, so
				// SetCurrentContactComment below can find them. This runs only on the first load,
				// so edits made during later postbacks are not reloaded over.
				ReadContactComments();
				// fills the dropdown menu with the role list
				FillRolesDropdown();

				// populates the various containers
				OnDropdownSelect();

				// change the enabled\disabled state of the remove and modify buttons
				ChangeButtons();

				SetCurrentContactComment();
			}
		}

		/// <summary>
		/// Retrieves all the roles and adds them to the droplist box
		/// </summary>
		private void FillRolesDropdown()
		{
			foreach( Valraria.Data.OpportunityRole role in CurrentStrategy.Roles )
			{
				// The role is chosen by the "key" query value. When no role matches, the label
				// keeps its markup text.
				if( role.Key == Request[ "key" ] )
				{
                    //// this sets the label to be that of the of the name
                    this.RoleName.Text = Server.HtmlEncode( role.Name.Value );
					break;
				}					
			}
		}

		/// <summary>
		/// repopulates the contact list dropdown with the new contacts found
		/// in the selected role and resets all the buttons and removes any contacts from
		/// the textbox
		/// </summary>
		private void OnDropdownSelect()
		{     
			string currentRoleKey = Request[ "key" ];
			
			Valraria.Data.OpportunityRole role = StrategySession.GetRoleByKey( this, currentRoleKey );

			ContactList.Items.Clear();
			// An unknown role key leaves the list empty and the buttons disabled.
			if( null != role )
			{
				foreach( Valraria.Data.AbEntry contact in role.Contacts )
				{
					ListItem item = new ListItem( MaxData.GetRealFullName( contact ), contact.Key );
					ContactList.Items.Add( item );
				}

				if( 0 < ContactList.Items.Count )
				{
					ContactList.SelectedIndex = 0;
					// This sets the baseline for the first selection change, so the comment shown
					// for the first contact is saved under its key.
					this.PreviouslySelectedContactKey = this.ContactList.Items[0].Value;
				}
			}
		}

		private void SaveCurrentContactComment( string sContactKey )
		{
			if( false == MaxData.IsNullOrIsEmpty( sContactKey ) )
			{
				SaveComment( sContactKey, Comments.Text );
			}
		}
		
		private void SaveComment( string sContactKey, string sCommentText )
		{
			Hashtable storedComments = new Hashtable();

			if( null != Session[ CommentsHashtableSessionId ] )
			{
				storedComments = (Hashtable)Session[ CommentsHashtableSessionId ];
				
				foreach( string key in storedComments.Keys )
				{
					if( key == sContactKey )
					{
						// Hashtable keys cannot be changed while the Keys collection is being
						// enumerated, so writing here is only safe because the method returns
						// straight after.
						storedComments[ key ] = sCommentText;
						Session[ CommentsHashtableSessionId ] = storedComments;

						return;
					}
				}
			}
			
			// A new key is only reached when no stored entry matched, so Add never sees a
			// duplicate key. A null Session entry starts a fresh table instead.
			storedComments.Add( sContactKey, sCommentText );

			Session[ CommentsHashtableSessionId ] = storedComments;
		}

		private void ReadContactComments()
		{
			string currentRoleKey = Request[ "key" ];

			Valraria.Data.OpportunityRole role = StrategySession.GetRoleByKey( this, currentRoleKey );

			if( null != role )
			{
				foreach( Valraria.Data.AbEntry contact in role.Contacts )
				{
					// Every contact of the role gets an entry, even when its description is
					// missing, in which case the stored value is null.
					SaveComment( contact.Key, role.ContactDescriptions[ AbEntry.ToAbEntryKey(contact.Key) ] as string );
				}
			}
		}

		private const string CommentsHashtableSessionId = "CommentsHashtableSessionId";

		private string GetContactComment( string sContactKey )
		{		
			if( null == Session[ CommentsHashtableSessionId ] )
			{
				return string.Empty;
			}

			Hashtable storedComments = (Hashtable)Session[ CommentsHashtableSessionId ];
			
			if( false == storedComments.ContainsKey( sContactKey ) )
			{
				return string.Empty;
			}
			
			string returnVal = storedComments[ sContactKey ] as string;

			// Comments are cut to at most 253 characters on read, so a 300-character comment shows
			// as its first 253. A stored null value is shown as an empty comment.
			if( null == returnVal )
			{
				return string.Empty;
			}
			int maxLength = returnVal.Length;
			if( maxLength > 253 )
			{
				maxLength = 253;
			}
			return returnVal.Substring(0, maxLength);
		}

		private void SetCurrentContactComment()
		{
			Comments.Text = GetContactComment( ContactList.SelectedValue );
		}

		/// <summary>
		/// Makes the Modify and Remove buttons either active or inactive,
		/// depending on if any of the items are selected and if there is
		/// in fact any items to change.
		/// </summary>
		private void ChangeButtons()
		{
			// if there is in fact a list item selected, and the item number is greater than
			//0, make the buttons appear active
			if( ( -1 != this.ContactList.SelectedIndex ) && ( 1 <= this.ContactList.Items.Count ) )
			{
				ModifyButton.Attributes.Add("enabled", "true" );
				DeleteButton.Attributes.Add("enabled", "true" );
			}
			//else if there is no items selected, make the buttons seem inactive.
			else
			{
				ModifyButton.Attributes.Add("enabled", "false" );
				DeleteButton.Attributes.Add("enabled", "false" );
			}

			// The picker's result is written into the hidden contactKey field before the postback,
			// where the click handler reads it. The parent key is URL-encoded because it is placed
			// inside a script string.
			NewButton.Attributes.Add( "onclick", "GBI('contactKey').value=openPartnerPicker('" + Server.UrlEncode( CurrentOpp.ParentKey ) + "');return true;" );
			ModifyButton.Attributes.Add( "onclick", "GBI('contactKey').value=openPartnerPicker('" + Server.UrlEncode( CurrentOpp.ParentKey ) + "');return true;" );
			CloseButton.Attributes.Add("onclick", "window.close();");
		}

		protected override void OnInit(EventArgs e)
		{
			// The resource manager must be read before Page_Load calls SetInterfaceStrings, which
			// depends on it.
			m_StrResMgr	= (StrResourceMgr)Session[ "StringResourceManager" ];

			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ContactList.SelectedIndexChanged += new EventHandler( ContactList_SelectedIndexChanged );
		}

		/// <summary>
		/// Adds a new contact to the contacts list when the new button is pushed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void NewButton_Click(object sender, System.EventArgs e)
		{
			// The comment for the current selection is saved before the new contact takes the
			// selection, so the typed text is kept under the old contact.
			SaveCurrentContactComment( ContactList.SelectedValue );

			// if there is something entered into the add contact box....
			if( "" != contactKey.Value )
			{
                AbEntry contact = MaxData.getEntryByKey( abAccess, contactKey.Value );
				ListItem item = new ListItem( MaxData.GetRealFullName( contact ), contact.Key );

				// A single-select ListBox allows only one selected item, so the old selection is
				// cleared before the new item is marked.
				ContactList.SelectedIndex = -1;
				item.Selected = true;

				// This keeps the next SelectedIndexChanged saving the comment under the contact
				// that was just added.
				this.PreviouslySelectedContactKey = contact.Key;
				
				//adds it to the list, and selects it.
				ContactList.Items.Add( item );
			}

			SetCurrentContactComment();
		}

		/// <summary>
		/// Replaces an entry in the contacts list with the one that was in the
		/// add contacts textbox, and overwrites it.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ModifyButton_Click(object sender, System.EventArgs e)
		{
			//if something was entered into the add contact box, and a list item is selected...
			if( "" != contactKey.Value && -1 < ContactList.SelectedIndex )
			{
                AbEntry contact = MaxData.getEntryByKey( abAccess, contactKey.Value );
				ListItem item = new ListItem( MaxData.GetRealFullName( contact ), contact.Key );

				int ix = ContactList.SelectedIndex;

				//remove the selected item from the list
				ContactList.Items.Remove(ContactList.SelectedItem);
				
				ContactList.SelectedIndex = -1;
				item.Selected = true;

				//replaces it at the same index with the messages from the authorization textbox
				ContactList.Items.Insert( ix, item );
				// This runs after the insert, so the box text is saved under the replacement
				// contact's key. The replaced contact's stored entry stays in the table.
				this.SaveCurrentContactComment( ContactList.SelectedValue );
				this.PreviouslySelectedContactKey = contact.Key;
			}

			SetCurrentContactComment();
		}

		/// <summary>
		/// This removes the selected item from the Contacts ListBox.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// if we have items in the contacts list, and 
			// if ne of the items are selected.....
			if( -1 < ContactList.SelectedIndex )
			{
				//remove the selected item from the list
				ContactList.Items.Remove(ContactList.SelectedItem);
			}

			SetCurrentContactComment();
		}

		private void ContactList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The comment box still holds the text typed for the contact selected before this
			// postback, so it must be saved under the previous key before that key is overwritten
			// below.
			SaveCurrentContactComment( this.PreviouslySelectedContactKey );

			ChangeButtons();

			// This must run after the save above; otherwise the old text would be filed under the
			// newly selected contact.
			this.PreviouslySelectedContactKey = ContactList.SelectedValue;

			SetCurrentContactComment();
		}

		/// <summary>
		/// contains all the information in the current opportunity, 
		/// in the event it needs to be re-written
		/// </summary>
		OpportunityStrategy CurrentStrategy = null;

		/// <summary>
		/// holds the opportunity, in case it needs to be viewed
		/// </summary>
		Opportunity CurrentOpp				= null;

		/// <summary>
		/// this holds a loaded address book that can be used to authenticate for addresses.
		/// </summary>
		Valraria.Data.AbEntryAccess abAccess = null;

		#region Code-behind API: Member Variables

		// Localizable text members

		protected string interfaceStringRoleContactTitle = "";

		protected string interfaceStringRole = "";
		
		protected string interfaceStringAssigned = "";

		protected string interfaceStringComments = "";

		#endregion

		#region Code-behind API: Child Control Declarations

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden contactKey;

		protected System.Web.UI.WebControls.Label RoleName;
		protected System.Web.UI.WebControls.ListBox ContactList;
		protected System.Web.UI.WebControls.Button NewButton;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.TextBox Comments;
		protected System.Web.UI.WebControls.Button OkButton;

		protected System.Web.UI.WebControls.Button CloseButton;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#endregion

		private RenvaZa.StrResourceMgr m_StrResMgr;
	} // CLASS
} // NAMESPACE
