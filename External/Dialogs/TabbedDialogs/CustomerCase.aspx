<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.CustomerCase" %>
<%@ Register TagPrefix="mx1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head><title>CustomerCase</title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Panel id="panelExpiredSession" runat="server" Visible="false">
<p><%= interfaceStringSessionTimeout %></p>
<p><%= interfaceStringSessionExpired %></p>
<p><%= interfaceStringExpireReason %></p>
</asp:Panel>
<mx1:MaxToolbarButton id="btnMonitor" runat="server" />
</form>
</body>
</html>
