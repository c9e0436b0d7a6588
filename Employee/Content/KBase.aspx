<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.KBase" %>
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
    <mx:MaxGridBase id="articles" runat="server" ShowSelector="true" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="ddAddArticle" runat="server" class="ddmenucmd"></div>
      <div id="ddAddArticleBinary" runat="server" class="ddmenucmd"></div>
      <div id="ddDeleteArticle" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd005" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd006" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd007" runat="server" class="ddmenucmd"></div>
      <div id="MAKE_SELECTED_LIST_CURRENT" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="CLEAR_LIST" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="ddSearchAny" runat="server" class="ddmenucmd"></div>
      <div id="ddSearchPhrase" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist3" class="ddmenulist">
      <div id="ACTION_MAKECALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_RECVCALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
    </div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
