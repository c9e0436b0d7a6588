<%@ Page Language="C#" Inherits="Valraria.Wireless.Error" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:Label id="lblErrMsg" runat="server" Text='<%# interfaceStringErrMsg %>' />
  <mobile:Label id="errorText" runat="server" />
  <mobile:Label id="innererrorText" runat="server" />
  <mobile:Label id="lblErrSrc" runat="server" Text='<%# interfaceStringErrSrc %>' />
  <mobile:Label id="srcText" runat="server" />
  <mobile:Label id="lblChkLog" runat="server" Text='<%# interfaceStringChkLog %>' />
</mobile:Form>
