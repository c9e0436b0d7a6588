<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.OpportunityDialog" %>
<%@ Register TagPrefix="mx3" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mx4" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<html>
<head><title>Opportunity</title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<mx3:MaxWindowTabs id="WindowTabs" runat="server" />
<asp:PlaceHolder id="TabContent" runat="server" />
<mx4:MaxActionsFooter id="ActionsFooter" runat="server" />
</form>
</body>
</html>
