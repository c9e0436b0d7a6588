using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using RenvaZa;
using Valraria.Structures;
using Valraria.Web.UI;
using Valraria.Data;
using MaxCommon = Valraria.Common.ValrariaCommon;
using MaxLogic = Valraria.Logic;
using MaxNavigation = Valraria.Navigation;
using MaxEnterprise = Valraria.Enterprise;

using CustomExtensions;

public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
	private StrResourceMgr m_StrResMgr;

	private const string UdfItemSessionVarID = "UdfItemStorage";

	//Used to separate the nodes regarding the move UP or down in Folder configurations
	private const char CHECKEDNODESSEPARATOR = '|';

	#region Page Controls
	protected PlaceHolder ScriptPlaceHolder;
	protected ScriptManager ScrManager;
	protected System.Web.UI.WebControls.Image SectionImage;
	protected Label SectionTitle;
	protected Label SectionSubTitle;
	protected UpdatePanel SectionSubTitlePanel;
	protected Table HomePageTable;
	protected View HomePage;
	protected HiddenField UdfTreeViewEnabledFlag;
	protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedTreeNodeValuePath;
	protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentTableElemText;
	protected System.Web.UI.HtmlControls.HtmlInputHidden NewlyCreatedNodeValue;
	protected ImageLinkButton AddFieldButton;
	protected System.Web.UI.HtmlControls.HtmlGenericControl AddFieldDDMenu;
	protected ImageLinkButton AddFolderButton;
	protected ImageLinkButton AddAlphanumericButton;
	protected ImageLinkButton AddNumericButton;
	protected ImageLinkButton AddDateButton;
	protected ImageLinkButton AddTableButton;
	protected ImageLinkButton SaveAsButton;
	protected ImageLinkButton ItemsButton;
	protected ImageLinkButton DeleteUdfButton;
	protected ImageLinkButton MoveUpButton;
	protected ImageLinkButton MoveDownButton;
	protected ImageLinkButton MoveToButton;
	protected View UdfButtonView;
	protected Label DeleteUdfConfirmLabel;
	protected ImageLinkButton DeleteUdfYesButton;
	protected ImageLinkButton DeleteUdfNoButton;
	protected View DeleteUdfConfirmView;
	protected Label ManipulateUdfConfirmLabel;
	protected ImageLinkButton ManipulateUdfCancelButton;
	protected View ManipulateUdfConfirmView;
	protected MultiView UdfButtonsMultiView;
	protected Label lblName;
	protected Label lblType;
	protected Label lblReqBy;
	protected TreeView UdfTreeView;
	protected ImageLinkButton AddFieldButton2;
	protected System.Web.UI.HtmlControls.HtmlGenericControl AddFieldDDMenu2;
	protected ImageLinkButton AddFolderButton2;
	protected ImageLinkButton AddAlphanumericButton2;
	protected ImageLinkButton AddNumericButton2;
	protected ImageLinkButton AddDateButton2;
	protected ImageLinkButton AddTableButton2;
	protected ImageLinkButton SaveAsButton2;
	protected ImageLinkButton ItemsButton2;
	protected ImageLinkButton DeleteUdfButton2;
	protected ImageLinkButton MoveUpButton2;
	protected ImageLinkButton MoveDownButton2;
	protected ImageLinkButton MoveToButton2;
	protected View UdfButtonView2;
	protected Label DeleteUdfConfirmLabel2;
	protected ImageLinkButton DeleteUdfYesButton2;
	protected ImageLinkButton DeleteUdfNoButton2;
	protected View DeleteUdfConfirmView2;
	protected Label ManipulateUdfConfirmLabel2;
	protected ImageLinkButton ManipulateUdfCancelButton2;
	protected View ManipulateUdfConfirmView2;
	protected MultiView UdfButtonsMultiView2;
	protected Panel MainUdfPanel;
	protected ImageLinkButton MoveUpUdfItemButton;
	protected ImageLinkButton MoveDownUdfItemButton;
	protected ImageLinkButton DeleteUdfItemButton;
	protected ImageLinkButton CancelUdfItemButton;
	protected View UdfItemButtonView;
	protected Label DeleteUdfItemConfirmLabel;
	protected ImageLinkButton DeleteUdfItemYesButton;
	protected ImageLinkButton DeleteUdfItemNoButton;
	protected View DeleteUdfItemConfirmView;
	protected MultiView UdfItemButtonsMultiView;
	protected TreeView UdfItemTreeView;
	protected ImageLinkButton MoveUpUdfItemButton2;
	protected ImageLinkButton MoveDownUdfItemButton2;
	protected ImageLinkButton DeleteUdfItemButton2;
	protected ImageLinkButton CancelUdfItemButton2;
	protected View UdfItemButtonView2;
	protected Label DeleteUdfItemConfirmLabel2;
	protected ImageLinkButton DeleteUdfItemYesButton2;
	protected ImageLinkButton DeleteUdfItemNoButton2;
	protected View DeleteUdfItemConfirmView2;
	protected MultiView UdfItemButtonsMultiView2;
	protected Panel UdfItemPanel;
	protected UpdatePanel MainUdfForm;
	protected Label UdfItemFormLabel;
	protected ImageLinkButton UdfItemSubmitButton;
	protected ImageLinkButton UdfItemCancelButton;
	protected Label Label3;
	protected Label lblItemName;
	protected TextBox UdfItemName;
	protected Label UdfItemDuplicateNameWarning;
	protected Label lblCreationDetails;
	protected Label lblItemCreator;
	protected DropDownList UdfItemCreator;
	protected Label lblItemRequestedBy;
	protected DropDownList UdfItemRequestedBy;
	protected CheckBox UdfItemInactive;
	protected Table Table2;
	protected Panel UdfItemUpdatePanel;
	protected Label UdfAlphanumericFormLabel;
	protected ImageLinkButton UdfAlphanumericSubmitButton;
	protected ImageLinkButton UdfAlphanumericCancelButton;
	protected Table Table3;
	protected Label lblFldProp;
	protected Label lblFolderName;
	protected TextBox UdfAlphanumericParentFolder;
	protected Label lblAlphanumericName;
	protected TextBox UdfAlphanumericName;
	protected Label UdfAlphanumericDuplicateNameWarning;
	protected Label lblFldMaybeAdded;
	protected CheckBox UdfAlphanumericAddedToCompany;
	protected CheckBox UdfAlphanumericAddedToIndividual;
	protected CheckBox UdfAlphanumericAddedToContact;
	protected TableRow UdfAlphanumericAbEntrySettings;
	protected Label UdfAlphanumericMustSelectClientType;
	protected Label Label1;
	protected CheckBox UdfAlphanumericMandatory;
	protected CheckBox UdfAlphanumericEncrypted;
	protected CheckBox UdfAlphanumericInactive;
	protected Label UdfAlphanumericInactiveError;
	protected Label lblAlphanumericMaximumCharacters;
	protected TextBox UdfAlphanumericMaximumCharacters;
	protected Label UdfAlphanumericMaxCharsValidator;
	protected Label lblAccessRight;
	protected Label lblAlphanumericOwner;
	protected DropDownList UdfAlphanumericOwner;
	protected Label lblAlphanumericReadAccess;
	protected DropDownList UdfAlphanumericReadAccess;
	protected Label lblCreationDetails1;
	protected Label lblAlphanumericCreator;
	protected DropDownList UdfAlphanumericCreator;
	protected Label lblAlphanumericRequestedBy;
	protected DropDownList UdfAlphanumericRequestedBy;
	protected Label lblAlphanumericDescription;
	protected TextBox UdfAlphanumericDescription;
	protected Label UdfAlphanumericDescriptionLengthError;
	protected Panel UdfAlphanumericPanel;
	protected Label UdfNumericFormLabel;
	protected ImageLinkButton UdfNumericSubmitButton;
	protected ImageLinkButton UdfNumericCancelButton;
	protected Label lblFldProp1;
	protected Label lblFolderName1;
	protected TextBox UdfNumericParentFolder;
	protected Label lblNumericName;
	protected TextBox UdfNumericName;
	protected Label UdfNumericDuplicateNameWarning;
	protected Label lblFldMaybeAdded1;
	protected CheckBox UdfNumericAddedToCompany;
	protected CheckBox UdfNumericAddedToIndividual;
	protected CheckBox UdfNumericAddedToContact;
	protected TableRow UdfNumericAbEntrySettings;
	protected Label UdfNumericMustSelectClientType;
	protected Label lblAttribute;
	protected CheckBox UdfNumericMandatory;
	protected CheckBox UdfNumericInactive;
	protected Label UdfNumericInactiveError;
	protected Label lblNumericDecimalPlaces;
	protected TextBox UdfNumericDecimalPlaces;
	protected Label UdfNumericDecPlacesValidator;
	protected Label lblAccessRight1;
	protected Label lblNumericOwner;
	protected DropDownList UdfNumericOwner;
	protected Label lblNumericReadAccess;
	protected DropDownList UdfNumericReadAccess;
	protected Label lblCreationDetail;
	protected Label lblNumericCreator;
	protected DropDownList UdfNumericCreator;
	protected Label lblNumericRequestedBy;
	protected DropDownList UdfNumericRequestedBy;
	protected Label lblNumericDescription;
	protected TextBox UdfNumericDescription;
	protected Label UdfNumericDescriptionLengthError;
	protected Panel UdfNumericPanel;
	protected Label UdfDateFormLabel;
	protected ImageLinkButton UdfDateSubmitButton;
	protected ImageLinkButton UdfDateCancelButton;
	protected Label lblFldProp2;
	protected Label lblFolderName2;
	protected TextBox UdfDateParentFolder;
	protected Label lblDateName;
	protected TextBox UdfDateName;
	protected Label UdfDateDuplicateNameWarning;
	protected Label lblFldMaybeAdded2;
	protected CheckBox UdfDateAddedToCompany;
	protected CheckBox UdfDateAddedToIndividual;
	protected CheckBox UdfDateAddedToContact;
	protected TableRow UdfDateAbEntrySettings;
	protected Label UdfDateMustSelectClientType;
	protected TableCell TableCell2;
	protected TableRow TableRow1;
	protected Label lblAttribute2;
	protected CheckBox UdfDateIncludeInHotlist;
	protected CheckBox UdfDateAnnuallyRecurringEvent;
	protected CheckBox UdfDateRetainYear;
	protected CheckBox UdfDateMandatory;
	protected CheckBox UdfDateInactive;
	protected Label UdfDateInactiveError;
	protected Label lblAccessRight2;
	protected Label lblDateOwner;
	protected DropDownList UdfDateOwner;
	protected Label lblDateReadAccess;
	protected DropDownList UdfDateReadAccess;
	protected Label lblCreationDetails2;
	protected Label lblDateCreator;
	protected DropDownList UdfDateCreator;
	protected Label lblDateRequestedBy;
	protected DropDownList UdfDateRequestedBy;
	protected Label lblDateDescription;
	protected TextBox UdfDateDescription;
	protected Label UdfDateDescriptionLengthError;
	protected Panel UdfDatePanel;
	protected Label UdfTableFormLabel;
	protected ImageLinkButton UdfTableSubmitButton;
	protected ImageLinkButton UdfTableCancelButton;
	protected Label lblFldProp3;
	protected Label lblFolderName3;
	protected TextBox UdfTableParentFolder;
	protected Label lblTableName;
	protected TextBox UdfTableName;
	protected Label UdfTableDuplicateNameWarning;
	protected Label lblFldMaybeAdded3;
	protected CheckBox UdfTableAddedToCompany;
	protected CheckBox UdfTableAddedToIndividual;
	protected CheckBox UdfTableAddedToContact;
	protected TableRow UdfTableAbEntrySettings;
	protected Label UdfTableMustSelectClientType;
	protected TableCell TableCell3;
	protected TableRow TableRow2;
	protected Label lblAttribute3;
	protected CheckBox UdfTableMandatory;
	protected CheckBox UdfTableSingleSelection;
	protected CheckBox UdfTableInactive;
	protected Label UdfTableInactiveError;
	protected Label lblAccessRight3;
	protected Label lblTableOwner;
	protected DropDownList UdfTableOwner;
	protected Label lblTableReadAccess;
	protected DropDownList UdfTableReadAccess;
	protected Label lblCreationDetails3;
	protected Label lblTableCreator;
	protected DropDownList UdfTableCreator;
	protected Label lblTableRequestedBy;
	protected DropDownList UdfTableRequestedBy;
	protected Label lblTableDescription;
	protected TextBox UdfTableDescription;
	protected Label UdfTableDescriptionLengthError;
	protected Panel UdfTablePanel;
	protected Label UdfFolderFormLabel;
	protected ImageLinkButton UdfFolderSubmitButton;
	protected ImageLinkButton UdfFolderCancelButton;
	protected Label lblFolderProp;
	protected Label lblParentFolder;
	protected TextBox UdfFolderParentFolder;
	protected Label lblFolderName4;
	protected TextBox UdfFolderName;
	protected CheckBox UdfFolderInactive;
	protected System.Web.UI.HtmlControls.HtmlInputHidden UdfFolderContainsMandatoryFlag;
	protected Label UdfFolderContainsMandatoryError;
	protected Label UdfFolderDuplicateNameWarning;
	protected Panel UdfFolderPanel;
	protected Label UdfMoveToFormLabel;
	protected ImageLinkButton UdfMoveToSubmitButton;
	protected ImageLinkButton UdfMoveToCancelButton;
	protected Label lblFldProp4;
	protected Label lblMoveToName;
	protected TextBox UdfMoveToName;
	protected Label lblFolder;
	protected DropDownList UdfMoveToFolder;
	protected System.Web.UI.HtmlControls.HtmlInputHidden UdfMoveToMandatory;
	protected Label UdfMoveToWarning;
	protected Panel UdfMoveToPanel;
	protected UpdatePanel UdfForm;
	protected View UDFView;
	protected MultiView UDFsMultiView;
	#endregion
	
	/// <summary>
	/// These accessors cast the context objects and throw InvalidCastException if the types differ.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
	protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

	#region Page Events

	// By default, any ImageLinkButton which you click on the page triggers two postbacks - 
	// once through the OnClick JS baked into the link, and once through the OnCommand event.
	// Both click events (i.e. the OnClick JS and the OnCommand event) are being preserved here,
	// and the OnCommand event uses the value of the ShouldPerformCommand below to check whether 
	// to bother executing. This is to preserve backward compatibility with web methods which 
	// have already been using the OnClick event.
	//
	// In short, all future pages should simply use the OnCommand event to handle clicks.
	private bool ShouldPerformCommand()
	{
		// Only the exact string "Y" counts as enabled. An empty or any other flag value tells the
		// OnCommand handler to skip.
		return (UdfTreeViewEnabledFlag.Value == "Y");
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		UdfItemCreator.Attributes.Add("onChange", "onChangeComboOwner();");
		UdfAlphanumericCreator.Attributes.Add("onChange", "onChangeComboOwner();");
		UdfNumericCreator.Attributes.Add("onChange", "onChangeComboOwner();");
		UdfDateCreator.Attributes.Add("onChange", "onChangeComboOwner();");
		UdfTableCreator.Attributes.Add("onChange", "onChangeComboOwner();");
		UdfMoveToFolder.Attributes.Add("onChange", "MoveToCheckMandatorValue()");

        // Hide the subtitle.
        // [#843053] - The Root Node of the UDF Tree View lets the user know how the folder structures should be arranged.
        //             The initial section subtitle also makes the Udf Tab looks misaligned. Thus, I make an executive 
        //             decision to hide the subtitle.
        SectionSubTitle.Visible = false;
        // Both the label and its update panel are hidden, so no empty panel space remains.
        SectionSubTitlePanel.Visible = false;

		// Cache hand-off, event wiring, combo binding and button rights all run on the first
		// request only and are not repeated on postback.
		if (!IsPostBack)
		{
			// 
			// From the cache retrieve the profile of the user currently logged in this particular session.
			// Check if a message was passed. Not null means yes. This is a means of message passing 
			// between modules avoiding the use of a session variable.
			//
			if (ApplicationInstance.InternalCache[MaxAdminSharedFunctions.LOGGEDINUSERPROFILE +
				Request.UserHostName] != null)
			{
				// Assign to a session variable.
				UdfViewObject.Session[MaxAdminSharedFunctions.LOGGEDINUSERPROFILE] =
					ApplicationInstance.InternalCache[MaxAdminSharedFunctions.LOGGEDINUSERPROFILE +
					Request.UserHostName] as GenProfile;

				// Both node styles are reset when the profile is picked up from the cache.
				UdfTreeView.SelectedNodeStyle.Reset();
				UdfTreeView.NodeStyle.Reset();

				// Remove the message from the cache.
				ApplicationInstance.UncacheData(MaxAdminSharedFunctions.LOGGEDINUSERPROFILE +
					Request.UserHostName);
			}

			// Button rights are evaluated last, after the combo setup. That setup also calls
			// GetUdfTreeXML before the tree nodes are walked.
			DefineControlEvents();
			InitializeComboBoxes();
			// One list is shared by the whole recursion and is only filled when the selected node
			// is found.
			List<ImageLinkButton> buttons = new List<ImageLinkButton>();  
			foreach (TreeNode node in UdfTreeView.Nodes)
				AuthorizeLinkButtonRights(UdfTreeView, node, buttons);

		}
		else
		{
			// The name is read from the request key equal to lblMoveToName's ID, not its UniqueID.
			// Client script must post that key, or the textbox ends up empty.
			if(Request[this.UdfMoveToFolder.UniqueID] != null)
				// When the Move To Folder is changed,
				// refresh the Name textbox to reflect
				// the name of the node being moved.
				UdfMoveToName.Text= Request[this.lblMoveToName.ID];
			
		}
	}

	private void DefineControlEvents()
	{
		// Defines the control events for all button controls.
		AddFieldDDMenu.Attributes.Add("onMouseOut", "mOut(this);");
		AddFieldDDMenu.Attributes.Add("onMouseOver", "mOver(this);");

		// ClientID is used because the rendered element id differs from the server ID inside
		// naming containers.
		AddFieldButton.Attributes.Add("onClick", "showMenu(event,'" + AddFieldDDMenu.ClientID + "',1);");
		AddFolderButton.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeFolder + ");");
		AddFolderButton.OnClientClick = "AddField(" + (int)EFieldType.eFldTypeFolder + ");";
		AddAlphanumericButton.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeAlphanumeric + ");");
		AddNumericButton.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeFloat + ");");
		AddDateButton.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeDateRecurring + ");");
		AddTableButton.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeTable + ");");
		SaveAsButton.Attributes.Add("onClick", "fnSaveAs();");
		ItemsButton.Attributes.Add("onClick", "LoadItems();");
		DeleteUdfButton.Attributes.Add("onClick", "DeleteUdfButton_Click();");
		// The EUDFAction value is passed to client script as a quoted numeric string.
		MoveUpButton.Attributes.Add("onClick", "MoveButton_Click(\"" + (int)EUDFAction.Promote + "\");");
		MoveDownButton.Attributes.Add("onClick", "MoveButton_Click(\"" + (int)EUDFAction.Demote + "\");");
		MoveToButton.Attributes.Add("onClick", "MoveToButton_Click();");
		DeleteUdfYesButton.Attributes.Add("onClick", "DeleteUdfYesButton_Click();");
		DeleteUdfNoButton.Attributes.Add("onClick", "DeleteUdfView_Click();");

		AddFieldButton2.Attributes.Add("onMouseOut", "mOut(this);");
		AddFieldButton2.Attributes.Add("onMouseOver", "mOver(this);");

		AddFieldButton2.Attributes.Add("onClick", "showMenu(event,'" + AddFieldDDMenu2.ClientID + "',1);");
		AddFolderButton2.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeFolder + ");");
		AddFolderButton2.OnClientClick = "AddField(" + (int)EFieldType.eFldTypeFolder + ");";
		AddAlphanumericButton2.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeAlphanumeric + ");");
		AddNumericButton2.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeFloat + ");");
		AddDateButton2.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeDateRecurring + ");");
		AddTableButton2.Attributes.Add("onClick", "AddField(" + (int)EFieldType.eFldTypeTable + ");");
		SaveAsButton2.Attributes.Add("onClick", "fnSaveAs();");
		ItemsButton2.Attributes.Add("onClick", "LoadItems();");
		DeleteUdfButton2.Attributes.Add("onClick", "DeleteUdfButton_Click();");
		MoveUpButton2.Attributes.Add("onClick", "MoveButton_Click(\"" + (int)EUDFAction.Promote + "\");");
		MoveDownButton2.Attributes.Add("onClick", "MoveButton_Click(\"" + (int)EUDFAction.Demote + "\");");
		MoveToButton2.Attributes.Add("onClick", "MoveToButton_Click();");
		DeleteUdfYesButton2.Attributes.Add("onClick", "DeleteUdfYesButton_Click();");
		DeleteUdfNoButton2.Attributes.Add("onClick", "DeleteUdfView_Click();");

		// The item-selection OK button is created only if the page does not already have it. It is
		// placed in the ItemSelectionOkButton placeholder inside the ItemSelectionModalPopup
		// update panel. Both casts throw if either control is missing or of another type.
		if (((ImageLinkButton)FindControl("ItemSelectionSubmitButton")) == null)
		{
			ImageLinkButton _ItemSelectionSubmitButton = new ImageLinkButton();
			Control _ItemSelectionOkButton =
				((PlaceHolder)((UpdatePanel)FindControl("ItemSelectionModalPopup")).FindControl("ItemSelectionOkButton"));
			_ItemSelectionSubmitButton.ID = "ItemSelectionSubmitButton";
			_ItemSelectionSubmitButton.ImageOverUrl = "OK_over.gif";
			_ItemSelectionSubmitButton.ImageUrl = "OK.gif";
			_ItemSelectionSubmitButton.AltText = GetStringResource("OKButtonAltText");
			_ItemSelectionOkButton.Controls.Add(_ItemSelectionSubmitButton);
		}

		// Item selection
		(UDFsMultiView.FindControl("ItemSelectionSubmitButton") as ImageLinkButton).Attributes.Add("onClick", "UdfItemButtonClick('" + ImageLinkButton.BTN_CLICKED + "');");

		// UDF Item
		DeleteUdfItemButton.Attributes.Add("onClick", "DeleteUdfItemButton_Click();");
		DeleteUdfItemYesButton.Attributes.Add("onClick", "DeleteUdfItemYesButton_Click();");
		DeleteUdfItemNoButton.Attributes.Add("onClick", "DeleteUdfItemNoButton_Click();");

		MoveUpUdfItemButton.Attributes.Add("onClick", "MoveUpUdfItemButton_Click();");
		MoveDownUdfItemButton.Attributes.Add("onClick", "MoveDownUdfItemButton_Click();");

		UdfItemCancelButton.Attributes.Add("onClick", "CancelUdfItemButton_Click();");
		CancelUdfItemButton.Attributes.Add("onClick", "CancelUdfItemButton_Click();");

		DeleteUdfItemButton2.Attributes.Add("onClick", "DeleteUdfItemButton_Click();");
		DeleteUdfItemYesButton2.Attributes.Add("onClick", "DeleteUdfItemYesButton_Click();");
		DeleteUdfItemNoButton2.Attributes.Add("onClick", "DeleteUdfItemNoButton_Click();");

		MoveUpUdfItemButton2.Attributes.Add("onClick", "MoveUpUdfItemButton_Click();");
		MoveDownUdfItemButton2.Attributes.Add("onClick", "MoveDownUdfItemButton_Click();");

		CancelUdfItemButton2.Attributes.Add("onClick", "CancelUdfItemButton_Click();");

		//UDF Alphanumeric
		UdfAlphanumericCancelButton.Attributes.Add("onClick", "displayMainPanel();");

		// UDF Numeric
		UdfNumericCancelButton.Attributes.Add("onClick", "displayMainPanel();");

		// UDF Date
		UdfDateCancelButton.Attributes.Add("onClick", "displayMainPanel();");

		// UDF Table
		UdfTableCancelButton.Attributes.Add("onClick", "displayMainPanel();");

		// UDF Folder
		UdfFolderCancelButton.Attributes.Add("onClick", "displayMainPanel();");

		// UDF MoveTo
		UdfMoveToCancelButton.Attributes.Add("onClick", "displayMainPanel();");

		// The second toolbar copies its text from the first, so both confirmation labels always
		// match.
		DeleteUdfConfirmLabel.Text = GetStringResource("DeleteUdfConfirm");
		DeleteUdfConfirmLabel2.Text = DeleteUdfConfirmLabel.Text;

		ManipulateUdfConfirmLabel.Text = GetStringResource("ManipulateUdfConfirmText");
		ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
		// The manipulate-cancel buttons share the delete view's client handler.
		ManipulateUdfCancelButton.Attributes.Add("onClick", "DeleteUdfView_Click();");
		ManipulateUdfCancelButton2.Attributes.Add("onClick", "DeleteUdfView_Click();");

		DeleteUdfItemConfirmLabel.Text = GetStringResource("DeleteUdfItemConfirm");
		DeleteUdfItemConfirmLabel2.Text = DeleteUdfItemConfirmLabel.Text;
		
		this.UdfMoveToSubmitButton.Attributes.Add("onClick", "MoveToSubmitButton_Click()");
	}

	private void InitializeComboBoxes()
	{
		GetUdfTreeXML();
		GenUserAttributes userInfo = new GenUserAttributes();
		ListItem listItem;
		ListItemCollection allUsers = new ListItemCollection();
		
		// Define the user options for the Other User Attribute in the Alphanumeric Folder
		userInfo.intUserID = 0;
		userInfo.strUser = GetStringResource("ComboEntryNoUser");
		listItem = new ListItem(userInfo.strUser, userInfo.intUserID.ToString());
		listItem.Attributes.Add("title", userInfo.strUser);
		allUsers.Add(listItem);
		userInfo.intUserID = -1;
		userInfo.strUser = GetStringResource("ComboEntryAddedBy");
		listItem = new ListItem(userInfo.strUser, userInfo.intUserID.ToString());
		listItem.Attributes.Add("title", userInfo.strUser);
		allUsers.Add(listItem);
		userInfo.intUserID = -2;
		userInfo.strUser = GetStringResource("ComboEntryAssignedTo");
		listItem = new ListItem(userInfo.strUser, userInfo.intUserID.ToString());
		listItem.Attributes.Add("title", userInfo.strUser);
		allUsers.Add(listItem);
		userInfo.intUserID = -3;
		userInfo.strUser = GetStringResource("ComboEntryOwner");
		listItem = new ListItem(userInfo.strUser, userInfo.intUserID.ToString());
		listItem.Attributes.Add("title", userInfo.strUser);
		allUsers.Add(listItem);
		foreach(DBAccess.User user in DBAccess.UserCollection)
		{
			// Users with a non-positive ID are skipped so their values never clash with the four
			// fixed entries above.
			if (user.ID <= 0)
				continue;

			GenUserList userObject = new GenUserList(user.ID);

			userInfo.intUserID = userObject.intID;
			userInfo.strUser = userObject.strName;

			listItem = new ListItem(userObject.strName, userObject.intID.ToString());
			listItem.Attributes.Add("title", userObject.strName);
			allUsers.Add(listItem);
		}
		
		// Initialize the combo boxes
		UdfItemRequestedBy.DataSource = allUsers;
		UdfItemRequestedBy.DataBind();
		UdfItemCreator.DataSource = allUsers;
		UdfItemCreator.DataBind();
		UdfAlphanumericRequestedBy.DataSource = allUsers;
		UdfAlphanumericRequestedBy.DataBind();
		UdfAlphanumericOwner.DataSource = allUsers;
		UdfAlphanumericOwner.DataBind();
		UdfNumericRequestedBy.DataSource = allUsers;
		UdfNumericRequestedBy.DataBind();
		UdfNumericOwner.DataSource = allUsers;
		UdfNumericOwner.DataBind();
		UdfDateRequestedBy.DataSource = allUsers;
		UdfDateRequestedBy.DataBind();
		UdfDateOwner.DataSource = allUsers;
		UdfDateOwner.DataBind();
		UdfTableRequestedBy.DataSource = allUsers;
		UdfTableRequestedBy.DataBind();
		UdfTableOwner.DataSource = allUsers;
		UdfTableOwner.DataBind();

		// Sets the font name of all user combos to Arial Unicode MS
		//   and the font size to 2 (-2)
		setupComboBox(UdfItemRequestedBy);
		setupComboBox(UdfItemCreator);
		setupComboBox(UdfAlphanumericRequestedBy);
		setupComboBox(UdfAlphanumericOwner);
		setupComboBox(UdfNumericRequestedBy);
		setupComboBox(UdfNumericOwner);
		setupComboBox(UdfDateRequestedBy);
		setupComboBox(UdfDateOwner);
		setupComboBox(UdfTableRequestedBy);
		setupComboBox(UdfTableOwner);
	}

	#endregion

	#region Button Events

	protected void SaveAsUdf_OnCommand(object sender, CommandEventArgs e)
	{
		// The first flag passed here differs from the restore read further down, which passes
		// false for both flags.
		MaxEnterprise.IMaxCRUD imaxCrud = MaxAdminSharedFunctions.GetValrariaCRUD(this.ApplicationInstance);

		// Set copy to true to in effect save as a new set of UDFs
		List<GenericUDFFolderItem> listFolderItems = imaxCrud.ReadUDFFolderHierarchyTree(false, true);
		
		// Get all current node values.
		List<string> strCurrentNodeValue = GetCurrentNodeValue(true);

		// Temporarily remove the second level folders.
		List<GenericUDFFolderItem> newListFolderItems = new List<GenericUDFFolderItem>();

		foreach (TreeNode rootNode in UdfTreeView.Nodes)
		{
			// A root with no children stops the scan outright, so later roots are never examined.
			if (rootNode.ChildNodes.Count == 0)
				break;
			else
			{
				List<GenericUDFFolderItem> listChildItems = FindAllFolder(listFolderItems, rootNode.ChildNodes);
				if (listChildItems.Count > 0)
				{
					// Only the first matched item is kept, so the written list holds at most one
					// entry. If there is no match, an empty list is written.
					newListFolderItems.Add(listChildItems[0]);
					break;
				}
			}
		}

		imaxCrud.WriteUDFFolderHierarchyTree(newListFolderItems, true);
		
		// Restore the second level folders, regardless whether the
		// ReadUDFTreeHierarchy succeeded or not.  This is
		// to restore the changes in the UDFTree.
        List<GenericUDFFolderItem> tmp = imaxCrud.ReadUDFFolderHierarchyTree(false, false);
        RestoreChanges(tmp);

        // Set the selected node
        SetCheckedSelectedNode(strCurrentNodeValue);
	}
    
    protected void UdfFolderSubmitButton_OnCommand(object sender, CommandEventArgs e)
    {
        // Get the folder name.
        string folderName = UdfFolderName.Text.Trim();

        // Get the parent folder name.
        string parentFolderName = UdfFolderParentFolder.Text.Trim();

        // Get the added to company, individual and/or contact.
        List<bool> listAddedTo = new List<bool>();
        // For a folder this list holds a single value, the Inactive checkbox state.
        listAddedTo.Add(UdfFolderInactive.Checked);

        // Get all current node values.
        List<string> strCurrentNodeValue = GetCurrentNodeValue(false);

        // The newly created node value is embedded in the hidden filed NewlyCreatedNodeValue.  This needs to be stored in a 
        // list since it will be required for restoration on successful SaveChanges.
        List<string> strNewNodeValueList = new List<string>();
        // The new node value is filled in on the client before the postback. An empty hidden field
        // gives a list with one empty string.
        strNewNodeValueList.Add(this.NewlyCreatedNodeValue.Value);

        // Call the EditFolder function to create new folder.
        EditFolder(folderName, parentFolderName, -1, null, listAddedTo, strNewNodeValueList);

        // Select the current node.
        SetCheckedSelectedNode(strCurrentNodeValue);
    }


    protected void UdfAlphanumericSubmitButton_OnCommand(object sender, CommandEventArgs e)
    {
        // Get the folder name.
        string folderName = UdfAlphanumericName.Text.Trim();

        // Get the parent folder name.
        string parentFolderName = UdfAlphanumericParentFolder.Text.Trim();

        // Get the owner, attribute and/or access.
        List<int> listOwner = new List<int>();
        // Owner and read access are sent as SelectedIndex, not as the user ID in the item value.
        // The four fixed entries fill indexes 0 to 3, so index 1 means "added by" (ID -1) and
        // index 4 is the first real user.
        listOwner.Add(UdfAlphanumericOwner.SelectedIndex);

        List<int> listAttribute = new List<int>();
        // The receiver reads listAttribute by position: maximum characters, encrypted, standard
        // folder, mandatory, inactive. An empty box gives 0. Non-numeric text makes
        // Convert.ToInt32 throw FormatException, and a too-large number throws OverflowException.
        listAttribute.Add(UdfAlphanumericMaximumCharacters.Text.Trim().Length > 0 ? Convert.ToInt32(UdfAlphanumericMaximumCharacters.Text.Trim()) : 0);
        listAttribute.Add(UdfAlphanumericEncrypted.Checked ? 1 : 0);
        listAttribute.Add(UdfAlphanumericStandardFolder.Checked ? 1 : 0);
        listAttribute.Add(UdfAlphanumericMandatory.Checked ? 1 : 0);
        listAttribute.Add(UdfAlphanumericInactive.Checked ? 1 : 0);
        List<int> listAccess = new List<int>();
        listAccess.Add(UdfAlphanumericReadAccess.SelectedIndex);

        // Get all current node values.
        List<string> strCurrentNodeValue = GetCurrentNodeValue(false);

        // The newly created node value is embedded in the hidden filed NewlyCreatedNodeValue.  This needs to be stored in a 
        // list since it will be required for restoration on successful SaveChanges.
        List<string> strNewNodeValueList = new List<string>();
        strNewNodeValueList.Add(this.NewlyCreatedNodeValue.Value);

        // Call the EditField function to create new alphanumeric field.
        EditField(folderName, EFieldType.eFldTypeAlphanumeric, parentFolderName, -1, null, listOwner, listAccess,
            listAttribute, strNewNodeValueList, UdfAlphanumericDescription.Text.Trim(), true);

        // Select the current node.
        SetCheckedSelectedNode(strCurrentNodeValue);
    }

    protected void UdfNumericSubmitButton_OnCommand(object sender, CommandEventArgs e)
    {
        // Get the folder name.
        string folderName = UdfNumericName.Text.Trim();

        // Get the parent folder name.
        string parentFolderName = UdfNumericParentFolder.Text.Trim();

        // Get the owner, attribute and/or access.
        List<int> listOwner = new List<int>();
        listOwner.Add(UdfNumericOwner.SelectedIndex);

        List<int> listAttribute = new List<int>();
        // The positions are decimal places, standard folder, mandatory, inactive. Empty text gives
        // 0, and text that does not parse throws as it does for the alphanumeric form.
        listAttribute.Add(UdfNumericDecimalPlaces.Text.Trim().Length > 0 ? Convert.ToInt32(UdfNumericDecimalPlaces.Text.Trim()) : 0);
        listAttribute.Add(UdfNumericStandardFolder.Checked ? 1 : 0);
        listAttribute.Add(UdfNumericMandatory.Checked ? 1 : 0);
        listAttribute.Add(UdfNumericInactive.Checked ? 1 : 0);
        List<int> listAccess = new List<int>();
        listAccess.Add(UdfNumericReadAccess.SelectedIndex);

        // Get all current node values.
        List<string> strCurrentNodeValue = GetCurrentNodeValue(false);

        // The newly created node value is embedded in the hidden filed NewlyCreatedNodeValue.  This needs to be stored in a 
        // list since it will be required for restoration on successful SaveChanges.
        List<string> strNewNodeValueList = new List<string>();
        strNewNodeValueList.Add(this.NewlyCreatedNodeValue.Value);

        // Call the EditField function to create new numeric field.
        EditField(folderName, EFieldType.eFldTypeFloat, parentFolderName, -1, null, listOwner, listAccess, listAttribute, 
            strNewNodeValueList, UdfNumericDescription.Text.Trim(), true);

        // Select the current node.
        SetCheckedSelectedNode(strCurrentNodeValue);
    }

    protected void UdfDateSubmitButton_OnCommand(object sender, CommandEventArgs e)
    {
        // Get the folder name.
        string folderName = UdfDateName.Text.Trim();

        // Get the parent folder name.
        string parentFolderName = UdfDateParentFolder.Text.Trim();

        // Get the owner, attribute and/or access.
        List<int> listOwner = new List<int>();
        listOwner.Add(UdfDateOwner.SelectedIndex);

        List<int> listAttribute = new List<int>();
        // There are six positional flags, in this order: hotlist, standard folder, annually
        // recurring, retain year, mandatory, inactive.
        listAttribute.Add(UdfDateIncludeInHotlist.Checked ? 1 : 0);
        listAttribute.Add(UdfDateStandardFolder.Checked ? 1 : 0);
        listAttribute.Add(UdfDateAnnuallyRecurringEvent.Checked ? 1 : 0);
        listAttribute.Add(UdfDateRetainYear.Checked ? 1 : 0);
        listAttribute.Add(UdfDateMandatory.Checked ? 1 : 0);
        listAttribute.Add(UdfDateInactive.Checked ? 1 : 0);
        List<int> listAccess = new List<int>();
        listAccess.Add(UdfDateReadAccess.SelectedIndex);
        
        // Get all current node values.
        List<string> strCurrentNodeValue = GetCurrentNodeValue(false);

        // The newly created node value is embedded in the hidden filed NewlyCreatedNodeValue.  This needs to be stored in a 
        // list since it will be required for restoration on successful SaveChanges.
        List<string> strNewNodeValueList = new List<string>();
        strNewNodeValueList.Add(this.NewlyCreatedNodeValue.Value);

        // Call the EditField function to create new date field.
        EditField(folderName, EFieldType.eFldTypeDateRecurring, parentFolderName, -1, null, listOwner, listAccess, listAttribute, 
            strNewNodeValueList, UdfDateDescription.Text.Trim(), true);

        // Select the current node.
        SetCheckedSelectedNode(strCurrentNodeValue);
    }

    protected void UdfTableSubmitButton_OnCommand(object sender, CommandEventArgs e)
    {
        // Get the folder name.
        string folderName = UdfTableName.Text.Trim();

        // Get the parent folder name.
        string parentFolderName = UdfTableParentFolder.Text.Trim();

        // Get the owner, attribute and/or access.
        List<int> listOwner = new List<int>();
        listOwner.Add(UdfTableOwner.SelectedIndex);

        List<int> listAttribute = new List<int>();
        // The positional flags are single selection, standard folder, mandatory, inactive.
        // Reordering them shifts every meaning.
        listAttribute.Add(UdfTableSingleSelection.Checked ? 1 : 0);
        listAttribute.Add(UdfTableStandardFolder.Checked ? 1 : 0);
        listAttribute.Add(UdfTableMandatory.Checked ? 1 : 0);
        listAttribute.Add(UdfTableInactive.Checked ? 1 : 0);
        List<int> listAccess = new List<int>();
        listAccess.Add(UdfTableReadAccess.SelectedIndex);

        // Get all current node values.
        List<string> strCurrentNodeValue = GetCurrentNodeValue(false);

        // The newly created node value is embedded in the hidden filed NewlyCreatedNodeValue.  This needs to be stored in a 
        // list since it will be required for restoration on successful SaveChanges.
        List<string> strNewNodeValueList = new List<string>();
        strNewNodeValueList.Add(this.NewlyCreatedNodeValue.Value);

        // Call the EditField function to create new table field.
        EditField(folderName, EFieldType.eFldTypeTable, parentFolderName, -1, null, listOwner, listAccess, listAttribute,
            strNewNodeValueList, UdfTableDescription.Text.Trim(), true);

        // Select the current node.
        SetCheckedSelectedNode(strCurrentNodeValue);
    }

    protected void UdfMoveToSubmitButton_OnCommand(object sender, CommandEventArgs e)
    {
        // Get all current node values.
        List<string> strCurrentNodeValue = GetCurrentNodeValue(true);
        
        // Remove the checked node attribute from the boxes css class name.
        if (!String.IsNullOrEmpty(this.CurrentSelectedTreeNodeValuePath.Value))
            UdfTreeView.FindNode(this.CurrentSelectedTreeNodeValuePath.Value).Target.RemoveCssClass("checked-node");

        // Manipulate the parent nodes and retrieve it through GetCurrentTree index
        List<GenericUDFFolderItem> items = GetCurrentTreeIndex(this.UdfMoveToFolder.SelectedValue);

        // Recreate the stored UDF tree items into the datatable.
        GenDLLProxy myProxy = new GenDLLProxy();

        // Failures in writing or reloading are only logged. The tree is then not reloaded, the
        // selection is not restored and the user sees no error.
        try
        {
            // The whole tree is rewritten from the item list, not just the moved node.
            myProxy.CreateUDFFolderHierarchyTree(items);

            // Reflect changes in the Udftreeview after the movetosubmitbutton action.
            LoadUdfTreeView();

            // Select the current node.
            SetCheckedSelectedNode(strCurrentNodeValue);
        }
        catch (Exception ex)
        {
            WriteToLog(ex.Message);
        }
        
    }

    #endregion

    #region Control Events
    protected void UdfTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
		List<ImageLinkButton> buttons = new List<ImageLinkButton>();
		foreach (TreeNode node in UdfTreeView.Nodes)
			AuthorizeLinkButtonRights(UdfTreeView, node, buttons);
	}

	protected void UdfItemTreeView_SelectedNodeChanged(object sender, EventArgs e)
	{
	}
 
    protected void UdfTreeView_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {

    }
    #endregion

    #region Helper Functions
	/// <summary>
	/// Returns the query's field value. Any exception counts as read-only, so a
	/// failed lookup disables the buttons instead of enabling them.
	/// </summary>
	private bool UDFIsReadOnly(int iUdfId)
	{
		try
		{
			GenDLLProxy iUdfQuery = new GenDLLProxy();
			RecQuery recQuery = iUdfQuery.CustFieldIsReadOnly(iUdfId) as RecQuery;

			return Convert.ToBoolean(UDFDataAccess.GetFieldValue(recQuery));

		}
		catch (Exception)
		{
			return true;
		}
	}

	/// <summary>
	/// The walk is depth first, with children visited before the node itself. Only the node equal
	/// to the tree's SelectedNode changes any button. The shared list is filled once, when that
	/// node is reached; with no selected node nothing changes.
	/// </summary>
	private void AuthorizeLinkButtonRights(TreeView treeView, TreeNode node, List<ImageLinkButton> buttons)
	{
		foreach (TreeNode child in node.ChildNodes)
			AuthorizeLinkButtonRights(treeView, child, buttons);
		if (node == UdfTreeView.SelectedNode)
		{
			buttons.Add(AddFieldButton);
			buttons.Add(AddFolderButton);
			buttons.Add(AddAlphanumericButton);
			buttons.Add(AddNumericButton);
			buttons.Add(AddDateButton);
			buttons.Add(AddTableButton);
			buttons.Add(SaveAsButton);
			buttons.Add(DeleteUdfButton);
			buttons.Add(ItemsButton);
			buttons.Add(MoveUpButton);
			buttons.Add(MoveDownButton);
			buttons.Add(MoveToButton);
			foreach (TreeNode nodeItem in node.ChildNodes)
			{
				// A single child whose value is neither REQUIREDITEMID nor -1 is enough to clear
				// the Items button's disabled attribute.
				if (nodeItem.Value.ToInt32() != Constants.REQUIREDITEMID && nodeItem.Value.ToInt32() != -1)
				{
					ItemsButton.Attributes.Remove("disabled");
					break;
				}
			}
			// A node with no Target returns before the read-only check, so the buttons keep
			// whatever enabled state they already had.
			if (node.Target == null) return;
			if (UDFIsReadOnly(node.Value.ToInt32()))
			{
				foreach (var button in buttons)
				{
					button.Enabled = false;
					button.Attributes.Add("disabled", "disabled");
				}
			}
			else
			{
				foreach (var button in buttons)
				{
					button.Enabled = true;
					button.Attributes.Remove("disabled");
				}
			}
		}
	}

	/// <summary>
	/// With no selection the root node is selected. Nodes[0] throws if the tree has no nodes. The
	/// value path is stored so later postbacks can find the selection.
	/// </summary>
	private void TreeViewClickAndSelectedNodeChanged()
	{
		CurrentTableElemText.Value = String.Empty;

		if (UdfTreeView.SelectedNode == null)
		{
			// If no item is selected in the tree, default to selecting the root node.
			UdfTreeView.Nodes[0].Select();
			this.CurrentSelectedTreeNodeValuePath.Value = UdfTreeView.Nodes[0].ValuePath;
		}

		// The modified indicator is reset to empty on every selection change.
		Session["CRUDUDFTreeModifiedIndicator"] = "";
		DeleteUdfView_Click();
	}
    #endregion
}
