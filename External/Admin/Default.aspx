<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.LoginFormAdmin" %>
<html>
<head><title><%= PageCaption %> Administrator</title></head>
<body>
<form id="MxLogin" runat="server">
<input type="hidden" id="sMode" runat="server" />
<img src="<%= LogoImage %>" alt="" />
<h1><%= PageCaption %> Administrator</h1>
<asp:Label id="lblMainErrorLine" runat="server" /><br />
<asp:Panel id="panelLogin" runat="server">
<%= interfaceStringUserID %> <asp:TextBox id="LoginName" runat="server" /><br />
<%= interfaceStringPassword %> <asp:TextBox id="LoginPassword" runat="server" TextMode="Password" /><br />
<asp:CheckBox id="cbRememberMe" runat="server" Text="Remember me" /><br />
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="~/images/buttons/btnLogin.gif" AlternateText="Login" ToolTip="Login" />
<asp:Button id="btnSubmit" runat="server" Text="Login" />
</asp:Panel>
<asp:TextBox id="txtUID" runat="server" Visible="false" />
<asp:TextBox id="txtPwd" runat="server" Visible="false" />
<a href="../Default.aspx"><img id="imgViewPortal" runat="server" alt="View portal" /></a>
</form>
</body>
</html>
