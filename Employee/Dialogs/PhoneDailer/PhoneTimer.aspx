<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneTimer" %>
<!DOCTYPE html>
<html>
<head><title><asp:Literal id="pageTitle" runat="server" /></title><script type="text/javascript" src="../Scripts/dialogs.js"></script></head>
<body>
  <form id="form1" runat="server">
    <asp:Panel id="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
    <table id="mainTable" runat="server">
      <tr><td>
        <asp:Label id="lblName" runat="server" /><asp:TextBox id="txtName" runat="server" />
        <asp:Label id="lblSubject" runat="server" />
        <asp:TextBox id="txtNote" runat="server" TextMode="MultiLine" />
        <asp:Label id="lblDoNotSolicit" runat="server" />
      </td><td>
        <asp:Button id="btnHangup" runat="server" />
        <asp:Button id="btnPause" runat="server" UseSubmitBehavior="false" OnClientClick="return pauseTimer();" />
        <asp:Button id="btnReset" runat="server" UseSubmitBehavior="false" OnClientClick="return resetTimer();" />
        <asp:Button id="btnTransfer" runat="server" UseSubmitBehavior="false" OnClientClick="return transferCall();" />
        <asp:Button id="btnResult" runat="server" />
        <asp:Button id="btnSave" runat="server" Visible="false" />
        <asp:Button id="btnCancel" runat="server" />
      </td></tr>
    </table>
    <input type="hidden" id="hidTimer" runat="server" />
    <input type="hidden" id="hidDialogMode" runat="server" />
    <input type="hidden" id="hidSessionExpired" runat="server" />
    <input type="hidden" id="hidSaveResponse" runat="server" />
    <input type="hidden" id="hidShowResultButton" runat="server" />
    <input type="hidden" id="hidReceiveMode" runat="server" />
    <input type="hidden" id="hidContactSwitched" runat="server" />
    <input type="hidden" id="hidCurrentUserName" runat="server" />
    <input type="hidden" id="hidCurrentUserKey" runat="server" />
    <input type="hidden" id="hidCurrentEntryKey" runat="server" />
    <input type="hidden" id="hidCurrentAbEntryKey" runat="server" />
    <input type="hidden" id="hidSelectedPhoneNumber" runat="server" />
    <input type="hidden" id="hidSelectedResult" runat="server" />
  </form>
</body>
</html>
