<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ListOfTableCodes" %>
<html>
<head><title>ListOfTableCodes</title></head>
<body>
<form id="Form1" runat="server">
<asp:Table id="CodeList" runat="server" />
</form>
</body>
</html>
