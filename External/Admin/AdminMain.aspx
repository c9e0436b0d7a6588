<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminMain" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<img id="imgViewPortal" runat="server" alt="" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="MenuCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="ContentCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow id="MainRow" runat="server" /></asp:Table>
<button id="btnNewsMgr" runat="server"></button>
<button id="btnConfigs" runat="server"></button>
<asp:Table id="MainTable" runat="server" />
<asp:ImageButton id="btnLinkMgr" runat="server" ImageUrl="~/images/buttons/btnLinkMgr.gif" AlternateText="Link manager" ToolTip="Link manager" />
</form>
</body>
</html>
