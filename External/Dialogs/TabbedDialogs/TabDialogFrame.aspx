<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.TabDialogFrame" %>
<html>
<head><title>TabDialogFrame</title>
<script type="text/javascript">
// The dialog's page is loading into the frame: the waiting text goes, the frame shows.
function loadingEnded() {
  document.getElementById("loading").style.display = "none";
  document.getElementById("ifrm").style.display = "";
}
</script>
</head>
<body style="margin:0">
<form id="Form1" runat="server">
<span id="PageTitle" runat="server" style="display:none"></span>
<p id="loading"><%= interfaceStringLoading %></p>
<iframe id="ifrm" name="ifrm" src="about:blank" frameborder="0" style="display:none; width:100%; height:560px"></iframe>
</form>
</body>
</html>
