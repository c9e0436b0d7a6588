<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ListOfFields" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringPageTitle %></title></head>
<body>
  <form id="FieldsList" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="SelectedIdList" runat="server" />
    <asp:CheckBox id="ShowHiddenCheckBox" runat="server" AutoPostBack="true" />
    <asp:PlaceHolder id="placeholder" runat="server" />
    <asp:TreeView id="TreeViewControl" runat="server" />
  </form>
</body>
</html>
