<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.Preferences.ChangePassword" %>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<asp:Table id="Table1" runat="server" />
<h3><%= PageCaption %> - <%= interfaceStringHeader %></h3>
<p><%= interfaceStringIntruction %></p>
<p class="error"><%= ErrorLine %></p>
<table>
<tr><td><%= interfaceStringCurrPass %></td><td><asp:TextBox id="txtOldPwd" runat="server" TextMode="Password" /></td></tr>
<tr><td><%= interfaceStringNewPass %></td><td><asp:TextBox id="txtNewPwd" runat="server" TextMode="Password" /></td></tr>
<tr><td><%= interfaceStringConfirmNewPass %></td><td><asp:TextBox id="txtConfirmNewPwd" runat="server" TextMode="Password" /></td></tr>
</table>
<asp:Table id="Table2" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Button id="btnOK" runat="server" /> <asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
