<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.LoginForm" %>
<html>
<head>
<title><%= PageCaption %></title>
<script type="text/javascript">
function SetMode(mode) { document.getElementById("sMode").value = mode; }
</script>
</head>
<body>
<form id="MxLogin" runat="server">
<input type="hidden" id="sMode" runat="server" />
<img src="<%= LogoImage %>" alt="" />
<asp:Image id="MainGraphic" runat="server" />
<h1><%= PageCaption %></h1>
<asp:Panel id="panelLogin" runat="server">
<asp:Table id="Table1" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Label id="lblMainErrorLine" runat="server" /><br />
<%= interfaceStringLoginUserID %> <asp:TextBox id="LoginName" runat="server" /><br />
<%= interfaceStringLoginPSWD %> <asp:TextBox id="LoginPassword" runat="server" TextMode="Password" /><br />
<asp:CheckBox id="cbRememberMe" runat="server" /><br />
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="~/images/buttons/btnLogin.gif" AlternateText="Login" ToolTip="Login" />
<asp:Button id="btnSubmit" runat="server" Text="Login" /><br />
<asp:LinkButton id="btnForgottenPwd" runat="server"><%= interfaceStringLoginForgotCredential %></asp:LinkButton>
<asp:LinkButton id="btnCreateAccount" runat="server"><%= interfaceStringLoginRegisterNow %></asp:LinkButton>
</asp:Panel>
<asp:Panel id="panelCreateAcct" runat="server" Visible="false">
<h2><%= interfaceStringRegisterTitle %></h2>
<asp:Table id="Table2" runat="server" />
<asp:Table id="Table3" runat="server" />
<%= ErrorLine %>
<%= interfaceStringRegisterInfo %><br />
<%= interfacestringRegisterLName %> <asp:TextBox id="txtLastName" runat="server" /><br />
<%= interfaceStringRegisterEmail %> <asp:TextBox id="txtEmail" runat="server" /><br />
<%= interfaceStringRegisterPIN %> <asp:TextBox id="txtPIN" runat="server" /><br />
<%= interfaceStringRegisterNewUserIDPswd %><br />
<%= interfaceStringRegisterUserID %> <asp:TextBox id="txtUID" runat="server" /><br />
<%= interfaceStringRegisterPSWD %> <asp:TextBox id="txtPwd" runat="server" TextMode="Password" /><br />
<%= interfaceStringRegisterCofirmPSWD %> <asp:TextBox id="txtConfirmPwd" runat="server" TextMode="Password" /><br />
<asp:ImageButton id="btnOK" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
</asp:Panel>
<asp:Panel id="panelForgottenPwd" runat="server" Visible="false">
<h2><%= interfaceStringForgetCredentialTitle %></h2>
<asp:Table id="Table5" runat="server" />
<asp:Table id="Table6" runat="server" />
<asp:Table id="Table7" runat="server" />
<asp:Table id="Table8" runat="server" />
<%= ErrorLine %>
<%= interfaceStringForgetLName %> <asp:TextBox id="txtForgottenPwdLastName" runat="server" /><br />
<%= interfaceStringForgetUserID %> <asp:TextBox id="txtForgottenPwdUserID" runat="server" /><br />
<%= interfaceStringForgetEmail %> <asp:TextBox id="txtForgottenPwdEmail" runat="server" /><br />
<asp:ImageButton id="btnForgottenPwdOK" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnForgottenPwdCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
</asp:Panel>
</form>
</body>
</html>
