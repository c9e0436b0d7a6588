<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.WAbout.WhereaboutsIFrame" %>
<html>
<head><title>WhereaboutsIFrame</title>
<script type="text/javascript">
// A user's row: the user's whereabouts in their own dialog.
function showUserStatus(userKey) {
  window.open("WAboutDetails.aspx?key=" + userKey, "waboutdetails", "width=420,height=360,resizable=yes");
  return false;
}
</script>
</head>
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
