<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EditSimpleUDF" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <asp:TextBox id="udfName" runat="server" />
    <asp:TextBox id="dlgValue" runat="server" />
    <asp:DropDownList id="dlgTableValue" runat="server" />
    <asp:PlaceHolder id="CalendarPopup" runat="server" />
    <asp:Table id="ValueTable" runat="server" />
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Tablecell1" runat="server" /></asp:TableRow></asp:Table>
    <asp:Table runat="server"><asp:TableRow id="Tablerow1" runat="server" /></asp:Table>
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
    <asp:Table id="ButtonsTable" runat="server" />
    <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Tablecell2" runat="server" /></asp:TableRow></asp:Table>
    <asp:Table runat="server"><asp:TableRow id="Tablerow2" runat="server" /></asp:Table>
    <asp:Table id="MainTable" runat="server" />
  </form>
</body>
</html>
