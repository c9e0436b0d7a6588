<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.AddressBook" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <mx:MaxGridBase id="abGrid" runat="server" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="EDIT_ADDCOMPANY" runat="server"></div>
    <div id="EDIT_ADDINDIVIDUAL" runat="server"></div>
    <div id="EDIT_ADDCONTACT" runat="server"></div>
    <div id="EDIT_ADDCOMPANYLEAD" runat="server"></div>
    <div id="EDIT_ADDINDIVIDUALLEAD" runat="server"></div>
    <div id="EDIT_ADDCONTACTLEAD" runat="server"></div>
    <div id="EDIT__DELETE" runat="server"></div>
    <div id="EDIT__GLOBAL_EDIT" runat="server"></div>
    <div id="DEFAULT_ENTRY" runat="server"></div>
    <div id="DEFAULT_NOTE" runat="server"></div>
    <div id="EDIT_TERRITORY_MANAGEMENT" runat="server"></div>
    <div id="divBelowTM" runat="server"></div>
    <div id="ddmenucmd008" runat="server"></div>
    <div id="ddmenucmd009" runat="server"></div>
    <div id="ddmenucmd010" runat="server"></div>
    <div id="MAKE_SELECTED_LIST_CURRENT" runat="server"></div>
    <div id="MOVE_SELECTED_CONTACT" runat="server"></div>
    <div id="VIEW_COLUMNSETUP" runat="server"></div>
    <div id="VIEW_FAVLIST" runat="server"></div>
    <div id="ADDTO_FAVLIST" runat="server"></div>
    <div id="REMFR_FAVLIST" runat="server"></div>
    <div id="CLEAR_LIST" runat="server"></div>
    <div id="ddmenucmd201" runat="server"></div>
    <div id="ddmenucmd202" runat="server"></div>
    <div id="ddmenucmd203" runat="server"></div>
    <div id="ddmenucmd204" runat="server"></div>
    <div id="ddmenucmd205" runat="server"></div>
    <div id="ddmenucmd206" runat="server"></div>
    <div id="ddmenucmd207" runat="server"></div>
    <div id="ddmenucmd208" runat="server"></div>
    <div id="ddmenucmd209" runat="server"></div>
    <div id="ddmenucmd210" runat="server"></div>
    <div id="ddmenucmd211" runat="server"></div>
    <div id="ddmenucmd212" runat="server"></div>
    <div id="ddmenucmd213" runat="server"></div>
    <div id="ddmenucmd214" runat="server"></div>
    <div id="ddmenucmd215" runat="server"></div>
    <div id="SEARCH_NOTES" runat="server"></div>
    <div id="SEARCH_DOCUMENTS" runat="server"></div>
    <div id="ACTION_CREATEOPP" runat="server"></div>
    <div id="ACTION_CREATECASE" runat="server"></div>
    <div id="ACTION_MAKECALL" runat="server"></div>
    <div id="ACTION_RECVCALL" runat="server"></div>
    <div id="ACTION_TIMETASK" runat="server"></div>
    <div id="ACTION_CREATEAPPT" runat="server"></div>
    <div id="ACTION_CREATETASK" runat="server"></div>
    <div id="ACTION_SCHEDULEACTIONPLAN" runat="server"></div>
    <div id="ACTION_WRITEEMAIL" runat="server"></div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
