<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.TabDialogFrame" %>
<html>
<head><title>TabDialogFrame</title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringLoading %></p>
<span id="PageTitle" runat="server"></span>
</form>
</body>
</html>
