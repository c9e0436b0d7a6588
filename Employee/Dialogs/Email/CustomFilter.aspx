<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Email_CustomFilter" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label id="lblPromptSubject" runat="server" />
    <asp:TextBox id="txtSubject" runat="server" />
    <asp:Button id="btnOk" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
    <asp:Panel id="ButtonPanel" runat="server" />
  </form>
</body>
</html>
