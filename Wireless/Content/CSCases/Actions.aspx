<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.CSCases.Actions" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="ActionsPanel" runat="server">
    <mobile:Label id="title" runat="server" />
    <mobile:SelectionList id="actionsCb1" runat="server" Visible="false" SelectType="CheckBox" />
    <mobile:SelectionList id="actionsCb2" runat="server" Visible="false" SelectType="CheckBox" />
    <mobile:SelectionList id="actionsCb3" runat="server" Visible="false" SelectType="CheckBox" />
    <mobile:SelectionList id="actionsCb4" runat="server" Visible="false" SelectType="CheckBox" />
    <mobile:Label id="errorLabel" runat="server" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
</mobile:Form>
