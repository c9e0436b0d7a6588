<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.AdvSearch.SavedSearchProperties" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form runat="server">
    <asp:TextBox id="NameTextbox" runat="server" />
    <asp:TextBox id="DescriptionTextbox" runat="server" />
    <asp:DropDownList id="FullAccessDropDownList" runat="server" />
    <asp:DropDownList id="ReadAccessDropDownList" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <span id="pageTitle" runat="server"></span>
    <asp:Label id="DetailsGroupLabel" runat="server" />
    <asp:Label id="NameLabel" runat="server" />
    <asp:Label id="DescriptionLabel1" runat="server" />
    <asp:Label id="FullAccessLabel1" runat="server" />
    <asp:Label id="ReadAccessLabel1" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
