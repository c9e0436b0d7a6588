<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Opportunities.SearchResults" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchResultForm" runat="server">
  <mobile:Panel id="bPanel" runat="server">
    <mobile:Label id="SearchResultLabel" runat="server" />
  </mobile:Panel>
</mobile:Form>
