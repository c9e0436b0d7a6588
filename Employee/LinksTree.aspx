<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.LinksTree" %>
<!DOCTYPE html>
<html>
<body>
  <form id="linksTree" runat="server">
    <asp:PlaceHolder id="phEa" runat="server" />
    <asp:TreeView id="tvLinks" runat="server" />
    <asp:PlaceHolder id="imagePH" runat="server" Visible="false">
      <asp:Button id="EditButton" runat="server" Text="Edit" />
    </asp:PlaceHolder>
  </form>
</body>
</html>
