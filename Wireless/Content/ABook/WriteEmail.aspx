<%@ Page Language="C#" ValidateRequest="false" Inherits="Valraria.Wireless.Content.ABook.WriteEmail" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%@ Register TagPrefix="miv" Namespace="MiveNex" Assembly="Wireless" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="writeEmailPanel" runat="server">
    <mobile:Label id="errorLabel" runat="server" />
    <mobile:Label id="header" runat="server" />
    <mobile:Label id="maintoaddr" runat="server" />
    <mobile:Label id="lblTo" runat="server" Text='<%# interfaceStringTo %>' />
    <mobile:TextBox id="to" runat="server" />
    <mobile:Command id="btnPickTo" runat="server" OnClick="btnPickTo_OnClick" Text='<%# interfaceStringPick %>' />
    <mobile:Label id="lblCc" runat="server" Text='<%# interfaceStringCc %>' />
    <mobile:TextBox id="cc" runat="server" />
    <mobile:Command id="btnPickCc" runat="server" OnClick="btnPickCc_OnClick" Text='<%# interfaceStringPick %>' />
    <mobile:Label id="lblBcc" runat="server" Text='<%# interfaceStringBcc %>' />
    <mobile:TextBox id="bcc" runat="server" />
    <mobile:Command id="btnPickBcc" runat="server" OnClick="btnPickBcc_OnClick" Text='<%# interfaceStringPick %>' />
    <mobile:Label id="lblSubject" runat="server" Text='<%# interfaceStringSubject %>' />
    <mobile:TextBox id="subject" runat="server" />
    <mobile:Label id="lblAttachment" runat="server" Text='<%# interfaceStringAttachment %>' />
    <mobile:Label id="attachment" runat="server" />
    <mobile:Label id="lblBody" runat="server" Text='<%# interfaceStringBody %>' />
    <miv:MultiLineInput id="body" runat="server" />
    <mobile:Label id="lblPriority" runat="server" Text='<%# interfaceStringPriority %>' />
    <mobile:SelectionList id="priority" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblTextForNote" runat="server" Text='<%# interfaceStringTextForNote %>' />
    <mobile:TextBox id="textfornote" runat="server" />
    <mobile:SelectionList id="includebody" runat="server" SelectType="CheckBox" />
    <mobile:SelectionList id="savedocument" runat="server" SelectType="CheckBox" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringSend %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
  <mobile:Image id="backLink" runat="server" />
  <mobile:Image id="mainLink" runat="server" />
</mobile:Form>
