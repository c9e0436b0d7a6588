<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.RoleContact" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="contactKey" runat="server" />
    <asp:Label id="RoleName" runat="server" />
    <asp:ListBox id="ContactList" runat="server" />
    <asp:Button id="NewButton" runat="server" />
    <asp:Button id="ModifyButton" runat="server" />
    <asp:Button id="DeleteButton" runat="server" />
    <asp:TextBox id="Comments" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
