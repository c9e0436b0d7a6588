<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.TabDialogFrame" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript">
// The dialog the frame names is loaded into ifrm (the code sets its src); the title is the window's.
function loadingEnded() {
  var t = document.getElementById('PageTitle');
  if (t) document.title = t.innerText || t.textContent;
  document.getElementById('loading').style.display = 'none';
}
</script>
</head>
<body style="margin:0">
  <form id="Form1" runat="server">
    <span id="PageTitle" runat="server" style="display:none"></span>
    <div id="loading">Loading...</div>
    <iframe id="ifrm" name="ifrm" src="about:blank" style="width:100%;height:98vh;border:0"></iframe>
  </form>
</body>
</html>
