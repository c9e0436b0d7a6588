<%@ Page Language="C#" Inherits="Valraria.Wireless.TrialStatus" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:Label id="lblTrialInfo" runat="server" />
  <mobile:Command id="btnContinue" runat="server" OnClick="btnContinue_Click" />
</mobile:Form>
