<%@ Page Language="C#" Inherits="Valraria.Wireless.Intro" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server" Title='<%# interfaceStringPageCaption %>'>
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:Label id="ErrorMessageLine" runat="server" />
  <mobile:Command id="btnPWChange" runat="server" Visible="false" Text='<%# interfaceStringResetPswd %>' />
</mobile:Form>
