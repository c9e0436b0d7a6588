<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.LinksTree" %>
<!DOCTYPE html>
<html>
<head><title></title>
<link rel="stylesheet" type="text/css" href="styles/portal.css" />
<script type="text/javascript" src="javascript/portal.js"></script>
</head>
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
