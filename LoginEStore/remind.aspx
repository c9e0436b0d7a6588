<%@ Page Language="C#" Inherits="LoginEStore.remind" %>
<!DOCTYPE html>
<html>
<head><title>Forgot your login?</title></head>
<body>
  <form id="Form1" runat="server">
    <p><asp:Label ID="lblError" runat="server" ForeColor="Red" /></p>
    <p>User ID: <asp:TextBox ID="txtUserId" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="txtLastName" runat="server" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" /></p>
    <p><asp:Button ID="btnNext" runat="server" Text="Send" OnClick="btnNext_Click" /></p>
  </form>
</body>
</html>
