<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneCallPrompt" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script></head>
<body>
  <form id="form1" runat="server">
    <asp:Panel id="panelExpiredSession" runat="server" />
    <asp:Label id="lblInfo" runat="server" />
    <asp:DropDownList id="ddlPhone" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
    <asp:Label id="lblDoNotSolicit" runat="server" />
    <asp:Button id="btnAnswered" runat="server" UseSubmitBehavior="false" OnClientClick="return onAnswered();" />
    <asp:Button id="btnMessage" runat="server" />
    <asp:Button id="btnNoAnswer" runat="server" />
    <asp:Button id="btnBusy" runat="server" />
    <input type="hidden" id="hidDonotSolicit" runat="server" />
    <input type="hidden" id="hidGridID" runat="server" />
    <input type="hidden" id="hidSelectedKey" runat="server" />
  </form>
</body>
</html>
