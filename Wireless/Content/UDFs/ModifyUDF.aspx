<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Wireless.Content.UDFs.ModifyUDF" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="Devicespecific2" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="detailsPanel" runat="server">
  </mobile:Panel>
  <mobile:Panel id="fieldsPanel" runat="server">
  </mobile:Panel>
  <mobile:Label id="lblNote" runat="server" Visible="false" />
  <mobile:Label id="pageTitle" runat="server" />
  <mobile:Label id="ProductItemsMessage" runat="server" Visible="false" />
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
  <mobile:Label id="errorLabel" runat="server" Visible="false" />
  <mobile:Image id="mainLink" runat="server" />
  <mobile:Image id="backLink" runat="server" />
  <mobile:SelectionList id="singleSelectTable" runat="server" Visible="false" SelectType="DropDown" />
  <mobile:SelectionList id="multiSelectTable" runat="server" Visible="false" SelectType="CheckBox" />
  <mobile:TextBox id="alphaNumeric" runat="server" Visible="false" />
  <mobile:Label id="lblYear" runat="server" Visible="false" />
  <mobile:Label id="lblMonth" runat="server" Visible="false" />
  <mobile:Label id="lblDay" runat="server" Visible="false" />
  <mobile:SelectionList id="ddlYear" runat="server" Visible="false" SelectType="DropDown" />
  <mobile:SelectionList id="ddlMonth" runat="server" Visible="false" SelectType="DropDown" />
  <mobile:SelectionList id="ddlDay" runat="server" Visible="false" SelectType="DropDown" />
</mobile:Form>
