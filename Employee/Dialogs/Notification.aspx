<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Dialogs_Notification" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="formMain" runat="server">
    <input type="hidden" id="hdfAlarmKey" runat="server" />
    <input type="hidden" id="Parameter2" runat="server" />
    <input type="hidden" id="hdfCommand" runat="server" />
    <input type="hidden" id="hdfCurrentUserKey" runat="server" />
    <asp:Label id="lblResponseTitle" runat="server" />
    <asp:Label id="lblResponseText" runat="server" />
    <asp:Label id="lblSelectResp" runat="server" />
    <asp:RadioButton id="rdoRespNone" runat="server" />
    <asp:RadioButton id="rdoRespDecline" runat="server" />
    <asp:RadioButton id="rdoRespAccept" runat="server" />
    <asp:RadioButton id="rdoRespTentative" runat="server" />
    <asp:Label id="lblDetailsTitle" runat="server" />
    <asp:Label id="lblSubject" runat="server" />
    <asp:TextBox id="TextBox1" runat="server" />
    <asp:Label id="lblScheduledFromTitle" runat="server" />
    <asp:Label id="lblScheduledOnTitle" runat="server" />
    <asp:TextBox id="lblScheduledFromText" runat="server" />
    <asp:TextBox id="lblScheduledOnText" runat="server" />
    <asp:Label id="lblApptWithTitle" runat="server" />
    <asp:TextBox id="lblConcerningText" runat="server" />
    <asp:Button id="btnOK" runat="server" />
    <asp:Button id="btnOpen" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
  </form>
</body>
</html>
