<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.FavoriteLists.ModifyFavoriteList" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="ModifyFavoriteListPanel" runat="server">
    <mobile:SelectionList id="favoriteList" runat="server" SelectType="DropDown" />
    <mobile:Label id="errorLabel" runat="server" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
</mobile:Form>
