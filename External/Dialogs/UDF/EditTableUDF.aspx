<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EditTableUDF" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="TableUDFForm" runat="server">
<p><%= interfaceStringFld %></p>
<p><%= interfaceStringAvailableVals %></p>
<p><%= interfaceStringSelVals %></p>
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:TextBox id="udfName" runat="server" />
<asp:Table id="AvailableValues" runat="server" />
<asp:ListBox id="SelectedValues" runat="server" />
<asp:Table id="ValueTable" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
<asp:Table id="ButtonsTable" runat="server" />
<asp:Table id="MainTable" runat="server" />
<asp:Table runat="server"><asp:TableRow id="Tablerow1" runat="server" /><asp:TableRow id="Tablerow2" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Tablecell3" runat="server" /><asp:TableCell id="Tablecell5" runat="server" /><asp:TableCell id="Tablecell6" runat="server" /><asp:TableCell id="Tablecell7" runat="server" /><asp:TableCell id="Tablecell8" runat="server" /><asp:TableCell id="Tablecell1" runat="server" /><asp:TableCell id="Tablecell2" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
