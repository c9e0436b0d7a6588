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
    <mx:MaxGridBase id="abGrid" runat="server" ShowSelector="true" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="EDIT_ADDCOMPANY" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_ADDINDIVIDUAL" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_ADDCONTACT" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_ADDCOMPANYLEAD" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_ADDINDIVIDUALLEAD" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_ADDCONTACTLEAD" runat="server" class="ddmenucmd"></div>
      <div id="EDIT__DELETE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT__GLOBAL_EDIT" runat="server" class="ddmenucmd"></div>
      <div id="DEFAULT_ENTRY" runat="server" class="ddmenucmd"></div>
      <div id="DEFAULT_NOTE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_TERRITORY_MANAGEMENT" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd008" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd009" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd010" runat="server" class="ddmenucmd"></div>
      <div id="MAKE_SELECTED_LIST_CURRENT" runat="server" class="ddmenucmd"></div>
      <div id="MOVE_SELECTED_CONTACT" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="VIEW_COLUMNSETUP" runat="server" class="ddmenucmd"></div>
      <div id="VIEW_FAVLIST" runat="server" class="ddmenucmd"></div>
      <div id="ADDTO_FAVLIST" runat="server" class="ddmenucmd"></div>
      <div id="REMFR_FAVLIST" runat="server" class="ddmenucmd"></div>
      <div id="CLEAR_LIST" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="ddmenucmd201" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd202" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd203" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd204" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd205" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd206" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd207" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd208" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd209" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd210" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd211" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd212" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd213" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd214" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd215" runat="server" class="ddmenucmd"></div>
      <div id="SEARCH_NOTES" runat="server" class="ddmenucmd"></div>
      <div id="SEARCH_DOCUMENTS" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist3" class="ddmenulist">
      <div id="ACTION_CREATEOPP" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATECASE" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_MAKECALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_RECVCALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATEAPPT" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATETASK" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_SCHEDULEACTIONPLAN" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_WRITEEMAIL" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="divBelowTM" runat="server"></div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
