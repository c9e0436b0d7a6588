<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.TabbedDialogs.Tabs.contentUDFsView" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<html>
<head><title></title></head>
<body>
<form id="contentUDFListForm" runat="server">
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TreeViewControlCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table id="TreeViewTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TreeViewCell" runat="server"><iewc:TreeView id="UDFTreeView" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow id="ContentRow" runat="server" /></asp:Table>
<asp:Table id="ContentTable" runat="server" />
<asp:CheckBox id="chkShowBlanks" runat="server" />
</form>
</body>
</html>
