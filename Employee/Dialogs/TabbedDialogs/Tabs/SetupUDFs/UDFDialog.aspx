<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.SetupUDFs.UDFDialog" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../../../Scripts/dialogs.js"></script></head>
<body>
  <form id="UdfDialogForm" runat="server">
    <asp:Label id="HeaderTitleLabel" runat="server" />
    <vw1:ImageLinkButton id="imgLinkSave" runat="server" OnClick="SaveChanges" />
    <vw1:ImageLinkButton id="imgLinkCancel" runat="server" />
    <asp:Label id="FieldPropertiesGroupHeaderLabel" runat="server" />
    <asp:Label id="FolderNameLabel" runat="server" />
    <asp:TextBox id="FolderName" runat="server" />
    <asp:Table runat="server"><asp:TableRow id="FolderNameRow" runat="server" /></asp:Table>
    <asp:Label id="NameLabel" runat="server" />
    <asp:TextBox id="Name" runat="server" />
    <asp:Label id="AbTypesLabel" runat="server" />
    <asp:CheckBoxList id="AbTypesChecks" runat="server" />
    <asp:Table runat="server"><asp:TableRow id="AbTypesRow" runat="server" /></asp:Table>
    <asp:Table id="FieldPropertiesTable" runat="server" />
    <asp:Label id="AttributesLabel" runat="server" />
    <asp:TableFooterRow id="AttributeRow" runat="server" />
    <asp:CheckBoxList id="AttributesCheckBoxList" runat="server" />
    <asp:Label id="NumberOfDecimalPlacesLabel" runat="server" />
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TableCell1" runat="server" /></asp:TableRow></asp:Table>
    <asp:TextBox id="NumberOfDecimalPlacesText" runat="server" />
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TableCell2" runat="server" /></asp:TableRow></asp:Table>
    <asp:Table runat="server"><asp:TableRow id="NumberOfDecimalPlacesRow" runat="server" /></asp:Table>
    <asp:Label id="MaximumFieldLengthRowLabel" runat="server" />
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TableCell3" runat="server" /></asp:TableRow></asp:Table>
    <asp:TextBox id="MaximumFieldLengthRowText" runat="server" />
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TableCell4" runat="server" /></asp:TableRow></asp:Table>
    <asp:Table runat="server"><asp:TableRow id="MaximumFieldLengthRow" runat="server" /></asp:Table>
    <asp:Table id="AttributesTable" runat="server" />
    <asp:Label id="AccessRightsLabel" runat="server" />
    <asp:Label id="FullAccessLabel" runat="server" />
    <asp:DropDownList id="FullAccessList" runat="server" />
    <asp:Label id="ReadAccessLabel" runat="server" />
    <asp:DropDownList id="ReadAccessList" runat="server" />
    <asp:Table id="AccessRightsTable" runat="server" />
    <asp:Label id="CreationDetailsLabel" runat="server" />
    <asp:Label id="CreatorLabel" runat="server" />
    <asp:DropDownList id="CreatorList" runat="server" />
    <asp:Label id="RequestedByLabel" runat="server" />
    <asp:DropDownList id="RequestedByList" runat="server" />
    <asp:Label id="DescriptionLabel" runat="server" />
    <asp:TextBox id="DescriptionText" runat="server" />
    <asp:Table runat="server"><asp:TableRow id="DescriptionRow" runat="server" /></asp:Table>
    <asp:Table id="CreationDetailsTable" runat="server" />
  </form>
</body>
</html>
