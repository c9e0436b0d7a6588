<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.WAbout.WAboutDetails" %>
<html>
<head><title>WAboutDetails</title>
<script type="text/javascript">
// The details can't be shown (no session or no user): the dialog closes.
function emergencyExit() { window.returnValue = "sessionexpired"; window.close(); }
</script>
</head>
<body>
<form id="wAboutDetailsForm" runat="server">
<asp:Label id="userName" runat="server" />
<asp:RadioButtonList id="status" runat="server" />
<asp:TextBox id="remarks" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
