<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Documents.Details" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="detailsPanel" runat="server">
  </mobile:Panel>
  <mobile:Image id="backLink" runat="server" />
  <mobile:Image id="mainLink" runat="server" />
  <mobile:Label id="lblABSpace" runat="server" />
  <mobile:Image id="mainABLink" runat="server" />
  <mobile:Label id="lblOppSpace" runat="server" />
  <mobile:Image id="mainOppLink" runat="server" />
  <mobile:Label id="lblCSCasesSpace" runat="server" />
  <mobile:Image id="mainCSCasesLink" runat="server" />
  <mobile:Image id="mainCalendarLink" runat="server" />
  <mobile:Label id="lblCLibrarySpace" runat="server" />
  <mobile:Image id="mainCLibraryLink" runat="server" />
  <mobile:Label id="lblDashBoardsSpace" runat="server" />
  <mobile:Image id="mainDashboardsLink" runat="server" />
</mobile:Form>
