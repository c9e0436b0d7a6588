<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.QuickSearchDlgDate" %>
<html>
<head><title>QuickSearchDlgDate</title></head>
<body>
<form id="QuickSearchDlg" runat="server">
<input type="hidden" id="dlgSearchCode" runat="server" />
<asp:Label id="dlgSearchBy" runat="server" />
<asp:Label id="lblFrom" runat="server" />
<asp:TextBox id="dlgSearchText" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:Label id="lblTo" runat="server" />
<asp:TextBox id="dlgSearchTextTo" runat="server" />
<asp:PlaceHolder id="phDateTo" runat="server" />
<asp:CheckBoxList id="FindMatching" runat="server" />
<asp:RadioButtonList id="LeadConditions" runat="server" />
<asp:Button id="searchButton" runat="server" />
<asp:Button id="cancelButton" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Tablecell1" runat="server" /><asp:TableCell id="Tablecell2" runat="server" /><asp:TableCell id="cellButtons" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
