<%@ Page Language="C#" Inherits="LoginEStore.Default" %>
<!DOCTYPE html>
<html>
<head><title>E-Store Login</title></head>
<body>
  <form id="Form1" runat="server">
    <p><asp:Label ID="ErrorLabel" runat="server" ForeColor="Red" /></p>
    <p><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></p>
    <p><asp:Button ID="btnCreateAccount" runat="server" Text="Create Account" OnClick="btnCreateAccount_Click" /></p>
    <p><asp:Button ID="btnEdit" runat="server" Text="Edit Info" OnClick="btnEdit_Click" /></p>
    <p><asp:Button ID="btnRemind" runat="server" Text="Forgot your login?" OnClick="btnRemind_Click" /></p>
    <asp:Button ID="btnCreateProfile" runat="server" Text="Create Profile" Visible="false" />
  </form>
</body>
</html>
