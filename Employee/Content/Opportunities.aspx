<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Opportunities" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body onload="if (window.OnLoad_MyPage) window.OnLoad_MyPage();">
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <mx:MaxGridBase id="oppGrid" runat="server" ShowSelector="true" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="EDIT__ADDNEW" runat="server" class="ddmenucmd"></div>
      <div id="EDIT__DELETE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT__GLOBAL_EDIT" runat="server" class="ddmenucmd"></div>
      <div id="DEFAULT_NOTE" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd008" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd009" runat="server" class="ddmenucmd"></div>
      <div id="ddmenucmd010" runat="server" class="ddmenucmd"></div>
      <div id="MAKE_SELECTED_LIST_CURRENT" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="VIEW_COLUMNSETUP" runat="server" class="ddmenucmd"></div>
      <div id="CLEAR_LIST" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="Search_AllFields" runat="server" class="ddmenucmd"></div>
      <div id="Search_Status" runat="server" class="ddmenucmd"></div>
      <div id="Search_CompanyIndividual" runat="server" class="ddmenucmd"></div>
      <div id="Search_ContactName" runat="server" class="ddmenucmd"></div>
      <div id="Search_Objective" runat="server" class="ddmenucmd"></div>
      <div id="Search_TeamName" runat="server" class="ddmenucmd"></div>
      <div id="Search_Leader" runat="server" class="ddmenucmd"></div>
      <div id="Search_Stage" runat="server" class="ddmenucmd"></div>
      <div id="Search_Rating" runat="server" class="ddmenucmd"></div>
      <div id="Search_Revenue" runat="server" class="ddmenucmd"></div>
      <div id="Search_Currency" runat="server" class="ddmenucmd"></div>
      <div id="Search_Strategy" runat="server" class="ddmenucmd"></div>
      <div id="Search_Partner" runat="server" class="ddmenucmd"></div>
      <div id="Search_Competitor" runat="server" class="ddmenucmd"></div>
      <div id="Search_CloseDate" runat="server" class="ddmenucmd"></div>
      <div id="Search_Reason" runat="server" class="ddmenucmd"></div>
      <div id="Search_Creator" runat="server" class="ddmenucmd"></div>
      <div id="Search_Identification" runat="server" class="ddmenucmd"></div>
      <div id="SEARCH_NOTES" runat="server" class="ddmenucmd"></div>
      <div id="SEARCH_DOCUMENTS" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist3" class="ddmenulist">
      <div id="ACTION_MAKECALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_RECVCALL" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATEAPPT" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_CREATETASK" runat="server" class="ddmenucmd"></div>
    </div>
    <asp:PlaceHolder id="phSearchCurrency" runat="server" />
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
