<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.MaxMobile.EditSyncOptions" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="EditSyncOptionsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific4" runat="server" />
  <mobile:Panel id="EditSyncOptionsPanel" runat="server">
    <mobile:Command id="btnOk" runat="server" OnClick="btnOk_Click" />
    <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_Click" />
    <mobile:Label id="lblSyncOption" runat="server" />
    <mobile:Label id="lblUDFNote" runat="server" Visible="false" />
    <mobile:Command id="btnUDFShowAll" runat="server" Visible="false" OnClick="btnShowUDF_Click" />
    <mobile:Label id="lblTopWarningMessage" runat="server" Visible="false" />
    <mobile:SelectionList id="chkItemList" runat="server" SelectType="CheckBox" />
    <mobile:SelectionList id="rblSize" runat="server" Visible="false" SelectType="Radio" />
    <mobile:TextBox id="txtSize" runat="server" Visible="false" />
    <mobile:Label id="lblUnit" runat="server" Visible="false" />
    <mobile:Label id="lblDoNotSync" runat="server" Visible="false" />
    <mobile:TextBox id="txtTime" runat="server" Visible="false" />
    <mobile:SelectionList id="ddlUnit" runat="server" Visible="false" SelectType="DropDown" />
    <mobile:Label id="lblWarningMessage" runat="server" Visible="false" />
  </mobile:Panel>
  <mobile:Panel id="ButtonPanel" runat="server">
  </mobile:Panel>
</mobile:Form>
