<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.FavoriteListsProperties" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="Scripts/dialogs.js"></script></head>
<body>
  <form runat="server">
    <input type="hidden" id="hidSelectedValues" runat="server" />
    <asp:Label id="Label1" runat="server" />
    <asp:Label id="Label2" runat="server" />
    <asp:TextBox id="txtName" runat="server" />
    <asp:Label id="Label3" runat="server" />
    <asp:TextBox id="txtDescription" runat="server" />
    <asp:Label id="Label5" runat="server" />
    <asp:Label id="labelFullAccess" runat="server" />
    <asp:DropDownList id="fieldFullAccess" runat="server" />
    <asp:Label id="Label16" runat="server" />
    <asp:Label id="labelReadAccess" runat="server" />
    <asp:DropDownList id="fieldReadAccess" runat="server" />
    <asp:Table id="Table1" runat="server" />
    <asp:Table id="Table9" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
    <asp:Table id="Table2" runat="server" />
  </form>
</body>
</html>
