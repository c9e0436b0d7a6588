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
    <mx:MaxGridBase id="cases" runat="server" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="EDIT_ADD_CASE" runat="server"></div>
    <div id="EDIT_DELETE_CASE" runat="server"></div>
    <div id="EDIT__GLOBAL_EDIT" runat="server"></div>
    <div id="DEFAULT_ENTRY" runat="server"></div>
    <div id="DEFAULT_NOTE" runat="server"></div>
    <div id="ddmenucmd005" runat="server"></div>
    <div id="ddmenucmd006" runat="server"></div>
    <div id="ddmenucmd007" runat="server"></div>
    <div id="MAKE_SELECTED_LIST_CURRENT" runat="server"></div>
    <div id="VIEW_COLUMNSETUP" runat="server"></div>
    <div id="VIEW_FAVLIST" runat="server"></div>
    <div id="ADDTO_FAVLIST" runat="server"></div>
    <div id="REMFR_FAVLIST" runat="server"></div>
    <div id="CLEAR_LIST" runat="server"></div>
    <div id="ddSearchAll" runat="server"></div>
    <div id="ddSearch_CaseNumber" runat="server"></div>
    <div id="ddSearch_CaseOwner" runat="server"></div>
    <div id="ddSearch_Creator" runat="server"></div>
    <div id="ddSearch_LastModifiedDate" runat="server"></div>
    <div id="SEARCH_NOTES" runat="server"></div>
    <div id="ddSearch_BasicFields" runat="server"></div>
    <div id="ACTION_MAKECALL" runat="server"></div>
    <div id="ACTION_RECVCALL" runat="server"></div>
    <div id="ACTION_TIMETASK" runat="server"></div>
    <div id="ACTION_CREATEAPPT" runat="server"></div>
    <div id="ACTION_CREATETASK" runat="server"></div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
