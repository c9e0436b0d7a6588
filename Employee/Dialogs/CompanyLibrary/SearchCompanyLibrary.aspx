<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.CompanyLibrary.SearchCompanyLibrary" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="cellMainHeader" runat="server" /></asp:TableRow></asp:Table>
    <asp:Label id="lblSimpleText" runat="server" />
    <asp:TextBox id="txtSimpleText" runat="server" />
    <asp:Table id="Table3" runat="server" />
    <asp:Panel id="panelSimpleText" runat="server" />
    <asp:Label id="lblSimpleDropDown" runat="server" />
    <asp:DropDownList id="cbSimpleDropDown" runat="server" />
    <asp:Table id="Table4" runat="server" />
    <asp:Panel id="panelSimpleDropDown" runat="server" />
    <asp:Label id="lblDate1" runat="server" />
    <asp:TextBox id="txtDate1" runat="server" />
    <asp:Label id="lblDate2" runat="server" />
    <asp:TextBox id="txtDate2" runat="server" />
    <asp:Table id="Table2" runat="server" />
    <asp:Panel id="panelDateRange" runat="server" />
    <asp:RadioButtonList id="rbScope" runat="server" />
    <asp:Button id="btnOK" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
    <asp:Table id="Table1" runat="server" />
    <asp:Panel id="panelDocumentSearch" runat="server" />
  </form>
</body>
</html>
