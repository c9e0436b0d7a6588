<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Notes.ModifyDetails" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%@ Register TagPrefix="miv" Namespace="MiveNex" Assembly="Wireless" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="modifyDetailsPanel" runat="server">
    <miv:MultiLineInput id="txtText" runat="server" />
    <mobile:Label id="errorLabel" runat="server" />
    <asp:PlaceHolder id="phCategoryHeader" runat="server" ></asp:PlaceHolder>
    <mobile:Label id="header" runat="server" />
    <mobile:SelectionList id="dateMonth" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="dateDay" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="dateYear" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="timeHour" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="timeMinute" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="timeAmPm" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="cbCategory" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="cbOwner" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="cbReadAccess" runat="server" SelectType="DropDown" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
  <mobile:Image id="backLink" runat="server" />
  <mobile:Image id="mainLink" runat="server" />
</mobile:Form>
