<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABOpportunities" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:PlaceHolder id="ActiveXHolder" runat="server" />
<asp:HiddenField id="hidOpportunityTabSelected" runat="server" />
<vw1:MaxGridBase id="oppsGrid" runat="server" />
<asp:Panel id="panelView" runat="server" />
<asp:Panel id="panelEdit" runat="server" />
