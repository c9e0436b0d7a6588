<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.FavoriteLists" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="Scripts/dialogs.js"></script></head>
<body>
  <form id="FavListsForm" runat="server">
    <input type="hidden" id="hidSelectedValues" runat="server" />
    <asp:Label id="Label1" runat="server" />
    <asp:ListBox id="FavoriteListBox" runat="server" />
    <asp:CheckBox id="RetrieveCheckBox" runat="server" />
    <asp:Table id="Table4" runat="server" />
    <asp:Table id="Table3" runat="server" />
    <asp:Table id="Table6" runat="server" />
    <asp:Label id="Label2" runat="server" />
    <asp:Label id="Label3" runat="server" />
    <asp:TextBox id="txtEntries" runat="server" />
    <asp:Label id="Label4" runat="server" />
    <asp:TextBox id="txtDescription" runat="server" />
    <asp:Table id="Table8" runat="server" />
    <asp:Table id="Table7" runat="server" />
    <asp:Button id="AddButton" runat="server" />
    <asp:Button id="SaveButton" runat="server" />
    <asp:Button id="RetrieveButton" runat="server" />
    <asp:Button id="PropertiesButton" runat="server" />
    <asp:Button id="DeleteButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
    <asp:Table id="Table2" runat="server" />
    <asp:Table id="Table999" runat="server" />
    <asp:Button id="DummyButton" runat="server" />
  </form>
</body>
</html>
