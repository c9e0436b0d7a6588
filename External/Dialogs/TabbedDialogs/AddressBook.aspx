<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Dialog" %>
<%@ Register TagPrefix="mx1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mx2" Namespace="Valraria.Web.UI.ContactList" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mx3" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mx4" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<html>
<head><title>AddressBook</title>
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
<asp:PlaceHolder id="Toolbar" runat="server" />
<mx2:MaxContactList id="ContactList" runat="server" />
<mx3:MaxWindowTabs id="WindowTabs" runat="server" />
<asp:PlaceHolder id="TabContent" runat="server" />
<mx4:MaxActionsFooter id="ActionsFooter" runat="server" />
</form>
</body>
</html>
