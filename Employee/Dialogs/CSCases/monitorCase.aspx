<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.MonitorCase" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form runat="server">
    <asp:Label id="labelTitle" runat="server" />
    <asp:RadioButtonList id="rbListChoice" runat="server" />
    <asp:Label id="labelListTitle" runat="server" />
    <asp:ListBox id="selectedUsers" runat="server" />
    <asp:Button id="btnAdd" runat="server" />
    <asp:Button id="btnDelete" runat="server" />
    <asp:Panel id="panelUsers" runat="server" />
    <asp:Button id="btnOK" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
  </form>
</body>
</html>
