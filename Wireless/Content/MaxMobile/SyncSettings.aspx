<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.MaxMobile.SyncSettings" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SyncSettingsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="SyncSettingsPanel" runat="server">
    <mobile:Command id="btnOk" runat="server" OnClick="btnOk_Click" />
    <mobile:Command id="btnEdit" runat="server" OnClick="btnEdit_Click" />
    <mobile:Label id="lblSyncSettings" runat="server" />
    <mobile:Label id="lblSync" runat="server" />
    <mobile:Label id="lblSyncFrom" runat="server" />
    <mobile:Label id="lblSyncOnOff" runat="server" />
    <mobile:Link id="linkSyncOptions" runat="server" />
    <mobile:Label id="lblSyncFavList" runat="server" />
    <mobile:Label id="lblSyncTo" runat="server" Visible="false" />
    <mobile:Label id="lblInclude" runat="server" Visible="false" />
  </mobile:Panel>
</mobile:Form>
