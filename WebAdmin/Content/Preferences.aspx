<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_Preferences" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
<script type="text/javascript" src="<%= ResolveUrl("~/scripts/udfs.js") %>"></script>
<asp:ScriptManager ID="ScrManager" runat="server" />
<asp:UpdatePanel ID="TitlePanel" runat="server" UpdateMode="Conditional"><ContentTemplate>
<asp:PlaceHolder ID="ScriptPlaceHolder" runat="server"></asp:PlaceHolder>
<input type="hidden" id="CurrentSelectedTreeNodeValuePath" runat="server" />
<asp:Image ID="SectionImage" runat="server" ImageUrl="~/images/blank.gif" />
<asp:Label ID="SectionTitle" runat="server" />
<asp:Label ID="SectionSubTitle" runat="server" />
</ContentTemplate></asp:UpdatePanel>
<asp:Table ID="HomePageTable" runat="server"></asp:Table>
<asp:MultiView ID="PreferencesMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="HomePage" runat="server">

</asp:View>
<asp:View ID="AddressBookView" runat="server">
<asp:MultiView ID="DeleteABCategoryMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteAbCategoryView" runat="server">
<span id="lblCategory" runat="server"></span>
<max:ImageLinkButton ID="DeleteAbCategoryButton" runat="server" CausesValidation="false" OnClick="DeleteAbCategoryButton_OnClick" />
<asp:Label ID="DeleteAbNoItemSelected" runat="server" />
</asp:View>
<asp:View ID="DeleteAbCategoryConfirmView" runat="server">
<asp:Label ID="DeleteAbCategoryConfirmLabel" runat="server" />
<max:ImageLinkButton ID="DeleteAbCategoryYesButton" runat="server" CausesValidation="false" OnClick="DeleteAbCategoryYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteAbCategoryNoButton" runat="server" OnClick="DeleteAbCategoryNoButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="DeleteABCategoryMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteAbCategoryView2" runat="server">
<asp:TreeView ID="ABCategoriesTreeView" runat="server" OnSelectedNodeChanged="ABCategoriesTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="DeleteAbCategoryButton2" runat="server" CausesValidation="false" OnClick="DeleteAbCategoryButton2_OnClick" />
<asp:Label ID="DeleteAbNoItemSelected2" runat="server" />
</asp:View>
<asp:View ID="DeleteAbCategoryConfirmView2" runat="server">
<asp:Label ID="DeleteAbCategoryConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="DeleteAbCategoryYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteAbCategoryNoButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:TableCell ID="TableCell27" runat="server"><asp:Panel ID="MainAddressBookPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MainAddressBookForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="ABCategoryFormLabel" runat="server" />
<asp:Label ID="AbCatDupeWarningLabel" runat="server" />
<max:ImageLinkButton ID="ABCategorySubmitButton" runat="server" OnClick="ABCategorySubmitButton_Click" />
<max:ImageLinkButton ID="ABCategoryCancelButton" runat="server" OnClick="ABCategoryCancelButton_Click" CausesValidation="false" />
<asp:Label ID="Label3" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell28" runat="server"><asp:TextBox ID="ABCategoryValue" runat="server" /></asp:TableCell>
<asp:RequiredFieldValidator ID="AbCategoryRequired" runat="server" ControlToValidate="ABCategoryValue" Display="Dynamic" Text="*" />
<asp:TableRow ID="TableRow8" runat="server"><asp:TableCell /></asp:TableRow>
<asp:TableRow ID="TableRow9" runat="server"><asp:TableCell ID="TableCell29" runat="server"><asp:Label ID="Label4" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell30" runat="server"><asp:DropDownList ID="ABCategoryCreator" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow10" runat="server"><asp:TableCell ID="TableCell31" runat="server"><asp:Label ID="Label5" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell32" runat="server"><asp:DropDownList ID="ABCategoryRequestedBy" runat="server" /></asp:TableCell></asp:TableRow>
<asp:CheckBox ID="ABCategoryHidden" runat="server" />
<asp:ValidationSummary ID="AbFormValidator" runat="server" />
<asp:Table ID="Table4" runat="server"></asp:Table>
<asp:Panel ID="ABCategoryPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="ABCategoryForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="CustomerServiceView" runat="server">
<asp:MultiView ID="DeleteCSFieldMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteCSFieldView" runat="server">
<asp:Menu ID="CSSelectMenu" runat="server" Orientation="Horizontal" OnMenuItemClick="CSSelectMenu_MenuItemClick"><Items><asp:MenuItem Value="Fields" /><asp:MenuItem Value="Options" /><asp:MenuItem Value="Monitoring" /></Items></asp:Menu>
<asp:Label ID="Label16" runat="server" />
<max:ImageLinkButton ID="DeleteCSFieldButton" runat="server" CausesValidation="false" OnClick="DeleteCSFieldButton_OnClick" />
<asp:Label ID="DeleteCSNoItemSelected" runat="server" />
</asp:View>
<asp:View ID="DeleteCSFieldConfirmView" runat="server">
<asp:Label ID="Label10" runat="server" />
<max:ImageLinkButton ID="DeleteCSFieldYesButton" runat="server" CausesValidation="false" OnClick="DeleteCSFieldYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteCSFieldNoButton" runat="server" OnClick="DeleteCSFieldNoButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="DeleteCSFieldMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteCSFieldView2" runat="server">
<asp:TreeView ID="CSFieldsTreeView" runat="server" OnSelectedNodeChanged="CSFieldsTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="DeleteCSFieldButton2" runat="server" CausesValidation="false" OnClick="DeleteCSFieldButton2_OnClick" />
<asp:Label ID="DeleteCSNoItemSelected2" runat="server" />
</asp:View>
<asp:View ID="DeleteCSFieldConfirmView2" runat="server">
<asp:Label ID="Label102" runat="server" />
<max:ImageLinkButton ID="DeleteCSFieldYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteCSFieldNoButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:TableRow ID="TableRow17" runat="server"><asp:TableCell ID="TableCell55" runat="server"><asp:Panel ID="MainCSFieldsPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="CSFieldFormLabel" runat="server" />
<asp:Label ID="CSDupeWarningLabel" runat="server" />
<max:ImageLinkButton ID="SubmitCSFieldButton" runat="server" OnClick="SubmitCSFieldButton_Click" />
<max:ImageLinkButton ID="CancelCSFieldButton" runat="server" OnClick="CancelCSFieldButton_Click" CausesValidation="false" />
<asp:Label ID="Label13" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell56" runat="server"><asp:TextBox ID="CSFieldValue" runat="server" />
<asp:RequiredFieldValidator ID="CSFieldRequired" runat="server" ControlToValidate="CSFieldValue" Display="Dynamic" Text="*" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRowStatus" runat="server"><asp:TableCell ID="TableCell61" runat="server"></asp:TableCell>
<asp:TableCell ID="TableRowStatusCell" runat="server"><asp:CheckBoxList ID="CSFieldStatusAvailability" runat="server"><asp:ListItem Value="Assign" /><asp:ListItem Value="Escalate" /><asp:ListItem Value="Resolve" /></asp:CheckBoxList></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow18" runat="server"><asp:TableCell ID="TableCell57" runat="server"><asp:Label ID="Label14" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell58" runat="server"><asp:DropDownList ID="CSFieldCreator" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow19" runat="server"><asp:TableCell ID="TableCell59" runat="server"><asp:Label ID="Label15" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell60" runat="server"><asp:DropDownList ID="CSFieldRequestedBy" runat="server" /></asp:TableCell></asp:TableRow>
<asp:ValidationSummary ID="CSFormValidator" runat="server" />
<asp:Table ID="Table8" runat="server"></asp:Table>
<asp:Panel ID="CSFieldFormPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:MultiView ID="CSMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="FieldsView" runat="server">

</asp:View>
<asp:View ID="OptionsView" runat="server">
<asp:TableRow ID="TableRow13" runat="server"><asp:TableCell ID="TableCell48" runat="server"><asp:Label ID="lblViewOptions" runat="server" />
<max:ImageLinkButton ID="EditCSOptionsButton" runat="server" CausesValidation="false" OnClick="EditCSOptionsButton_Click" />
<max:ImageLinkButton ID="SubmitCSOptionsButton" runat="server" OnClick="SubmitCSOptionsButton_Click" />
<max:ImageLinkButton ID="CancelCSOptionsButton" runat="server" OnClick="CancelCSOptionsButton_Click" CausesValidation="false" />
<asp:Label ID="Label11_1" runat="server" />
<asp:Label ID="CaseResponseTimeLabel" runat="server" />
<asp:TextBox ID="CaseResponseTimeText" runat="server" />
<asp:DropDownList ID="CaseResponseTimeDropDownList" runat="server" />
<asp:RangeValidator ID="CaseResponseTimeComparer" runat="server" ControlToValidate="CaseResponseTimeText" Display="Dynamic" Text="*" Type="Integer" MinimumValue="0" MaximumValue="2147483647" />
<asp:RequiredFieldValidator ID="CaseResponseTimeRequired" runat="server" ControlToValidate="CaseResponseTimeText" Display="Dynamic" Text="*" />
<asp:Label ID="CaseStatusLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell49" runat="server"><asp:DropDownList ID="CaseStatusDropDownList" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow14" runat="server"><asp:TableCell ID="TableCell50" runat="server"></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow15" runat="server"><asp:TableCell ID="TableCell51" runat="server"><asp:Label ID="Label11" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow21" runat="server"><asp:TableCell ID="TableCell34" runat="server"><asp:CheckBoxList ID="CaseActionsOptionsList" runat="server"><asp:ListItem Value="Status" /><asp:ListItem Value="Assign" /></asp:CheckBoxList></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow22" runat="server"><asp:TableCell ID="TableCell35" runat="server"></asp:TableCell></asp:TableRow>
<asp:ValidationSummary ID="CaseOptionsValidationSummary" runat="server" />
<asp:Table ID="CSOptionsTable" runat="server"></asp:Table>
<asp:UpdatePanel ID="CSOptionsUpdatePanel" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="MonitoringView" runat="server">
<asp:MultiView ID="MonitoringActionsMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="MonitoringActionsViewModeView" runat="server">
<asp:Label ID="lblSelUserForCaseMonitor" runat="server" />
<max:ImageLinkButton ID="SwitchToEditModeButton" runat="server" CausesValidation="false" OnClick="SwitchToEditModeButton_Click" />
</asp:View>
<asp:View ID="MonitoringActionsEditModeView" runat="server">
<max:ImageLinkButton ID="MonitoringSaveButton" runat="server" OnClick="MonitoringSaveButton_Click" />
<max:ImageLinkButton ID="MonitoringCancelButton" runat="server" OnClick="MonitoringCancelButton_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="MonitoringActionsCandidateModeView" runat="server">
<asp:Label ID="CandidateConfirmMessageLabel" runat="server" />
<max:ImageLinkButton ID="MonitoringCandidateYesButton" runat="server" CausesValidation="false" OnClick="MonitoringCandidateYesButton_Click" />
<max:ImageLinkButton ID="MonitoringCandidateNoButton" runat="server" OnClick="MonitoringCandidateNoButton_Click" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="MonitoringActionsMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="MonitoringActionsViewModeView2" runat="server">
<asp:TableCell ID="MonitoringTreeViewCell" runat="server"><asp:Label ID="Label1" runat="server" />
<max:ImageLinkButton ID="SelectAllMonitButton" runat="server" CausesValidation="false" OnClick="SelectAllMonitButton_Click" />
<max:ImageLinkButton ID="DeselectAllMonitButton" runat="server" CausesValidation="false" OnClick="DeselectAllMonitButton_Click" />
<rz:PBCBTreeView ID="MonitoringTreeView" runat="server" /></asp:TableCell>
<asp:TableCell ID="MonitoringListBoxCell" runat="server"><asp:Label ID="lblSelUser" runat="server" />
<asp:ListBox ID="MonitoringListBox" runat="server" /></asp:TableCell>
<max:ImageLinkButton ID="SwitchToEditModeButton2" runat="server" CausesValidation="false" />
</asp:View>
<asp:View ID="MonitoringActionsEditModeView2" runat="server">
<max:ImageLinkButton ID="MonitoringSaveButton2" runat="server" />
<max:ImageLinkButton ID="MonitoringCancelButton2" runat="server" CausesValidation="false" />
</asp:View>
<asp:View ID="MonitoringActionsCandidateModeView2" runat="server">

</asp:View>
</asp:MultiView>
<asp:Panel ID="MonitoringPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MonitoringMain" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
</asp:MultiView>
<asp:UpdatePanel ID="CSMultiViewPanel" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="OpportunityView" runat="server">
<asp:MultiView ID="DeleteOppCategoryMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteOppCategoryView" runat="server">
<asp:Label ID="lblFldWithCustomizableVal" runat="server" />
<max:ImageLinkButton ID="DeleteOppCategoryButton" runat="server" CausesValidation="false" OnClick="DeleteOppCategoryButton_OnClick" />
<asp:Label ID="DeleteOppNoItemSelected" runat="server" />
</asp:View>
<asp:View ID="DeleteOppCategoryConfirmView" runat="server">
<asp:Label ID="DeleteOppCategoryWarningLabel" runat="server" />
<asp:Label ID="DeleteOppCategorySystemStageWarningLabel" runat="server" />
<asp:Label ID="DeleteOppCategoryConfirmLabel" runat="server" />
<max:ImageLinkButton ID="DeleteOppCategoryYesButton" runat="server" CausesValidation="false" OnClick="DeleteOppCategoryYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteOppCategoryNoButton" runat="server" OnClick="DeleteOppCategoryNoButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="DeleteOppCategoryMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteOppCategoryView2" runat="server">
<asp:Label ID="OppStagesWarningLabel" runat="server" />
<asp:TreeView ID="OppCategoriesTreeView" runat="server" OnSelectedNodeChanged="OppCategoriesTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="DeleteOppCategoryButton2" runat="server" CausesValidation="false" OnClick="DeleteOppCategoryButton2_OnClick" />
<asp:Label ID="DeleteOppNoItemSelected2" runat="server" />
</asp:View>
<asp:View ID="DeleteOppCategoryConfirmView2" runat="server">
<asp:Label ID="DeleteOppCategoryWarningLabel2" runat="server" />
<asp:Label ID="DeleteOppCategorySystemStageWarningLabel2" runat="server" />
<asp:Label ID="DeleteOppCategoryConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="DeleteOppCategoryYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteOppCategoryNoButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:TableRow ID="TableRow12" runat="server"><asp:TableCell ID="TableCell36" runat="server"><asp:Panel ID="MainOpportunityPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MainOpportunityForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="OppCategoryFormLabel" runat="server" />
<asp:Label ID="OppDupeWarningLabel" runat="server" />
<max:ImageLinkButton ID="OppCategorySubmitButton" runat="server" OnClick="OppCategorySubmitButton_Click" />
<max:ImageLinkButton ID="OppCategoryCancelButton" runat="server" OnClick="OppCategoryCancelButton_Click" CausesValidation="false" />
<asp:Label ID="OppCategoryValueLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell37" runat="server"><asp:TextBox ID="OppCategoryValue" runat="server" />
<asp:RequiredFieldValidator ID="OppCategoryRequired" runat="server" ControlToValidate="OppCategoryValue" Display="Dynamic" Text="*" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRowCreator" runat="server"><asp:TableCell ID="TableCell38" runat="server"><asp:Label ID="Label2" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell39" runat="server"><asp:DropDownList ID="OppCategoryCreator" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRowRequestedBy" runat="server"><asp:TableCell ID="TableCell40" runat="server"><asp:Label ID="Label6" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell41" runat="server"><asp:DropDownList ID="OppCategoryRequestedBy" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRowStatuses" runat="server"><asp:TableCell ID="TableCell42" runat="server"><asp:Label ID="Label7" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell43" runat="server"><asp:RadioButtonList ID="OppCategoryStatusList" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRowStageRanges" runat="server"><asp:TableCell ID="TableCell44" runat="server"><asp:Label ID="Label8" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell45" runat="server"><asp:TextBox ID="StageRangeFromText" runat="server" />
<asp:RangeValidator ID="OppCategoryFromValidator" runat="server" ControlToValidate="StageRangeFromText" Display="Dynamic" Text="*" Type="Integer" MinimumValue="0" MaximumValue="2147483647" />
<asp:RequiredFieldValidator ID="OppCategoryFromRequired" runat="server" ControlToValidate="StageRangeFromText" Display="Dynamic" Text="*" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRowStageRanges2" runat="server"><asp:TableCell ID="TableCell46" runat="server"><asp:Label ID="Label9" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell47" runat="server"><asp:TextBox ID="StageRangeToText" runat="server" />
<asp:RangeValidator ID="OppCategoryToValidator" runat="server" ControlToValidate="StageRangeToText" Display="Dynamic" Text="*" Type="Integer" MinimumValue="0" MaximumValue="2147483647" />
<asp:RequiredFieldValidator ID="OppCategoryToRequired" runat="server" ControlToValidate="StageRangeToText" Display="Dynamic" Text="*" />
<asp:CompareValidator ID="FromToComparer" runat="server" ControlToValidate="StageRangeToText" ControlToCompare="StageRangeFromText" Operator="GreaterThanEqual" Type="Integer" Display="Dynamic" Text="*" /></asp:TableCell></asp:TableRow>
<asp:ValidationSummary ID="OppFormValidator" runat="server" />
<asp:Table ID="Table6" runat="server"></asp:Table>
<asp:Panel ID="OppCategoryPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="OppCategoryForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="KeyFieldsView" runat="server">
<asp:MultiView ID="KFActionsMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="DefaultKFActionsView" runat="server">
<asp:UpdateProgress ID="KeyFieldFormLoadingProgress" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
<span id="lblAvailKeyFldLst" runat="server"></span>
<max:ImageLinkButton ID="KeyFieldsAddButton" runat="server" CausesValidation="false" OnClick="KeyFieldsAddButton_Click" />
<max:ImageLinkButton ID="KeyFieldsDeleteButton" runat="server" CausesValidation="false" OnClick="KeyFieldsDeleteButton_Click" />
</asp:View>
<asp:View ID="ConfirmDeleteKFActionsView" runat="server">
<max:ImageLinkButton ID="KeyFieldsDeleteConfirmButton" runat="server" CausesValidation="false" OnClick="KeyFieldsDeleteConfirmButton_Click" />
<max:ImageLinkButton ID="KeyFieldsDeleteCancelButton" runat="server" OnClick="KeyFieldsDeleteCancelButton_Click" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="KFActionsMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="DefaultKFActionsView2" runat="server">
<asp:GridView ID="KeyFieldsGridView" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="KeyFieldsGridView_Sorting" OnRowDataBound="KeyFieldsGridView_RowDataBound" OnRowEditing="KeyFieldsGridView_OnRowEditing" OnSelectedIndexChanged="KeyFieldsGridView_OnSelectedIndexChanged">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="SelectKeyField" runat="server" AutoPostBack="true" OnCheckedChanged="SelectKeyField_CheckedChanged" /></ItemTemplate></asp:TemplateField>
    <asp:CommandField ShowEditButton="true" />
    <asp:BoundField DataField="Name" SortExpression="Name" HtmlEncode="false" />
    <asp:BoundField DataField="Requested By" SortExpression="Requested By" HtmlEncode="false" />
    <asp:BoundField DataField="Owner" SortExpression="Owner" HtmlEncode="false" />
  </Columns>
</asp:GridView>
<max:ImageLinkButton ID="KeyFieldsAddButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="KeyFieldsDeleteButton2" runat="server" CausesValidation="false" OnClick="KeyFieldsDeleteButton2_Click" />
</asp:View>
<asp:View ID="ConfirmDeleteKFActionsView2" runat="server">
<max:ImageLinkButton ID="KeyFieldsDeleteConfirmButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="KeyFieldsDeleteCancelButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:Table ID="KeyFieldsTable" runat="server"><asp:TableRow ID="DetailsRow1" runat="server"><asp:TableCell ID="LabelCell" runat="server"><asp:Panel ID="MainKeyFieldsPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MainKeyFieldsForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="KeyFieldsFormHeaderTextLabel" runat="server" />
<asp:Label ID="KeyFieldsDupeErrorMessage" runat="server" />
<max:ImageLinkButton ID="KeyFieldsSaveButton" runat="server" OnClick="KeyFieldsSaveButton_Click" />
<max:ImageLinkButton ID="KeyFieldsCancelButton" runat="server" OnClick="KeyFieldsCancelButton_Click" CausesValidation="false" />
<asp:ValidationSummary ID="KFListValidationSummary" runat="server" />
<asp:Label ID="ListNameLable" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell13" runat="server"><asp:TextBox ID="ListNameText" runat="server" />
<asp:RequiredFieldValidator ID="ListNameTextValidator" runat="server" ControlToValidate="ListNameText" Display="Dynamic" Text="*" />
<max:ImageLinkButton ID="KFDetailsButton" runat="server" CausesValidation="false" OnClick="KFDetailsButton_Click" /></asp:TableCell>
<asp:TableCell ID="TableCell14" runat="server"><asp:Label ID="DescriptionLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell15" runat="server"><asp:TextBox ID="DescriptionText" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="DetailsRow2" runat="server"><asp:TableCell ID="TableCell16" runat="server"><asp:Label ID="CreatorLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell17" runat="server"><asp:Label ID="CreatorInfo" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell18" runat="server"><asp:Label ID="OwnerLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell19" runat="server"><asp:DropDownList ID="OwnerDropDownList" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="DetailsRow3" runat="server"><asp:TableCell ID="TableCell20" runat="server"><asp:Label ID="RequestedByLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell21" runat="server"><asp:DropDownList ID="RequestedByDownList" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell22" runat="server"><asp:Label ID="LastModifiedLabel" runat="server" /></asp:TableCell>
<asp:TableCell ID="TableCell23" runat="server"><asp:Label ID="LastModifiedInfo" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Panel ID="KeyFieldsPanel" runat="server">
<asp:TableCell ID="tcAssignNum" runat="server"></asp:TableCell>
<asp:TableCell ID="tcAssignedFld" runat="server"></asp:TableCell>
<asp:Label ID="TooManyKeyFieldsAlert" runat="server" />
<rz:PBCBTreeView ID="KeyFieldsAvailableFieldsTreeView" runat="server" OnSelectedNodeChanged="KeyFieldsAvailableFieldsTreeView_SelectedNodeChanged" OnCheckboxClick="KeyFieldsAvailableFieldsTreeView_CheckboxClick" />
<asp:Label ID="KeyFieldsAssignedFieldsLabel" runat="server" />
<asp:ListBox ID="KeyFieldsAssignedFieldsListBox" runat="server" />
<max:ImageLinkButton ID="MoveKFUp" runat="server" CausesValidation="false" OnClick="MoveKFUp_Click" />
<max:ImageLinkButton ID="MoveKFDown" runat="server" CausesValidation="false" OnClick="MoveKFDown_Click" />
</asp:Panel>
<asp:UpdatePanel ID="KeyFieldsForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="SystemFieldsView" runat="server">
<asp:MultiView ID="DeleteSysFieldMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteSysFieldView" runat="server">
<asp:Label ID="Label12" runat="server" />
<max:ImageLinkButton ID="DeleteSysFieldButton" runat="server" CausesValidation="false" OnClick="DeleteSysFieldButton_OnClick" />
<asp:Label ID="DeleteSysFieldNoItemSelected" runat="server" />
</asp:View>
<asp:View ID="DeleteSysFieldConfirmView" runat="server">
<asp:Label ID="DeleteSysFieldConfirmLabel" runat="server" />
<max:ImageLinkButton ID="DeleteSysFieldYesButton" runat="server" CausesValidation="false" OnClick="DeleteSysFieldYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteSysFieldNoButton" runat="server" OnClick="DeleteSysFieldNoButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="DeleteSysFieldMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteSysFieldView2" runat="server">
<asp:TreeView ID="SystemFieldsTreeView" runat="server" OnSelectedNodeChanged="SystemFieldsTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="DeleteSysFieldButton2" runat="server" CausesValidation="false" OnClick="DeleteSysFieldButton2_OnClick" />
<asp:Label ID="DeleteSysFieldNoItemSelected2" runat="server" />
</asp:View>
<asp:View ID="DeleteSysFieldConfirmView2" runat="server">
<asp:Label ID="DeleteSysFieldConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="DeleteSysFieldYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteSysFieldNoButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:Panel ID="MainSystemFieldsPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MainSystemFieldsForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="SystemFieldFormLabel" runat="server" />
<asp:Label ID="SystemFieldDupeErrorMessage" runat="server" />
<max:ImageLinkButton ID="SystemFieldSubmitButton" runat="server" OnClick="SystemFieldSubmitButton_Click" />
<max:ImageLinkButton ID="SystemFieldCancelButton" runat="server" OnClick="SystemFieldCancelButton_Click" CausesValidation="false" />
<asp:Label ID="SystemFieldValueLabel" runat="server" />
<asp:TextBox ID="SystemFieldValue" runat="server" />
<asp:RequiredFieldValidator ID="SystemFieldValueRequired" runat="server" ControlToValidate="SystemFieldValue" Display="Dynamic" Text="*" />
<asp:Label ID="SystemFieldCreatorLabel" runat="server" />
<asp:DropDownList ID="SystemFieldCreator" runat="server" />
<asp:Label ID="SystemFieldRequestedByLabel" runat="server" />
<asp:DropDownList ID="SystemFieldRequestedBy" runat="server" />
<asp:CheckBox ID="SystemFieldHidden" runat="server" />
<asp:Label ID="Label18" runat="server" />
<asp:Label ID="SystemFieldFullAccessLabel" runat="server" />
<asp:DropDownList ID="SystemFieldFullAccess" runat="server" />
<asp:Label ID="SystemFieldReadAccessLabel" runat="server" />
<asp:DropDownList ID="SystemFieldReadAccess" runat="server" />
<asp:Label ID="lblAssociatedCategoryItems" runat="server" />
<asp:Table ID="ProductCategoryTable" runat="server"></asp:Table>
<asp:Panel ID="SystemFieldProductsServicesPanel" runat="server">
<asp:ListBox ID="ProductCategoryList" runat="server" />
<input type="hidden" id="ProductCategoryKeyList" runat="server" />
</asp:Panel>
<asp:Panel ID="SystemFieldPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="SystemFieldForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="LocationsResourcesView" runat="server">
<asp:MultiView ID="DeleteLocResMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteLocResWizardStep1" runat="server">
<asp:Label ID="Label17" runat="server" />
<max:ImageLinkButton ID="DeleteLocResButton" runat="server" CausesValidation="false" OnClick="DeleteLocResButton_OnClick" />
<asp:Label ID="DeleteLocResNoItemSelected" runat="server" />
</asp:View>
<asp:View ID="DeleteLocResWizardStep2" runat="server">
<asp:Label ID="DeleteLocResConfirmLabel" runat="server" />
<max:ImageLinkButton ID="DeleteLocResYesButton" runat="server" CausesValidation="false" OnClick="DeleteLocResYesButton_OnClick" />
<max:ImageLinkButton ID="DeleteLocResNoButton" runat="server" OnClick="DeleteLocResNoButton_OnClick" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:MultiView ID="DeleteLocResMultiView2" runat="server" ActiveViewIndex="0">
<asp:View ID="DeleteLocResWizard2Step1" runat="server">
<asp:TreeView ID="LocationsResourcesTreeView" runat="server" OnSelectedNodeChanged="LocationsResourcesTreeView_SelectedNodeChanged" />
<max:ImageLinkButton ID="DeleteLocResButton2" runat="server" CausesValidation="false" OnClick="DeleteLocResButton2_OnClick" />
<asp:Label ID="DeleteLocResNoItemSelected2" runat="server" />
</asp:View>
<asp:View ID="DeleteLocResWizard2Step2" runat="server">
<asp:Label ID="DeleteLocResConfirmLabel2" runat="server" />
<max:ImageLinkButton ID="DeleteLocResYesButton2" runat="server" CausesValidation="false" />
<max:ImageLinkButton ID="DeleteLocResNoButton2" runat="server" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:Table ID="LocResFormTable" runat="server"><asp:TableRow ID="TableRow1" runat="server"><asp:TableCell ID="LocationTextCell" runat="server"><asp:Panel ID="MainFormPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="MainForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="ItemLabel" runat="server" />
<max:ImageLinkButton ID="SubmitLocationButton" runat="server" OnClick="SubmitLocationButton_Click" />
<max:ImageLinkButton ID="CancelLocationButton" runat="server" OnClick="CancelLocationButton_Click" CausesValidation="false" />
<asp:Label ID="LocResLabel" runat="server" />
<asp:TextBox ID="LocationText" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Panel ID="LocResPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="LocResForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="EmailServerSettingsView" runat="server">
<asp:Label ID="EmailFormHeaderLabel" runat="server" />
<max:ImageLinkButton ID="ModifyEmailServerButton" runat="server" CausesValidation="false" OnClick="ModifyEmailServerButton_OnClick" />
<asp:Label ID="IMAPHeader2" runat="server" />
<asp:Label ID="IMAPServerLabel" runat="server" />
<asp:Label ID="IMAPServer" runat="server" />
<asp:Label ID="IMAPServerPortLabel" runat="server" />
<asp:Label ID="IMAPServerPort" runat="server" />
<asp:Label ID="IMAPEncryptionPromptLabel" runat="server" />
<asp:Label ID="IMAPEncryptionLabel" runat="server" />
<asp:Label ID="IMAPServerSentItemsFolderLabel" runat="server" />
<asp:Label ID="IMAPServerSentItemsFolder" runat="server" />
<asp:Label ID="IMAPServerDeletedItemsFolderLabel" runat="server" />
<asp:Label ID="IMAPServerDeletedItemsFolder" runat="server" />
<asp:Label ID="SMTPHeader2" runat="server" />
<asp:Label ID="SMTPServerLabel" runat="server" />
<asp:Label ID="SMTPServer" runat="server" />
<asp:Label ID="ServerPortLabel" runat="server" />
<asp:Label ID="ServerPort" runat="server" />
<asp:Label ID="SMTPEncryptionPromptLabel" runat="server" />
<asp:Label ID="SMTPEncryptionLabel" runat="server" />
<asp:CheckBox ID="AuthenticationRequiredCheckBox" runat="server" />
<asp:Label ID="AuthenticationRequiredLabel" runat="server" />
<asp:CheckBox ID="ImapSmtpCredentialsTheSameCheckBox" runat="server" />
<asp:Label ID="ImapSmtpCredentialsTheSameLabel" runat="server" />
<asp:CheckBox ID="ValidateRecipientAddressesCheckBox" runat="server" />
<asp:Label ID="ValidateRecipientAddressesLabel" runat="server" />
<asp:Table ID="EmailServerTable" runat="server"></asp:Table>
<asp:MultiView ID="EmailServerView" runat="server" ActiveViewIndex="0">
<asp:View ID="DisplayEmailServerView" runat="server">

</asp:View>
<asp:View ID="ModifyEmailServerView" runat="server">
<asp:Label ID="Label23" runat="server" />
<max:ImageLinkButton ID="SubmitEmailServerButton" runat="server" OnClick="SubmitEmailServerButton_OnClick" />
<max:ImageLinkButton ID="CancelEmailServerButton" runat="server" OnClick="CancelEmailServerButton_OnClick" CausesValidation="false" />
<asp:Label ID="IMAPHeader" runat="server" />
<asp:Label ID="IMAPServerLabel2" runat="server" />
<asp:TextBox ID="IMAPServerTextBox" runat="server" />
<asp:Label ID="IMAPServerPortLabel2" runat="server" />
<asp:TextBox ID="IMAPServerPortTextBox" runat="server" />
<asp:Label ID="IMAPEncryptionPromptLabel2" runat="server" />
<asp:DropDownList ID="IMAPEncryption" runat="server" />
<asp:Label ID="IMAPServerSentItemsFolderLabel2" runat="server" />
<asp:TextBox ID="IMAPServerSentItemsFolderTextBox" runat="server" />
<asp:Label ID="IMAPServerDeletedItemsFolderLabel2" runat="server" />
<asp:TextBox ID="IMAPServerDeletedItemsFolderTextBox" runat="server" />
<asp:Label ID="SMTPHeader" runat="server" />
<asp:Label ID="SMTPServerLabel2" runat="server" />
<asp:TextBox ID="SMTPServerTextBox" runat="server" />
<asp:Label ID="ServerPortLabel2" runat="server" />
<asp:TextBox ID="ServerPortTextBox" runat="server" />
<asp:Label ID="SMTPEncryptionPromptLabel2" runat="server" />
<asp:DropDownList ID="SMTPEncryption" runat="server" />
<asp:CheckBox ID="AuthenticationRequiredCheckBox2" runat="server" />
<asp:CheckBox ID="ImapSmtpCredentialsTheSameCheckBox2" runat="server" />
<asp:CheckBox ID="ValidateRecipientAddressesCheckBox2" runat="server" />
<asp:Label ID="ServerPortValidator" runat="server" />
<asp:Table ID="Table1" runat="server"></asp:Table>
</asp:View>
</asp:MultiView>
<asp:Panel ID="EmailFormPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="EmailForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
<asp:View ID="UserGroupOptionsSettingsView" runat="server">
<asp:MultiView ID="UserGroupOptionsView" runat="server" ActiveViewIndex="0">
<asp:View ID="DisplayUserGroupOptionsView" runat="server">
<asp:Label ID="UserGroupOptionsFormHeaderLabel" runat="server" />
<max:ImageLinkButton ID="ModifyUserGroupOptionsButton" runat="server" CausesValidation="false" OnClick="ModifyUserGroupOptionsButton_OnClick" />
<asp:CheckBox ID="ShowOnlyMemberUsersCheckBox" runat="server" />
<asp:Label ID="ShowOnlyMemberUsersLabel" runat="server" />
<asp:Panel ID="panViewTM" runat="server">
<asp:Label ID="lblTMOptions" runat="server" />
<asp:CheckBox ID="ckUseDST" runat="server" />
<asp:Label ID="lblUseDST" runat="server" />
<asp:Label ID="lnbApplyDST" runat="server" />
<asp:Label ID="lblApplyDST" runat="server" />
<asp:Label ID="lnbApplySDT" runat="server" />
<asp:Label ID="lblApplySDT" runat="server" />
</asp:Panel>
</asp:View>
<asp:View ID="ModifyUserGroupOptionsView" runat="server">
<asp:Label ID="ModifyUserGroupOptionsViewErrorLabel" runat="server" />
<max:ImageLinkButton ID="SubmitUserGroupOptionsButton" runat="server" OnClick="SubmitUserGroupOptionsButton_OnClick" />
<max:ImageLinkButton ID="CancelUserGroupOptionsButton" runat="server" OnClick="CancelUserGroupOptionsButton_OnClick" CausesValidation="false" />
<asp:CheckBox ID="ShowOnlyMemberUsersCheckBox2" runat="server" />
<asp:Panel ID="panEditTM" runat="server">
<asp:Label ID="lblTMOptions_EV" runat="server" />
<asp:CheckBox ID="ckUseDST_EV" runat="server" />
<asp:Label ID="lblUseDST_EV" runat="server" />
<asp:LinkButton ID="lnbApplyDST_EV" runat="server" OnClick="lnbApplyDST_Click" CausesValidation="false" />
<asp:Label ID="lblApplyDST_EV" runat="server" />
<asp:LinkButton ID="lnbApplySDT_EV" runat="server" OnClick="lnbApplySDT_Click" CausesValidation="false" />
<asp:Label ID="lblApplySDT_EV" runat="server" />
</asp:Panel>
</asp:View>
</asp:MultiView>
<asp:Panel ID="UserGroupOptionsFormPanel" runat="server">

</asp:Panel>
<asp:UpdatePanel ID="UserGroupOptionsForm" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:View>
</asp:MultiView>
</asp:Content>
