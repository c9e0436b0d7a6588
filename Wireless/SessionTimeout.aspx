<%@ Page Language="C#" Inherits="Valraria.Wireless.SessionTimeout" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:Label id="lblSessionTimeout" runat="server" Text='<%# interfaceStringSessionTimeout %>' />
  <mobile:Link id="loginlink" runat="server" NavigateUrl="Default.aspx" Text="Log in" />
</mobile:Form>
