<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content_DownloadFile" %>
<html>
<head><title></title></head>
<body>
<form runat="server">
</form>
</body>
</html>
