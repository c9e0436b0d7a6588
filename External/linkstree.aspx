<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.LinksTree" %>
<html>
<head><title>Links</title></head>
<body>
<form id="linksTree" runat="server">
<asp:TreeView id="tvLinks" runat="server" />
</form>
</body>
</html>
