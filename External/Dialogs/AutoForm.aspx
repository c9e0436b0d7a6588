<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AutoForm" %>
<html>
<head><title>AutoForm</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
