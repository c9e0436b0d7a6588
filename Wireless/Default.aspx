<%@ Page Language="C#" Inherits="Valraria.Wireless.Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server" Title='<%# interfaceStringPageCaption %>'>
  <mobile:Panel id="Panel1" runat="server">
    <mobile:Image id="imgMain" runat="server" />
    <mobile:Label id="Label1" runat="server" Text='<%# interfaceStringLoginTo %>' />
    <mobile:Label id="lblSiteNotEnabled" runat="server" Visible="false" Text='<%# interfaceStringSiteNotEnabled %>' />
    <mobile:Label id="lbBlackberryWebBrowser" runat="server" Visible="false" Text='<%# interfaceStringBlackberryBrowser %>' />
    <mobile:Link id="linkHowTo" runat="server" Visible="false" Text='<%# interfaceStringHowTo %>' />
    <mobile:Label id="lbStatic" runat="server" />
    <mobile:SelectionList id="dbList" runat="server" SelectType="DropDown" />
    <mobile:Label id="lbUser" runat="server" Text='<%# interfaceStringUserID %>' />
    <mobile:TextBox id="userID" runat="server" />
    <mobile:Label id="lbPassword" runat="server" Text='<%# interfaceStringPswd %>' />
    <mobile:TextBox id="passwordID" runat="server" Password="true" />
    <mobile:Command id="enterLink" runat="server" Text='<%# interfaceStringEnter %>' />
  </mobile:Panel>
</mobile:Form>
<mobile:Form id="resultForm" runat="server" Title='<%# interfaceStringPageCaption %>'>
  <mobile:Panel id="Panel2" runat="server">
    <mobile:Label id="resultLabel" runat="server" />
  </mobile:Panel>
  <mobile:Panel id="PanelPWChange" runat="server" Visible="false">
    <mobile:Image id="imgPWChange" runat="server" />
    <mobile:Label id="lbPWChange" runat="server" Text='<%# interfaceStringPswdResetRequired %>' />
    <mobile:Label id="lbNewPassword1" runat="server" Text='<%# interfaceStringNewPswd %>' />
    <mobile:TextBox id="txtNewPassword1" runat="server" Password="true" />
    <mobile:Label id="lbNewPassword2" runat="server" Text='<%# interfaceStringNewPswdConfirm %>' />
    <mobile:TextBox id="txtNewPassword2" runat="server" Password="true" />
    <mobile:Command id="btnPWChangeSave" runat="server" Text='<%# interfaceStringPswdSave %>' />
    <mobile:Command id="btnPWChangeCancel" runat="server" Text='<%# interfaceStringPswdCancel %>' />
  </mobile:Panel>
</mobile:Form>
