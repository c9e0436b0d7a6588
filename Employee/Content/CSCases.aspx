<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.CSCases" %>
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
    <mx:MaxGridBase id="cases" runat="server" ShowSelector="true" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="EDIT_ADD_CASE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_DELETE_CASE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT__GLOBAL_EDIT" runat="server" class="ddmenucmd"></div>
      <div id="DEFAULT_ENTRY" runat="server" class="ddmenucmd"></div>
      <div id="DEFAULT_NOTE" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd005" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd006" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd007" runat="server" class="ddmenucmd"></div>
      <div id="MAKE_SELECTED_LIST_CURRENT" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="VIEW_COLUMNSETUP" runat="server" class="ddmenucmd"></div>
      <div id="VIEW_FAVLIST" runat="server" class="ddmenucmd"></div>
      <div id="ADDTO_FAVLIST" runat="server" class="ddmenucmd"></div>
      <div id="REMFR_FAVLIST" runat="server" class="ddmenucmd"></div>
      <div id="CLEAR_LIST" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="ddSearchAll" runat="server" class="ddmenucmd"></div>
      <div id="ddSearch_CaseNumber" runat="server" class="ddmenucmd"></div>
      <div id="ddSearch_CaseOwner" runat="server" class="ddmenucmd"></div>
      <div id="ddSearch_Creator" runat="server" class="ddmenucmd"></div>
      <div id="ddSearch_LastModifiedDate" runat="server" class="ddmenucmd"></div>
      <div id="SEARCH_NOTES" runat="server" class="ddmenucmd"></div>
      <div id="ddSearch_BasicFields" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist3" class="ddmenulist">
      <div id="ACTION_MAKECALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_RECVCALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATEAPPT" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATETASK" runat="server" class="ddmenucmd"></div>
    </div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
