<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.QuickInfoList" %>
<html>
<head><title>Quick Info</title></head>
<body>
<form id="quickinfoform" runat="server">
<asp:PlaceHolder id="qinfoPH" runat="server" />
</form>
</body>
</html>
