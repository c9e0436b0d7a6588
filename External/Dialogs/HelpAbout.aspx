<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.HelpAbout" %>
<html>
<head><title>HelpAbout</title>
<script type="text/javascript">
// A double click on the address turns customization off when the dialog closes.
function DisableCustomization() { document.getElementById("bCustomizationOn").value = ""; }
</script>
</head>
<body>
<form id="MxAbout" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Image id="imgValraria" runat="server" />
<asp:Label id="lblAddress" runat="server" />
<input type="hidden" id="bCustomizationOn" runat="server" />
<asp:TextBox id="txtAddress" runat="server" />
<asp:PlaceHolder id="phWeb" runat="server" />
<asp:Label id="lblHeader" runat="server" />
<asp:TextBox id="txtMessage" runat="server" />
<asp:Button id="CloseButton" runat="server" />
</form>
</body>
</html>
