<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.SessionExpired" %>
<html>
<head><title>Session expired</title></head>
<body>
<form id="Form1" runat="server">
<h1 id="pageTitle" runat="server"></h1>
<p><%= interfaceStringSessionExpired %></p>
<p><a href="Default.aspx"><%= interfaceStringLoginAgain %></a></p>
</form>
</body>
</html>
