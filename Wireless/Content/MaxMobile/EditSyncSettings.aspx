<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.MaxMobile.EditSyncSettings" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="EditSyncSettingsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific4" runat="server" />
  <mobile:Panel id="EditSyncSettingsPanel" runat="server">
    <mobile:Command id="btnOk" runat="server" OnClick="btnOk_Click" />
    <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_Click" />
    <mobile:Label id="lblSyncSettings" runat="server" />
    <mobile:SelectionList id="chkSync" runat="server" SelectType="CheckBox"><Item Text="" Value="0" /></mobile:SelectionList>
    <mobile:Label id="lblSyncFrom" runat="server" />
    <mobile:TextBox id="txtTimeFrom" runat="server" Visible="false" />
    <mobile:SelectionList id="ddlUnitFrom" runat="server" Visible="false" SelectType="DropDown" />
    <mobile:Label id="lblBeforeToday" runat="server" Visible="false" />
    <mobile:Label id="lblSyncTo" runat="server" />
    <mobile:TextBox id="txtTimeTo" runat="server" Visible="false" />
    <mobile:SelectionList id="ddlUnitTo" runat="server" Visible="false" SelectType="DropDown" />
    <mobile:Label id="lblAfterToday" runat="server" Visible="false" />
    <mobile:SelectionList id="chkInclude" runat="server" Visible="false" SelectType="CheckBox"><Item Text="" Value="0" /></mobile:SelectionList>
    <mobile:SelectionList id="rblOverride" runat="server" Visible="false" SelectType="Radio" />
    <mobile:SelectionList id="ddlSyncFavList" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblWarningMessage" runat="server" Visible="false" />
  </mobile:Panel>
  <mobile:Panel id="ButtonPanel" runat="server">
  </mobile:Panel>
</mobile:Form>
