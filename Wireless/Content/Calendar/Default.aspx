<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Calendar._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="calendarPanel" runat="server">
    <mobile:Image id="backLink" runat="server" BreakAfter="false" />
    <mobile:Image id="mainLink" runat="server" BreakAfter="false" />
    <mobile:Label id="lblABSpace" runat="server" Text=" " BreakAfter="false" />
    <mobile:Image id="mainABLink" runat="server" BreakAfter="false" />
    <mobile:Label id="lblOppSpace" runat="server" Text=" " BreakAfter="false" />
    <mobile:Image id="mainOppLink" runat="server" BreakAfter="false" />
    <mobile:Label id="lblCSCasesSpace" runat="server" Text=" " BreakAfter="false" />
    <mobile:Image id="mainCSCasesLink" runat="server" BreakAfter="false" />
    <mobile:Image id="mainCalendarLink" runat="server" BreakAfter="false" />
    <mobile:Label id="lblCLibrarySpace" runat="server" Text=" " BreakAfter="false" />
    <mobile:Image id="mainCLibraryLink" runat="server" BreakAfter="false" />
    <mobile:Label id="lblDashBoardsSpace" runat="server" Text=" " BreakAfter="false" />
    <mobile:Image id="mainDashboardsLink" runat="server" />
  </mobile:Panel>
</mobile:Form>
