<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.CSCases.SearchResults" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchResultForm" runat="server">
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="bPanel" runat="server">
    <mobile:Image id="mainLink" runat="server" />
    <mobile:Image id="backLink" runat="server" />
    <mobile:Label id="SearchResultLabel" runat="server" />
  </mobile:Panel>
</mobile:Form>
