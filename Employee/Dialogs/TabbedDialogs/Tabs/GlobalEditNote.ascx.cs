namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    using Valraria;
	using System;
	using System.Collections;



	using System.Web;
	using System.Web.Security;
	using System.Web.UI;

	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using RenvaZa;
	using Valraria.Data;
	using Valraria.Both;
	using Valraria.Web;
	using Valraria.Web.UI;
	

	public class GlobalEditNote : MaxGlobalEditContentControl
	{
	 	#region Protected fields

		#region WebControls
		
		protected Label noteLabel;
		protected TextBox noteText;
		
		protected DropDownList noteOwner;
		protected DropDownList noteReadAccess;
		protected TableCell noteCategoryCell;
		protected DropDownList noteCategory;
		protected Table Table3;
		protected Table Table1;

		#endregion WebControls

		#region Properties

		protected System.Web.Profile.DefaultProfile Profile
		{
			get 
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			} 
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{ 
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}
		#endregion Properties

	   #endregion


		private StrResourceMgr m_StrResMgr;

   		private void SetInterfaceStrings()
        {                           
			// Runs from OnInit, so the resource manager is set before Page_Load reads it. If the
			// session holds no StringResourceManager, the GetString calls below throw.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_TXT_DETAILS");
			interfaceStringFullAccess = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_FULL_ACCESS");
			interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_READ_ACCESS");
			interfaceStringCategory = m_StrResMgr.GetString(-1, "GEN_DEFAULT_NOTE_CATEGORY");
			DataBind();
        }
	                    
		protected Panel panelNoteEdit;
		protected HtmlGenericControl winTabContent;

		#region Event methods

		///<summary>
		/// Attach the ids of the drop down controls - this is to translate the code values
		/// in the aspx into the submitted actual returned value of the controls.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{	
			Response.Write(SessionVars.ClientIDDeclaration(this.noteOwner));
			Response.Write(SessionVars.ClientIDDeclaration(this.noteReadAccess));

			if (!Custom_IsPostBack)
			{
				noteLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_NOTE_ADD_TXT");
				Valraria.Data.Note note = new Note();
				note.SetFieldLabels();
				PrepareCombos(note);
			}
			// Runs after the first-load setup so restored values are applied to lists that already
			// hold their items.
			if (TabDialog.IsWindowSwitch)
			{
				// When the page is loaded in response to switching tabs,
				// we need to restore any data previously entered on this tab
				// from the main content storage.
				LoadDialogData();
			}

			// This check runs after the combos are filled and any saved entries are restored, so a
			// user without the note insert right always ends up with disabled controls, even after
			// a tab switch.
			if (!TabDialog.CurrentUser.Rights.NoteInsert.Value)
			{
				noteLabel.Text = this.m_StrResMgr.GetString(-1, "MSG_NOTE_INSERT_RIGHT");
				noteText.Enabled = false;
				noteText.CssClass = "toolbar_entry_white_disabled";
				noteOwner.Enabled = false;
				noteOwner.CssClass = "toolbar_entry_white_disabled";
				noteReadAccess.Enabled = false;
				noteReadAccess.CssClass = "toolbar_entry_white_disabled";
				noteCategory.Enabled = false;
				noteCategory.CssClass = "toolbar_entry_white_disabled";
			}
		}

		private void LoadDialogData()
		{
			Hashtable controlsData = TabDialog.MainContentDataStorage;

			if (controlsData != null)
			{
				// Each stored key is offered to all four controls. The values are stored under
				// each control's UniqueID in SaveData, so those keys must stay in step.
				foreach (string controlId in controlsData.Keys)
				{
					LoadControlData(controlId, noteText, controlsData);
					LoadControlData(controlId, noteCategory, controlsData);
					LoadControlData(controlId, noteReadAccess, controlsData);
					LoadControlData(controlId, noteOwner, controlsData);
				}
			}
		}

		private void PrepareCombos(Note note)
		{
			OptionAccess oAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);

            // Reuses the sorted user list cached in the session and stores it back, so later loads
            // can skip rebuilding it.
            oAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = oAccess.GetSortedUserList();

			OptionList ownerOptionList = oAccess.ReadList(note.Owner,true);
			OptionList readAOptionList = oAccess.ReadList(note.ReadAccess,true);
			User userData = TabDialog.CurrentUser;

			// Let's check for allowed public entries.
            if (!userData.Rights.AllowPublicEntries.Value)
			{
				noteReadAccess.Enabled  = noteOwner.Enabled = true;
			}

			// Now, let's examine the owner and read only field to ensure that the
			// user associated with the action item can create action items in sync with
			// his/her user rights.

			if (!userData.Rights.AllowPrivateEntries.Value)
			{
				// If the user is not allowed to edit this item because they are non-owner and cannot alter
				// the privacy settings due to no "Assign Private To Others right, set the combo boxes to the 
				// correct entry, and disable the combo boxes.

				noteOwner.Items.Clear();
				noteReadAccess.Items.Clear();
				// Now, let's add only public items to the private access and read access combo boxes.
				for(int i = 0; i < ownerOptionList.Count; i++)
				{
					if(((Valraria.Data.Option)ownerOptionList[i]).DisplayValue == "Public")
					{
						ListItem item = new ListItem (((Valraria.Data.Option)ownerOptionList[i]).DisplayValue, 
							((Valraria.Data.Option)ownerOptionList[i]).FieldValue);
						
						noteOwner.Items.Add(item);
					}
				}

				for(int i = 0; i < readAOptionList.Count; i++)
				{
					if(((Valraria.Data.Option)readAOptionList[i]).DisplayValue == "Public")
					{
						ListItem item = new ListItem (((Valraria.Data.Option)readAOptionList[i]).DisplayValue, 
							((Valraria.Data.Option)readAOptionList[i]).FieldValue);
						
						noteReadAccess.Items.Add(item);
					}
				}
				
			}
			else
			{
				MaxData.BindOptionList(noteOwner, ownerOptionList);
				MaxData.BindOptionList(noteReadAccess, readAOptionList);
			}
			// Preselects the current user in read access when the bound list holds an item whose
			// value equals the user's key.
			ListItem justAdded = noteReadAccess.Items.FindByValue(TabDialog.CurrentUser.Key);

			if (justAdded != null)
				justAdded.Selected = true;

			// Maps the current entry's object type to a category filter. Types 3 and 2 keep their
			// own value, types 1, 10, 11 and 12 share filter 1, and any other type stays at 0.
			int cat = 0;
			switch (ObjectType.GetObjectType(TabDialog.CurrentEntryKey))
			{
				case 3:
					cat = 3;
					break;
				case 2:
					cat = 2;
					break;
				case 1:
				case 10:
				case 11:
				case 12:
					cat = 1;
					break;
			}
			OptionList categoryOptionList = oAccess.ReadList( note.Category.OptionListId,
				note.Category.FieldName, note.Category.Value, cat);
			MaxData.BindOptionList(noteCategory, categoryOptionList);
			// The empty first item means no category is chosen unless the user picks one or a
			// saved value is restored.
			noteCategory.Items.Insert(0, string.Empty);
		}


		#endregion Event methods

		// saves the data within the content aspect of this control.
		public override bool SaveData()
		{
			Hashtable controlsData = TabDialog.MainContentDataStorage; 

			SaveControlData(noteText.UniqueID, noteText.Text, controlsData);
			SaveControlData(noteCategory.UniqueID, noteCategory.SelectedValue, controlsData);
			SaveControlData(noteReadAccess.UniqueID, noteReadAccess.SelectedValue, controlsData);
			SaveControlData(noteOwner.UniqueID, noteOwner.SelectedValue, controlsData);

			// This always reports success because nothing here is validated.
			return true;
		}

		protected string interfaceStringDetails = "";
		protected string interfaceStringFullAccess = "";
		protected string interfaceStringReadAccess = "";
		protected string interfaceStringCategory = "";
		
		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings comes first so the interface strings and m_StrResMgr exist before
		/// the base Init and the later Page_Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
	}
}
