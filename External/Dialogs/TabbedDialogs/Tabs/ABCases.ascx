<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABCases" %>
<%@ Register TagPrefix="mx1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<mx1:MaxGridBase id="casesGrid" runat="server" />
<asp:Panel id="panelView" runat="server" />
<asp:Panel id="panelEdit" runat="server" />
