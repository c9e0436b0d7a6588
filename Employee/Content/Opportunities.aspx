<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Opportunities" %>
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
    <mx:MaxGridBase id="oppGrid" runat="server" />
    <asp:PlaceHolder id="ActiveXHolder" runat="server" />
    <div id="EDIT__ADDNEW" runat="server"></div>
    <div id="EDIT__DELETE" runat="server"></div>
    <div id="EDIT__GLOBAL_EDIT" runat="server"></div>
    <div id="DEFAULT_NOTE" runat="server"></div>
    <div id="ddmenucmd008" runat="server"></div>
    <div id="ddmenucmd009" runat="server"></div>
    <div id="ddmenucmd010" runat="server"></div>
    <div id="MAKE_SELECTED_LIST_CURRENT" runat="server"></div>
    <div id="VIEW_COLUMNSETUP" runat="server"></div>
    <div id="CLEAR_LIST" runat="server"></div>
    <div id="Search_AllFields" runat="server"></div>
    <div id="Search_Status" runat="server"></div>
    <div id="Search_CompanyIndividual" runat="server"></div>
    <div id="Search_ContactName" runat="server"></div>
    <div id="Search_Objective" runat="server"></div>
    <div id="Search_TeamName" runat="server"></div>
    <div id="Search_Leader" runat="server"></div>
    <div id="Search_Stage" runat="server"></div>
    <div id="Search_Rating" runat="server"></div>
    <div id="Search_Revenue" runat="server"></div>
    <div id="Search_Currency" runat="server"></div>
    <asp:PlaceHolder id="phSearchCurrency" runat="server" />
    <div id="Search_Strategy" runat="server"></div>
    <div id="Search_Partner" runat="server"></div>
    <div id="Search_Competitor" runat="server"></div>
    <div id="Search_CloseDate" runat="server"></div>
    <div id="Search_Reason" runat="server"></div>
    <div id="Search_Creator" runat="server"></div>
    <div id="Search_Identification" runat="server"></div>
    <div id="SEARCH_NOTES" runat="server"></div>
    <div id="SEARCH_DOCUMENTS" runat="server"></div>
    <div id="ACTION_MAKECALL" runat="server"></div>
    <div id="ACTION_RECVCALL" runat="server"></div>
    <div id="ACTION_TIMETASK" runat="server"></div>
    <div id="ACTION_CREATEAPPT" runat="server"></div>
    <div id="ACTION_CREATETASK" runat="server"></div>
    <input type="hidden" id="hidCurrentSortExpression" runat="server" />
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidCurrentColSetupKey" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
  </form>
</body>
</html>
