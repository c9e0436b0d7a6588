<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.News.Article" %>
<html>
<head><title>Article</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="iType" runat="server" />
</form>
</body>
</html>
