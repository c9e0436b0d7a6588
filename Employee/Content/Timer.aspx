<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_Timer" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title id="pageTitle" runat="server"></title>
  <link rel="stylesheet" type="text/css" href="../styles/portal.css" />
  <script type="text/javascript" src="../javascript/portal.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:Panel id="panelExpiredSession" runat="server" />
    <asp:Label id="lblName" runat="server" />
    <asp:TextBox id="txtName" runat="server" />
    <asp:Label id="lblSubject" runat="server" />
    <asp:TextBox id="txtSubject" runat="server" />
    <asp:Button id="btnSubject" runat="server" />
    <asp:Button id="btnPrev" runat="server" />
    <asp:Button id="btnNext" runat="server" />
    <asp:Button id="btnClose" runat="server" />
    <asp:Button id="btnStart" runat="server" />
    <asp:Button id="btnPause" runat="server" />
    <asp:Button id="btnReset" runat="server" />
    <asp:Panel id="mainPanel" runat="server" />
    <input type="hidden" id="hidSessionExpired" runat="server" />
    <input type="hidden" id="hidTimer" runat="server" />
    <input type="hidden" id="hidDialogMode" runat="server" />
    <input type="hidden" id="hidSelectedSubject" runat="server" />
    <input type="hidden" id="hidStartTime" runat="server" />
    <input type="hidden" id="hidPauseTime" runat="server" />
    <input type="hidden" id="hidTotalPausedTime" runat="server" />
  </form>
</body>
</html>
