<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.MaxMobile.EditNavigationSettings" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="EditSyncSettingsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific4" runat="server" />
  <mobile:Panel id="EditNavSettingsPanel" runat="server">
    <mobile:Command id="btnOk" runat="server" OnClick="btnOk_Click" />
    <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_Click" />
    <mobile:Label id="lblNavigationSettings" runat="server" />
    <mobile:SelectionList id="chkViewActionsAsLinks" runat="server" SelectType="CheckBox" />
  </mobile:Panel>
  <mobile:Panel id="ButtonPanel" runat="server">
  </mobile:Panel>
</mobile:Form>
