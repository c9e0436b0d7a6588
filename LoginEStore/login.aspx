<%@ Page Language="C#" Inherits="LoginEStore.login" %>
<!DOCTYPE html>
<html>
<head><title>Login</title></head>
<body>
  <form id="Form1" runat="server">
    <p>User ID: <asp:TextBox ID="txtUserId" runat="server" /></p>
    <p>Password: <asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></p>
    <p><asp:CheckBox ID="cbEditUserInfo" runat="server" Text="Edit my information" /></p>
    <p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
  </form>
</body>
</html>
