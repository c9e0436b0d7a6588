<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Dashboards._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="DashboardsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="DashboardsPanel" runat="server">
    <mobile:SelectionList id="DashboardsMenu" runat="server" SelectType="DropDown" />
    <mobile:Command id="GetDashboard" runat="server" Text="Get dashboard" />
    <%# dashboardsData %>
  </mobile:Panel>
</mobile:Form>
