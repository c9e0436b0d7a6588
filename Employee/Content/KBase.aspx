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
    <mx:MaxGridBase id="articles" runat="server" />
    <div id="ddAddArticle" runat="server"></div>
    <div id="ddAddArticleBinary" runat="server"></div>
    <div id="ddDeleteArticle" runat="server"></div>
    <div id="ddmenucmd005" runat="server"></div>
    <div id="ddmenucmd006" runat="server"></div>
    <div id="ddmenucmd007" runat="server"></div>
    <div id="MAKE_SELECTED_LIST_CURRENT" runat="server"></div>
    <div id="CLEAR_LIST" runat="server"></div>
    <div id="ddSearchAny" runat="server"></div>
    <div id="ddSearchPhrase" runat="server"></div>
    <div id="ACTION_MAKECALL" runat="server"></div>
    <div id="ACTION_RECVCALL" runat="server"></div>
    <div id="ACTION_TIMETASK" runat="server"></div>
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
