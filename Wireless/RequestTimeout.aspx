<%@ Page Language="C#" Inherits="Valraria.Wireless.RequestTimeout" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:Label id="lblRequestTimeout" runat="server" Text='<%# interfaceStringRequestTimeout %>' />
  <mobile:Link id="homelink" runat="server" NavigateUrl="PortalNav.aspx" Text="Portal home" />
</mobile:Form>
