<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.PhoneList" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid id="dgPhoneList" runat="server" />
<asp:Table id="Table1" runat="server" />
<input type="hidden" id="SortExpression" runat="server" />
</form>
</body>
</html>
