namespace Valraria.Employee.Dialogs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using Valraria.Utility;
	using Valraria.Data;
	using RenvaZa;
	/// <summary>
	/// This class handles the add/modify favorites list popup dialog. This dialog sets the properties
	/// for an existing or new favorites list.
	/// </summary>
	public partial class FavoriteListsProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label labelFullAccess;
		protected System.Web.UI.WebControls.DropDownList fieldFullAccess;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label labelReadAccess;
		protected System.Web.UI.WebControls.DropDownList fieldReadAccess;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;

		private const int DATATYPE_ABENTRY = 0;
		private const int DATATYPE_CSCASE = 1;
		
		private RenvaZa.StrResourceMgr m_StrResMgr;
		private AddressBookMaster addressBookMaster;
		private FavoriteListAccess oFavoriteListAccess;
		private OptionAccess oOptionAccess;
		private UserAccess userAccess;
		private GroupAccess groupAccess;

		private string m_sMode;
		private string m_sKey = "";
		private int m_iDataType;
		private const int OPTIONLIST_OWNER_SPECIAL = 22061; // Special - everyone and current owner value
		private int readOnlyMode = 0; // 0 for read/write mode, 1 for read maode.
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringWait = "";
		protected string interfaceStringFavListDetails = "";
		protected string interfaceStringName = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringOwner = "";
		protected string interfaceStringFullAccess = "";
		protected string interfaceStringReadAccess = "";

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get	{	return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}
		
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		private OptionList optList;
		private OptionList optReadList;
		
		private void SetInterfaceStrings()
		{
			m_StrResMgr				= (StrResourceMgr) Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "" );
			interfaceStringWait = m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "" );
			interfaceStringFavListDetails = m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_FAV_LIST_DETAILS" );
			interfaceStringName		= m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_COL_SETUP_NAME" );
			interfaceStringDescription = m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_COL_SETUP_DESCRIPTION" );
			interfaceStringOwner	= m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_FAV_LIST_OWNER" );
			interfaceStringFullAccess = m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_COL_SETUP_FULL_ACCESS" );
			interfaceStringReadAccess = m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_COL_SETUP_READ_ACCESS" );

			OkButton.Text			= m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_DIALOG_OK" );
			CancelButton.Text		= m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_DIALOG_CANCEL" );
			DataBind();
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (DoGeneralSettingsOnLoad() && !IsPostBack)
			{
				PopulateForm();
			}
		}

		/// <summary>
		/// Does general settings on page load: reads querystring parms, opens database, sets labels, etc.
		/// </summary>
		/// <returns>true if initialized, false otherwise.</returns>
		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				string loginString = Session["loginString"].ToString();

				addressBookMaster = (AddressBookMaster) Session["maxAb"];
				oFavoriteListAccess = addressBookMaster.CreateFavoriteListAccess( loginString );
				oOptionAccess = addressBookMaster.CreateOptionAccess( loginString );
				oOptionAccess.SetSortedUserList( Session["__optionAccessUserCache"] );
				Session["__optionAccessUserCache"] = oOptionAccess.GetSortedUserList();
				userAccess = addressBookMaster.CreateUserAccess( loginString );
				groupAccess = addressBookMaster.CreateGroupAccess( loginString );
				Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

				string scriptString = @"<script language=""JavaScript"">
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
				RegisterStartupScript( "allowPostback", scriptString );

				string selectedValuesInit = @"<script language=""JavaScript"">
					function copySelectedValues() {
						var callee = dialogArguments;
						var myhidden = callee.document.getElementById('hidSelectedValues').value;
						document.getElementById('hidSelectedValues').value = myhidden;
					}
					</script>";
				RegisterStartupScript( "selectedValues", selectedValuesInit );

				RegisterStartupScript( "checkForMandatoryName", 
					"<script language=\"JavaScript\">function checkForMandatoryName(){bOk = false; " +
					"if ('' == document.getElementById('txtName').value){alert('The Name field is mandatory for a Favorite List.');} " +
					"else {bOk = true;} return bOk;}</script>" );

				// The description of the favorites list can't be greater than 2047 characters.
				RegisterStartupScript( "checkForDescriptionCharacterCount", 
					"<script language=\"JavaScript\">function checkForDescriptionCharacterCount(){bOk = false; " +
					"if (2047 < document.getElementById('txtDescription').value.length){alert('The Description field cannot have a length greater than 2047 characters.');} " +
					"else {bOk = true;} return bOk;}</script>" );

				RegisterStartupScript( "onOkButton", "<script language=\"JavaScript\">" +
						"function onOkButton(){" +
						"showWaitMessage ( 'Please wait...' ); " +
						"bOk = false; copySelectedValues(); if (checkForMandatoryName() && checkForDescriptionCharacterCount()){bOk = true;} else {unShowWaitMessage();} return allowPostback(bOk);}</script>" );

				string okClick = "onOkButton();";
				string cancelClick = "window.close();";

				OkButton.Attributes.Add( "onclick", okClick );
				CancelButton.Attributes.Add( "onclick", cancelClick );
			}
			catch ( UnauthorizedAccessException )
			{
				StaticClasses.JavaScript.CloseWindow( this, "sessionexpired" );
				return false;
			}
			catch ( Exception )
			{
				StaticClasses.JavaScript.CloseWindow( this, "exception" );
				return false;
			}

			m_sMode = "";
			m_sKey = "";
			m_iDataType = DATATYPE_ABENTRY;

			try
			{
				if ( 0 == Request.QueryString["usgctx"].ToString().CompareTo( "1" ) )
				{
					m_iDataType = DATATYPE_CSCASE;
				}
				else
				{
					m_iDataType = DATATYPE_ABENTRY;
				}
			}
			catch ( Exception )
			{
				m_iDataType = DATATYPE_ABENTRY;
			}

			try
			{
				m_sMode = Request.QueryString["mode"].ToString();
			}
			catch ( Exception )
			{
			}

			try
			{
				// Replace any occurrences of &plus; with a plus sign.
				m_sKey = Server.UrlDecode( Request.QueryString["key"].ToString() ).Replace( "&plus;", "+" );

				if ( 0 == m_sKey.IndexOf("READ") )
				{
					readOnlyMode = 1;
					txtName.Enabled = false;
					txtDescription.Enabled = false;
					fieldFullAccess.Enabled = false;
					fieldReadAccess.Enabled = false;
					OkButton.Enabled = false;

					m_sKey = m_sKey.Substring(4, m_sKey.Length-4);
				}
				else if ( ( 0 == m_sKey.IndexOf("FULL") ) || ( 0 == m_sKey.IndexOf("NOAC") ) )
				{
					m_sKey = m_sKey.Substring(4, m_sKey.Length-4);
				}
			}
			catch ( Exception )
			{
			}

			return true;
		}

		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();

			OkButton.Click += new EventHandler(OkButton_Click);
			CancelButton.Click += new EventHandler(CancelButton_Click);

			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Do a search for favorite list names and make sure that there is not an existing name by
		/// this name.  If this is an edit, We actually check all other key's besides the current key
		/// so we can see if any of the other names match
		/// </summary>
		/// <returns>
		/// true if this name is unique, false otherwise; an alert dialog message is displayed if a
		///  favorite list with this name already exists.</returns>
		private bool CheckName()
		{
			// check that anything has been entered in the textbox
			if (txtName.Text.Length < 1)
				return false;

			FavoriteListList favoriteListList;

			string entityKey = String.Empty;
			if ( m_iDataType == DATATYPE_ABENTRY )
			{
				AbEntry abEntry = new AbEntry();
				entityKey = abEntry.Key;
			}
			else if ( DATATYPE_CSCASE == m_iDataType )
			{
				CSCase cscase = new CSCase();
				entityKey = cscase.Key;
			}
			favoriteListList = oFavoriteListAccess.ReadList( Search.KEY( entityKey ) );
			foreach (FavoriteList favoriteList in favoriteListList)
			{
				if ( txtName.Text.Trim().CompareTo( favoriteList.Name.Value.Trim() ) == 0 && favoriteList.Key != m_sKey )
				{
					// Bad! There are more favorites list with the same name!
					SessionVars.Alert( this, m_StrResMgr.GetString( (int) StrTableId.MISCELLANEOUS_STRINGS_TABLE, "GEN_EXP_FAV_LIST_NAME_EXISTS" ) );
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Event handler.  If mode is "ADD", this creates a new favorites list and adds any selected
		/// entries to it.  Otherwise, this updates the properties of the favorite list with the current key.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if ( CheckName() )
			{
				if ( m_sMode.CompareTo("ADD") == 0 )
				{
					ArrayList selectedAddressBookEntryKeys = new ArrayList();

					if ( 0 < hidSelectedValues.Value.Length )
					{
						string[] abEntryKeys = hidSelectedValues.Value.Split( "|".ToCharArray() );
						foreach( string p in abEntryKeys )
						{
							selectedAddressBookEntryKeys.Add(p);
						}
					}
					else if ( DATATYPE_ABENTRY == m_iDataType )
					{
						selectedAddressBookEntryKeys = SessionVars.GetArrayListOfAddressBookKeys(Session);
					}
					else if ( DATATYPE_CSCASE == m_iDataType )
					{
						selectedAddressBookEntryKeys = SessionVars.GetArrayListOfCSCaseKeys(Session);
					}

					string entityKey = String.Empty;
					if ( m_iDataType == DATATYPE_ABENTRY )
					{
						AbEntry abEntry = new AbEntry();
						entityKey = abEntry.Key;
					}
					else if ( DATATYPE_CSCASE == m_iDataType )
					{
						CSCase cscase = new CSCase();
						entityKey = cscase.Key;
					}
					FavoriteList favoriteList = new FavoriteList( entityKey );
					favoriteList.SetFieldLabels();
					favoriteList.Name.Value = txtName.Text;

					if ( fieldFullAccess.SelectedValue.ToString().Length == 0 )
					{
						favoriteList.Owner.Value = "";
					}
					else if ( 0 != fieldFullAccess.SelectedValue.ToString().CompareTo("*") )
					{
						favoriteList.Owner.Value = fieldFullAccess.SelectedValue.ToString();
					}

					if ( fieldReadAccess.SelectedValue.ToString().Length == 0 )
					{
						favoriteList.ReadAccess.Value = "";
					}
					else if ( 0 != fieldReadAccess.SelectedValue.ToString().CompareTo("*") )
					{
						favoriteList.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();
					}

					oFavoriteListAccess.Insert(favoriteList);

					oFavoriteListAccess.SetDescription( favoriteList.Key, txtDescription.Text );

					if (selectedAddressBookEntryKeys.Count > 0)
					{
						oFavoriteListAccess.AddEntriesToFavoriteList(favoriteList.Key, selectedAddressBookEntryKeys);
					}
					// set favorite list new key so we can go there after popup closes
					Session["favoriteListNewListKey"] = favoriteList.Key;
					StaticClasses.JavaScript.CloseWindow( this, favoriteList.Key );
				}
				else
				{
					string entityKey = String.Empty;
					if ( m_iDataType == DATATYPE_ABENTRY )
					{
						AbEntry abEntry = new AbEntry();
						entityKey = abEntry.Key;
					}
					else if ( DATATYPE_CSCASE == m_iDataType )
					{
						CSCase cscase = new CSCase();
						entityKey = cscase.Key;
					}
					FavoriteListList favoriteListList = oFavoriteListAccess.ReadList( Search.KEY( entityKey ) );
					foreach (FavoriteList favoriteList in favoriteListList)
					{
						if ( favoriteList.Key.CompareTo( m_sKey ) == 0 )
						{
							if ( txtName.Text.Length > 0 )
							{
								favoriteList.Name.Value = txtName.Text;
							}

							if ( fieldFullAccess.SelectedValue.ToString().Length == 0 )
							{
								favoriteList.Owner.Value = "";
							}
							else if ( 0 != fieldFullAccess.SelectedValue.ToString().CompareTo("*") )
							{
								favoriteList.Owner.Value = fieldFullAccess.SelectedValue.ToString();
							}

							if ( fieldReadAccess.SelectedValue.ToString().Length == 0 )
							{
								favoriteList.ReadAccess.Value = "";
							}
							else if ( 0 != fieldReadAccess.SelectedValue.ToString().CompareTo("*") )
							{
								favoriteList.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();
							}

							oFavoriteListAccess.Update(favoriteList);

							oFavoriteListAccess.SetDescription( favoriteList.Key, txtDescription.Text );

							StaticClasses.JavaScript.CloseWindow( this, favoriteList.Key );
							break;
						}
					}
				}
			}
			return;
		}

		/// <summary>
		/// Event handler for when the CancelButton is clicked.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}
		
		#region Private methods

		/// <summary>
		/// Static method used by other methods to decorate labels with the proper prompt.
		/// </summary>
		private static void DecorateLabel(System.Web.UI.WebControls.Label label, MxField field)
		{
			if (label != null)
			{
				if (field != null)
					label.Text = field.FieldLabel;

				label.Text += ":";
				label.CssClass = "toolbar_text";
			}
		}

		/// <summary>
		/// This method loads and sets up an options list dropdown box by binding the option list to it
		/// and selecting the item matching the given value.  In the instance that the valraria
		/// database has a value that is not in the option list, this method appends it to the option list.
		/// </summary>
		/// <param name="optList">an OptionList object holding the options.</param>
		/// <param name="dropDownList">a dropDownList control where the options will be displayed.</param>
		/// <param name="textValue">a textValue that will set to the selected item based on this value.</param>
		private void FillCombo(OptionList optList, System.Web.UI.WebControls.DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList( dropDownList, optList );

			// we'll set the selected index to the one that already exists
			ListItem item = dropDownList.Items.FindByText(textValue);
			if (item != null)
			{
				// fix for 26387 set original record value
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
			}
			else
			{
				// if this is part of the option items, add it and set it to selected
				if (textValue.Trim() != "")
				{
					dropDownList.Items.Add(new ListItem(textValue, "*"));
					item = dropDownList.Items.FindByText(textValue);
					dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
				}
			}
		}
		#endregion
	}
}
