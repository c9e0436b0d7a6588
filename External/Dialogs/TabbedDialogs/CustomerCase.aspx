<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.CustomerCase" %>
<%@ Register TagPrefix="mx1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head><title>CustomerCase</title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringSessionTimeout %></p>
<p><%= interfaceStringSessionExpired %></p>
<p><%= interfaceStringExpireReason %></p>
<span id="pageTitle" runat="server"></span>
<asp:Panel id="panelExpiredSession" runat="server" />
<mx1:MaxToolbarButton id="btnMonitor" runat="server" />
</form>
</body>
</html>
