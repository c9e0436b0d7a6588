<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.MaxMobile.SyncOptions" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SyncOptionsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific2" runat="server" />
  <mobile:Panel id="SyncOptionsPanel" runat="server">
    <mobile:Command id="btnOk" runat="server" OnClick="btnOk_Click" />
  </mobile:Panel>
  <mobile:Panel id="ButtonPanel" runat="server">
  </mobile:Panel>
</mobile:Form>
