<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_UDFs" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
<script type="text/javascript" src="<%= ResolveUrl("~/scripts/udfs.js") %>"></script>
<asp:PlaceHolder ID="ScriptPlaceHolder" runat="server"></asp:PlaceHolder>
<asp:ScriptManager ID="ScrManager" runat="server" />
<asp:UpdatePanel ID="SectionSubTitlePanel" runat="server" UpdateMode="Conditional"><ContentTemplate>
<asp:Image ID="SectionImage" runat="server" ImageUrl="~/images/blank.gif" />
<asp:Label ID="SectionTitle" runat="server" />
<asp:Label ID="SectionSubTitle" runat="server" />
</ContentTemplate></asp:UpdatePanel>
<asp:Table ID="HomePageTable" runat="server"></asp:Table>
<asp:MultiView ID="UDFsMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="HomePage" runat="server">

</asp:View>
<asp:View ID="UDFView" runat="server">
<asp:MultiView ID="UdfButtonsMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="UdfButtonView" runat="server">
<asp:HiddenField ID="UdfTreeViewEnabledFlag" runat="server" />
<input type="hidden" id="CurrentSelectedTreeNodeValuePath" runat="server" />
<input type="hidden" id="CurrentTableElemText" runat="server" />
<input type="hidden" id="NewlyCreatedNodeValue" runat="server" />
<max:ImageLinkButton ID="AddFieldButton" runat="server" CausesValidation="false" />
<span id="AddFieldDDMenu" runat="server">+</span>
<div id="addFieldMenu" style="display:none">
  <a href="javascript:<%= Page.ClientScript.GetPostBackEventReference(AddAlphanumericButton, "", true) %>"><%= AddAlphanumericButton.Text %></a>
  <a href="javascript:<%= Page.ClientScript.GetPostBackEventReference(AddNumericButton, "", true) %>"><%= AddNumericButton.Text %></a>
  <a href="javascript:<%= Page.ClientScript.GetPostBackEventReference(AddDateButton, "", true) %>"><%= AddDateButton.Text %></a>
  <a href="javascript:<%= Page.ClientScript.GetPostBackEventReference(AddTableButton, "", true) %>"><%= AddTableButton.Text %></a>
</div>
<max:ImageLinkButton ID="AddFolderButton" runat="server" CausesValidation="false" OnClick="AddFolderButton_OnClick" />
<max:ImageLinkButton ID="AddAlphanumericButton" runat="server" CausesValidation="false" OnClick="AddAlphanumericButton_OnClick" />
<max:ImageLinkButton ID="AddNumericButton" runat="server" CausesValidation="false" OnClick="AddNumericButton_OnClick" />
<max:ImageLinkButton ID="AddDateButton" runat="server" CausesValidation="false" OnClick="AddDateButton_OnClick" />
<max:ImageLinkButton ID="AddTableButton" runat="server" CausesValidation="false" OnClick="AddTableButton_OnClick" />
<max:ImageLinkButton ID="SaveAsButton" runat="server" OnClick="SaveAsButton_OnClick" />
<max:ImageLinkButton ID="ItemsButton" runat="server" CausesValidation="false" OnClick="ItemsButton_OnClick" />
<max:ImageLinkButton ID="DeleteUdfButton" runat="server" CausesValidation="false" OnClick="DeleteUdfButton_OnClick" />
<max:ImageLinkButton ID="MoveUpButton" runat="server" CausesValidation="false" OnClick="MoveUpButton_OnClick" />
<max:ImageLinkButton ID="MoveDownButton" runat="server" CausesValidation="false" OnClick="MoveDownButton_OnClick" />
<max:ImageLinkButton ID="MoveToButton" runat="server" CausesValidation="false" OnClick="MoveToButton_OnClick" />
</asp:View>
<asp:View ID="DeleteUdfConfirmView" runat="server">
<asp:Label ID="DeleteUdfConfirmLabel" runat="server" />
<max:ImageLinkButton ID="DeleteUdfYesButton" runat="server" CausesValidation="false" OnClick="DeleteUdfYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteUdfNoButton" runat="server" OnClick="DeleteUdfNoButton_OnClick" CausesValidation="false" />
</asp:View>
<asp:View ID="ManipulateUdfConfirmView" runat="server">
<asp:Label ID="ManipulateUdfConfirmLabel" runat="server" />
<max:ImageLinkButton ID="ManipulateUdfCancelButton" runat="server" OnClick="ManipulateUdfCancelButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="UdfButtonsMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="UdfButtonView2" runat="server">
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="lblType" runat="server" />
<asp:Label ID="lblReqBy" runat="server" />
<asp:TreeView ID="UdfTreeView" runat="server" OnSelectedNodeChanged="UdfTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="AddFieldButton2" runat="server" CausesValidation="false" />
<span id="AddFieldDDMenu2" runat="server">+</span>
<max:ImageLinkButton ID="AddFolderButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="AddAlphanumericButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="AddNumericButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="AddDateButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="AddTableButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="SaveAsButton2" runat="server" />
<max:ImageLinkButton ID="ItemsButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteUdfButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="MoveUpButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="MoveDownButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="MoveToButton2" runat="server" CausesValidation="false" />
</asp:View>
<asp:View ID="DeleteUdfConfirmView2" runat="server">
<asp:Label ID="DeleteUdfConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="DeleteUdfYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteUdfNoButton2" runat="server" CausesValidation="false" />
</asp:View>
<asp:View ID="ManipulateUdfConfirmView2" runat="server">
<asp:Label ID="ManipulateUdfConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="ManipulateUdfCancelButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:Panel ID="MainUdfPanel" runat="server">

</asp:Panel>
<asp:MultiView ID="UdfItemButtonsMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="UdfItemButtonView" runat="server">
<max:ImageLinkButton ID="MoveUpUdfItemButton" runat="server" CausesValidation="false" OnClick="MoveUpUdfItemButton_OnClick" />
<max:ImageLinkButton ID="MoveDownUdfItemButton" runat="server" CausesValidation="false" OnClick="MoveDownUdfItemButton_OnClick" />
<max:ImageLinkButton ID="DeleteUdfItemButton" runat="server" CausesValidation="false" OnClick="DeleteUdfItemButton_OnClick" />
<max:ImageLinkButton ID="CancelUdfItemButton" runat="server" OnClick="CancelUdfItemButton_OnClick" CausesValidation="false" />
</asp:View>
<asp:View ID="DeleteUdfItemConfirmView" runat="server">
<asp:Label ID="DeleteUdfItemConfirmLabel" runat="server" />
<max:ImageLinkButton ID="DeleteUdfItemYesButton" runat="server" CausesValidation="false" OnClick="DeleteUdfItemYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteUdfItemNoButton" runat="server" OnClick="DeleteUdfItemNoButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="UdfItemButtonsMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="UdfItemButtonView2" runat="server">
<asp:TreeView ID="UdfItemTreeView" runat="server" OnSelectedNodeChanged="UdfItemTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="MoveUpUdfItemButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="MoveDownUdfItemButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteUdfItemButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="CancelUdfItemButton2" runat="server" CausesValidation="false" />
</asp:View>
<asp:View ID="DeleteUdfItemConfirmView2" runat="server">
<asp:Label ID="DeleteUdfItemConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="DeleteUdfItemYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteUdfItemNoButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:Panel ID="UdfItemPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MainUdfForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="UdfItemFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfItemSubmitButton" runat="server" OnClick="UdfItemSubmitButton_Click" />
<max:ImageLinkButton ID="UdfItemCancelButton" runat="server" OnClick="UdfItemCancelButton_Click" CausesValidation="false" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblItemName" runat="server" />
<asp:TextBox ID="UdfItemName" runat="server" />
<asp:Label ID="UdfItemDuplicateNameWarning" runat="server" />
<asp:Label ID="lblCreationDetails" runat="server" />
<asp:Label ID="lblItemCreator" runat="server" />
<asp:DropDownList ID="UdfItemCreator" runat="server" />
<asp:Label ID="lblItemRequestedBy" runat="server" />
<asp:DropDownList ID="UdfItemRequestedBy" runat="server" />
<asp:CheckBox ID="UdfItemInactive" runat="server" />
<asp:Table ID="Table2" runat="server"></asp:Table>
<asp:Panel ID="UdfItemUpdatePanel" runat="server">

</asp:Panel>
<asp:Label ID="UdfAlphanumericFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfAlphanumericSubmitButton" runat="server" OnClick="UdfAlphanumericSubmitButton_Click" />
<max:ImageLinkButton ID="UdfAlphanumericCancelButton" runat="server" OnClick="UdfAlphanumericCancelButton_Click" CausesValidation="false" />
<asp:Table ID="Table3" runat="server"></asp:Table>
<asp:Panel ID="UdfAlphanumericPanel" runat="server">
<asp:Label ID="lblFldProp" runat="server" />
<asp:Label ID="lblFolderName" runat="server" />
<asp:TextBox ID="UdfAlphanumericParentFolder" runat="server" />
<asp:Label ID="lblAlphanumericName" runat="server" />
<asp:TextBox ID="UdfAlphanumericName" runat="server" />
<asp:Label ID="UdfAlphanumericDuplicateNameWarning" runat="server" />
<asp:Label ID="lblFldMaybeAdded" runat="server" />
<asp:CheckBox ID="UdfAlphanumericAddedToCompany" runat="server" />
<asp:CheckBox ID="UdfAlphanumericAddedToIndividual" runat="server" />
<asp:CheckBox ID="UdfAlphanumericAddedToContact" runat="server" />
<asp:TableRow ID="UdfAlphanumericAbEntrySettings" runat="server"><asp:TableCell /></asp:TableRow>
<asp:Label ID="UdfAlphanumericMustSelectClientType" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:CheckBox ID="UdfAlphanumericMandatory" runat="server" />
<asp:CheckBox ID="UdfAlphanumericEncrypted" runat="server" />
<asp:CheckBox ID="UdfAlphanumericInactive" runat="server" />
<asp:Label ID="UdfAlphanumericInactiveError" runat="server" />
<asp:Label ID="lblAlphanumericMaximumCharacters" runat="server" />
<asp:TextBox ID="UdfAlphanumericMaximumCharacters" runat="server" />
<asp:Label ID="UdfAlphanumericMaxCharsValidator" runat="server" />
<asp:Label ID="lblAccessRight" runat="server" />
<asp:Label ID="lblAlphanumericOwner" runat="server" />
<asp:DropDownList ID="UdfAlphanumericOwner" runat="server" />
<asp:Label ID="lblAlphanumericReadAccess" runat="server" />
<asp:DropDownList ID="UdfAlphanumericReadAccess" runat="server" />
<asp:Label ID="lblCreationDetails1" runat="server" />
<asp:Label ID="lblAlphanumericCreator" runat="server" />
<asp:DropDownList ID="UdfAlphanumericCreator" runat="server" />
<asp:Label ID="lblAlphanumericRequestedBy" runat="server" />
<asp:DropDownList ID="UdfAlphanumericRequestedBy" runat="server" />
<asp:Label ID="lblAlphanumericDescription" runat="server" />
<asp:TextBox ID="UdfAlphanumericDescription" runat="server" />
<asp:Label ID="UdfAlphanumericDescriptionLengthError" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfNumericPanel" runat="server">
<asp:Label ID="UdfNumericFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfNumericSubmitButton" runat="server" OnClick="UdfNumericSubmitButton_Click" />
<max:ImageLinkButton ID="UdfNumericCancelButton" runat="server" OnClick="UdfNumericCancelButton_Click" CausesValidation="false" />
<asp:Label ID="lblFldProp1" runat="server" />
<asp:Label ID="lblFolderName1" runat="server" />
<asp:TextBox ID="UdfNumericParentFolder" runat="server" />
<asp:Label ID="lblNumericName" runat="server" />
<asp:TextBox ID="UdfNumericName" runat="server" />
<asp:Label ID="UdfNumericDuplicateNameWarning" runat="server" />
<asp:Label ID="lblFldMaybeAdded1" runat="server" />
<asp:CheckBox ID="UdfNumericAddedToCompany" runat="server" />
<asp:CheckBox ID="UdfNumericAddedToIndividual" runat="server" />
<asp:CheckBox ID="UdfNumericAddedToContact" runat="server" />
<asp:TableRow ID="UdfNumericAbEntrySettings" runat="server"><asp:TableCell /></asp:TableRow>
<asp:Label ID="UdfNumericMustSelectClientType" runat="server" />
<asp:Label ID="lblAttribute" runat="server" />
<asp:CheckBox ID="UdfNumericMandatory" runat="server" />
<asp:CheckBox ID="UdfNumericInactive" runat="server" />
<asp:Label ID="UdfNumericInactiveError" runat="server" />
<asp:Label ID="lblNumericDecimalPlaces" runat="server" />
<asp:TextBox ID="UdfNumericDecimalPlaces" runat="server" />
<asp:Label ID="UdfNumericDecPlacesValidator" runat="server" />
<asp:Label ID="lblAccessRight1" runat="server" />
<asp:Label ID="lblNumericOwner" runat="server" />
<asp:DropDownList ID="UdfNumericOwner" runat="server" />
<asp:Label ID="lblNumericReadAccess" runat="server" />
<asp:DropDownList ID="UdfNumericReadAccess" runat="server" />
<asp:Label ID="lblCreationDetail" runat="server" />
<asp:Label ID="lblNumericCreator" runat="server" />
<asp:DropDownList ID="UdfNumericCreator" runat="server" />
<asp:Label ID="lblNumericRequestedBy" runat="server" />
<asp:DropDownList ID="UdfNumericRequestedBy" runat="server" />
<asp:Label ID="lblNumericDescription" runat="server" />
<asp:TextBox ID="UdfNumericDescription" runat="server" />
<asp:Label ID="UdfNumericDescriptionLengthError" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfDatePanel" runat="server">
<asp:Label ID="UdfDateFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfDateSubmitButton" runat="server" OnClick="UdfDateSubmitButton_Click" />
<max:ImageLinkButton ID="UdfDateCancelButton" runat="server" OnClick="UdfDateCancelButton_Click" CausesValidation="false" />
<asp:Label ID="lblFldProp2" runat="server" />
<asp:Label ID="lblFolderName2" runat="server" />
<asp:TextBox ID="UdfDateParentFolder" runat="server" />
<asp:Label ID="lblDateName" runat="server" />
<asp:TextBox ID="UdfDateName" runat="server" />
<asp:Label ID="UdfDateDuplicateNameWarning" runat="server" />
<asp:Label ID="lblFldMaybeAdded2" runat="server" />
<asp:CheckBox ID="UdfDateAddedToCompany" runat="server" />
<asp:CheckBox ID="UdfDateAddedToIndividual" runat="server" />
<asp:CheckBox ID="UdfDateAddedToContact" runat="server" />
<asp:TableRow ID="UdfDateAbEntrySettings" runat="server"><asp:TableCell /></asp:TableRow>
<asp:TableRow ID="TableRow1" runat="server"><asp:TableCell ID="TableCell2" runat="server"><asp:Label ID="UdfDateMustSelectClientType" runat="server" /></asp:TableCell></asp:TableRow>
<asp:Label ID="lblAttribute2" runat="server" />
<asp:CheckBox ID="UdfDateIncludeInHotlist" runat="server" />
<asp:CheckBox ID="UdfDateAnnuallyRecurringEvent" runat="server" />
<asp:CheckBox ID="UdfDateRetainYear" runat="server" />
<asp:CheckBox ID="UdfDateMandatory" runat="server" />
<asp:CheckBox ID="UdfDateInactive" runat="server" />
<asp:Label ID="UdfDateInactiveError" runat="server" />
<asp:Label ID="lblAccessRight2" runat="server" />
<asp:Label ID="lblDateOwner" runat="server" />
<asp:DropDownList ID="UdfDateOwner" runat="server" />
<asp:Label ID="lblDateReadAccess" runat="server" />
<asp:DropDownList ID="UdfDateReadAccess" runat="server" />
<asp:Label ID="lblCreationDetails2" runat="server" />
<asp:Label ID="lblDateCreator" runat="server" />
<asp:DropDownList ID="UdfDateCreator" runat="server" />
<asp:Label ID="lblDateRequestedBy" runat="server" />
<asp:DropDownList ID="UdfDateRequestedBy" runat="server" />
<asp:Label ID="lblDateDescription" runat="server" />
<asp:TextBox ID="UdfDateDescription" runat="server" />
<asp:Label ID="UdfDateDescriptionLengthError" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfTablePanel" runat="server">
<asp:Label ID="UdfTableFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfTableSubmitButton" runat="server" OnClick="UdfTableSubmitButton_Click" />
<max:ImageLinkButton ID="UdfTableCancelButton" runat="server" OnClick="UdfTableCancelButton_Click" CausesValidation="false" />
<asp:Label ID="lblFldProp3" runat="server" />
<asp:Label ID="lblFolderName3" runat="server" />
<asp:TextBox ID="UdfTableParentFolder" runat="server" />
<asp:Label ID="lblTableName" runat="server" />
<asp:TextBox ID="UdfTableName" runat="server" />
<asp:Label ID="UdfTableDuplicateNameWarning" runat="server" />
<asp:Label ID="lblFldMaybeAdded3" runat="server" />
<asp:CheckBox ID="UdfTableAddedToCompany" runat="server" />
<asp:CheckBox ID="UdfTableAddedToIndividual" runat="server" />
<asp:CheckBox ID="UdfTableAddedToContact" runat="server" />
<asp:TableRow ID="UdfTableAbEntrySettings" runat="server"><asp:TableCell /></asp:TableRow>
<asp:TableRow ID="TableRow2" runat="server"><asp:TableCell ID="TableCell3" runat="server"><asp:Label ID="UdfTableMustSelectClientType" runat="server" /></asp:TableCell></asp:TableRow>
<asp:Label ID="lblAttribute3" runat="server" />
<asp:CheckBox ID="UdfTableMandatory" runat="server" />
<asp:CheckBox ID="UdfTableSingleSelection" runat="server" />
<asp:CheckBox ID="UdfTableInactive" runat="server" />
<asp:Label ID="UdfTableInactiveError" runat="server" />
<asp:Label ID="lblAccessRight3" runat="server" />
<asp:Label ID="lblTableOwner" runat="server" />
<asp:DropDownList ID="UdfTableOwner" runat="server" />
<asp:Label ID="lblTableReadAccess" runat="server" />
<asp:DropDownList ID="UdfTableReadAccess" runat="server" />
<asp:Label ID="lblCreationDetails3" runat="server" />
<asp:Label ID="lblTableCreator" runat="server" />
<asp:DropDownList ID="UdfTableCreator" runat="server" />
<asp:Label ID="lblTableRequestedBy" runat="server" />
<asp:DropDownList ID="UdfTableRequestedBy" runat="server" />
<asp:Label ID="lblTableDescription" runat="server" />
<asp:TextBox ID="UdfTableDescription" runat="server" />
<asp:Label ID="UdfTableDescriptionLengthError" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfFolderPanel" runat="server">
<asp:Label ID="UdfFolderFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfFolderSubmitButton" runat="server" OnClick="UdfFolderSubmitButton_Click" />
<max:ImageLinkButton ID="UdfFolderCancelButton" runat="server" OnClick="UdfFolderCancelButton_Click" CausesValidation="false" />
<asp:Label ID="lblFolderProp" runat="server" />
<asp:Label ID="lblParentFolder" runat="server" />
<asp:TextBox ID="UdfFolderParentFolder" runat="server" />
<asp:Label ID="lblFolderName4" runat="server" />
<asp:TextBox ID="UdfFolderName" runat="server" />
<asp:CheckBox ID="UdfFolderInactive" runat="server" />
<input type="hidden" id="UdfFolderContainsMandatoryFlag" runat="server" />
<asp:Label ID="UdfFolderContainsMandatoryError" runat="server" />
<asp:Label ID="UdfFolderDuplicateNameWarning" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfMoveToPanel" runat="server">
<asp:Label ID="UdfMoveToFormLabel" runat="server" />
<max:ImageLinkButton ID="UdfMoveToSubmitButton" runat="server" OnClick="UdfMoveToSubmitButton_Click" />
<max:ImageLinkButton ID="UdfMoveToCancelButton" runat="server" OnClick="UdfMoveToCancelButton_Click" CausesValidation="false" />
<asp:Label ID="lblFldProp4" runat="server" />
<asp:Label ID="lblMoveToName" runat="server" />
<asp:TextBox ID="UdfMoveToName" runat="server" />
<asp:Label ID="lblFolder" runat="server" />
<asp:DropDownList ID="UdfMoveToFolder" runat="server" />
<input type="hidden" id="UdfMoveToMandatory" runat="server" />
<asp:Label ID="UdfMoveToWarning" runat="server" />
</asp:Panel>
<asp:UpdatePanel ID="UdfForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
</asp:MultiView>
</asp:Content>
