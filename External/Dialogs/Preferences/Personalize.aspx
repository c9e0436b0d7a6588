<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.Preferences.Personalize" %>
<html>
<head><title>Personalize</title></head>
<body>
<form id="Form1" runat="server">
<p><%= PageCaption %></p>
<p><%= ErrorLine %></p>
<p><%= interfaceStringPersonalize %></p>
<p><%= interfaceStringPersonalInfo %></p>
<p><%= interfaceStringInterests %></p>
<span id="pageTitle" runat="server"></span>
<asp:Button id="btnEditPersonalInfo" runat="server" />
<asp:Button id="btnEditInterests" runat="server" />
<asp:TextBox id="txtAddressInfo" runat="server" />
<asp:TextBox id="txtInterests" runat="server" />
<asp:Table id="Table19" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Button id="btnCommunication" runat="server" />
<asp:Button id="btnPassword" runat="server" />
<asp:Button id="btnCancel" runat="server" />
<asp:Table id="Table1" runat="server" />
</form>
</body>
</html>
