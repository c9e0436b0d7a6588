<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ListOfFields" %>
<html>
<head><title>ListOfFields</title>
<script type="text/javascript" src="../../Scripts/fieldtree.js"></script>
</head>
<body>
<form id="FieldsList" runat="server">
<asp:PlaceHolder id="placeholder" runat="server" />
</form>
</body>
</html>
