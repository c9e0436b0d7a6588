<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.MergeFieldList" %>
<html>
<head><title>MergeFieldList</title></head>
<body>
<form id="FieldsList" runat="server">
<asp:PlaceHolder id="placeholder" runat="server" />
</form>
</body>
</html>
