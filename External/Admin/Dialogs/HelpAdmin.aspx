<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.HelpAdmin" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Table id="Table2" runat="server" />
<asp:TextBox id="txtAlternativeURL" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:ImageButton id="btnOK" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="Panel1" runat="server"></asp:Panel>
</form>
</body>
</html>
