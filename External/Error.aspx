<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Error" %>
<html>
<head><title>Error</title></head>
<body>
<form id="MxError" runat="server">
<p><asp:Label id="lblMessage" runat="server" /></p>
<p><%= LoginPage %></p>
</form>
</body>
</html>
