<%@ Page Language="C#" Inherits="Valraria.Wireless.NoRights" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:Image id="backLink" runat="server" BreakAfter="false" />
  <mobile:Image id="mainLink" runat="server" />
  <mobile:Label id="justaLabel" runat="server" />
  <mobile:Label id="errorMessage" runat="server" />
</mobile:Form>
