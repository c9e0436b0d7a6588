<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.MonitorCase" %>
<html>
<head><title>MonitorCase</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label id="labelTitle" runat="server" />
<asp:RadioButtonList id="rbListChoice" runat="server" />
<asp:Label id="labelListTitle" runat="server" />
<asp:ListBox id="selectedUsers" runat="server" />
<asp:Button id="btnAdd" runat="server" />
<asp:Button id="btnDelete" runat="server" />
<asp:Panel id="panelUsers" runat="server" />
<asp:Button id="btnOK" runat="server" />
<asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
