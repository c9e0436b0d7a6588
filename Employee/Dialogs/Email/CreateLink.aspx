<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.CreateLink" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <asp:DropDownList id="ddlType" runat="server" />
    <asp:TextBox id="txtURL" runat="server" />
    <asp:TextBox id="txtText" runat="server" />
    <asp:TextBox id="txtTooltip" runat="server" />
    <asp:Table id="Table1" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
