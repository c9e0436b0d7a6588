<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Hotlist" %>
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
    <input type="hidden" id="StartDateOfFilterRange" runat="server" />
    <input type="hidden" id="EndDateOfFilterRange" runat="server" />
    <mx:MaxGridBase id="tasks" runat="server" ShowSelector="true" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="ddAddTask" runat="server" class="ddmenucmd"></div>
      <div id="ddDelete" runat="server" class="ddmenucmd"></div>
      <div id="ddReassign" runat="server" class="ddmenucmd"></div>
      <div id="ddMarkCompleted" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd005" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd006" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd007" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="ddCarryForward" runat="server" class="ddmenucmd"></div>
      <div id="VIEW_COLUMNSETUP" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="ACTION_MAKECALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_RECVCALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
    </div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <input type="hidden" id="forAllUsers" runat="server" />
    <input type="hidden" id="forAllOccurences" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
