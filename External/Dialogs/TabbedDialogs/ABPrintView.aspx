<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.ABPrintView" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringPrintHint %></p>
<p><%= interfaceStringNameAdddr %></p>
<p><%= interfaceStringContactInfo %></p>
<p><%= interfaceStringKeyFld %></p>
<span id="pageTitle" runat="server"></span>
<asp:Label id="lblNameAndAddress" runat="server" />
<asp:Label id="lblPhones" runat="server" />
<asp:Label id="lblEmails" runat="server" />
<asp:Label id="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList id="ddKeyFields" runat="server" />
<asp:Label id="lblKeyFields" runat="server" />
<asp:Label id="EntryDetailsSectionHeader" runat="server" />
<asp:Label id="lblContactDetails" runat="server" />
</form>
</body>
</html>
