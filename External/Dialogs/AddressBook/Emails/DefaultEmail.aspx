<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AddressBook.Emails.DefaultEmail" %>
<html>
<head><title>DefaultEmail</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label id="labelTitle" runat="server" />
<asp:RadioButtonList id="cblEmails" runat="server"><asp:ListItem Value="0">cblEmails 0</asp:ListItem><asp:ListItem Value="1">cblEmails 1</asp:ListItem><asp:ListItem Value="2">cblEmails 2</asp:ListItem></asp:RadioButtonList>
<asp:Button id="btnOk" runat="server" />
<asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
