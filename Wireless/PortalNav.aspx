<%@ Page Language="C#" Inherits="Valraria.Wireless.PortalNav" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server" Title='<%# interfaceStringNavigation %>'>
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <asp:PlaceHolder id="phCategoryHeader" runat="server" />
  <mobile:Label id="header" runat="server" Text='<%# interfaceStringNavigation %>' />
  <mobile:Image id="imgIconABook" runat="server" BreakAfter="false" />
  <mobile:Label id="lblABookSpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkABook" runat="server" NavigateUrl="Content/ABook/Default.aspx" Text='<%# interfaceStringABook %>' />
  <mobile:Image id="imgIconOpportunity" runat="server" BreakAfter="false" />
  <mobile:Label id="lblOpportunitySpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkOpportunities" runat="server" NavigateUrl="Content/Opportunities/Default.aspx" Text='<%# interfaceStringOpps %>' />
  <mobile:Image id="imgIconCSCases" runat="server" BreakAfter="false" />
  <mobile:Label id="lblCSCasesSpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkCSCases" runat="server" NavigateUrl="Content/CSCases/Default.aspx" Text='<%# interfaceStringCSCases %>' />
  <mobile:Image id="imgIconCalendar" runat="server" BreakAfter="false" />
  <mobile:Label id="lblCalendarSpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkCalendar" runat="server" NavigateUrl="Content/Calendar/Default.aspx" Text='<%# interfaceStringCal %>' />
  <mobile:Link id="actionsCal" runat="server" Visible="false" />
  <mobile:Link id="todayTask" runat="server" Visible="false" />
  <mobile:Link id="actionsTask" runat="server" Visible="false" />
  <mobile:Link id="actionsAb" runat="server" Visible="false" />
  <mobile:Image id="imgIconCLibrary" runat="server" BreakAfter="false" />
  <mobile:Label id="lblCLibrarySpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkCLibrary" runat="server" NavigateUrl="Content/CompanyLibrary/Default.aspx" Text='<%# interfaceStringCLibrary %>' />
  <mobile:Image id="imgIconDashboards" runat="server" BreakAfter="false" />
  <mobile:Label id="lblDashboardsSpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkDashboards" runat="server" NavigateUrl="Content/Dashboards/Default.aspx" Text='<%# interfaceStringDashboards %>' />
  <mobile:Image id="imgIconMaxMobileSettings" runat="server" BreakAfter="false" />
  <mobile:Label id="lblMaxMobileSettingsSpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="linkMaxMobileSettings" runat="server" NavigateUrl="Content/MaxMobile/Default.aspx" Text='<%# interfaceStringMaxMobile %>' />
  <mobile:Label id="lblQuickSearch" runat="server" Text='<%# interfaceStringQuickSearch %>' />
  <mobile:Label id="lblSearchCompany" runat="server" Text='<%# interfaceStringSearchCoByName %>' />
  <mobile:TextBox id="txtSearchCompanyName" runat="server" />
  <mobile:Label id="lblSearchPeople" runat="server" Text='<%# interfaceStringSearchPersonByLName %>' />
  <mobile:TextBox id="txtSearchLastName" runat="server" />
  <mobile:Label id="lblSearchError" runat="server" />
  <mobile:Command id="btnSearch" runat="server" />
  <mobile:Image id="imgIconLogout" runat="server" BreakAfter="false" />
  <mobile:Label id="lblLogoutSpace" runat="server" Text=" " BreakAfter="false" />
  <mobile:Link id="logoutLink" runat="server" NavigateUrl="Default.aspx" />
</mobile:Form>
