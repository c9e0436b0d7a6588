<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ABook.MailingAddress" %>
<html>
<head><title><%= interfaceStringTitle %></title></head>
<body>
<form id="Form1" runat="server">
<asp:Table id="Table1" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:Table id="MainTable" runat="server">
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="DescriptionLabel" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="DescriptionTextbox" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="Address1Label" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="Address1Textbox" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="Address2Label" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="Address2Textbox" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="CityLabel" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="CityTextbox" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="StateLabel" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="StateTextbox" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="ZipLabel" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="ZipTextbox" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label id="CountryLabel" runat="server" /></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="CountryTextbox" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Button id="btnOk" runat="server" /> <asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
