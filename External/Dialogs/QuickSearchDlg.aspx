<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.QuickSearchDlg" %>
<html>
<head><title>QuickSearchDlg</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgSearchCode" runat="server" />
<asp:Label id="dlgSearchBy" runat="server" />
<asp:TextBox id="dlgSearchText" runat="server" />
<asp:DropDownList id="dlgOwnerList" runat="server" />
<asp:CheckBoxList id="FindMatching" runat="server"><asp:ListItem Value="Company" Selected="True">Companies</asp:ListItem><asp:ListItem Value="Individual" Selected="True">Individuals</asp:ListItem><asp:ListItem Value="Contact" Selected="True">Contacts</asp:ListItem></asp:CheckBoxList>
<asp:RadioButtonList id="LeadConditions" runat="server" />
<asp:Button id="searchButton" runat="server" />
<asp:Button id="cancelButton" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="cellButtons" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
