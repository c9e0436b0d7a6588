<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenvaZa.LoginPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title id="pageTitle" runat="server"></title>
  <script type="text/javascript">
    function applyWindowsAuth() { }
    function SetLoginPageByEdition(isDesktopAssistant) { }
  </script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:Image ID="logoImage" runat="server" ImageUrl="images/blank.gif" />
    <asp:Panel ID="panelMain" runat="server">
      <table>
        <tr><td><%= interfaceStringLoginTo %></td>
            <td><asp:DropDownList ID="cmbAbList" runat="server" /><asp:Label ID="txtAbHardcode" runat="server" /></td></tr>
        <tr><td><%= interfaceStringUserID %></td><td><asp:TextBox ID="LoginName" runat="server" /></td></tr>
        <tr><td><%= interfaceStringPswd %></td><td><asp:TextBox ID="LoginPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="cbRememberMe" runat="server" /></td></tr>
        <tr><td></td><td><asp:DropDownList ID="GoToPage" runat="server" Visible="false" /></td></tr>
        <tr><td></td><td><asp:ImageButton ID="btnLogin" runat="server" ImageUrl="images/blank.gif" AlternateText="Login" /></td></tr>
      </table>
      <asp:Label ID="ErrorLabel" runat="server" />
    </asp:Panel>
    <asp:Panel ID="panelNT" runat="server" Visible="false">
      <asp:Label ID="NtLoginMessage" runat="server" />
      <table>
        <tr><td><%= interfaceStringUserID %></td><td><asp:TextBox ID="LoginNameNt" runat="server" /></td></tr>
        <tr><td><%= interfaceStringPswd %></td><td><asp:TextBox ID="LoginPasswordNt" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:ImageButton ID="btnLoginNt" runat="server" ImageUrl="images/blank.gif" AlternateText="Login" />
                         <asp:ImageButton ID="btnCancelNt" runat="server" ImageUrl="images/blank.gif" AlternateText="Cancel" /></td></tr>
      </table>
      <asp:Label ID="ErrorLabelNt" runat="server" />
    </asp:Panel>
    <p><%= interfaceStringWait %></p>
  </form>
</body>
</html>
