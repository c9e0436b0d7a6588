<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.WAbout.WAboutDetails" %>
<html>
<head><title>WAboutDetails</title></head>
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
