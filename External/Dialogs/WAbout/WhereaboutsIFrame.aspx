<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.WAbout.WhereaboutsIFrame" %>
<html>
<head><title>WhereaboutsIFrame</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="SelectedRowIndex" runat="server" />
<input type="hidden" id="SortExpression" runat="server" />
<asp:DataGrid id="userGrid" runat="server" />
<asp:ImageButton id="HiddenSubmit" runat="server" />
</form>
</body>
</html>
