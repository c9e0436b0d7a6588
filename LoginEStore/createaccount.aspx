<%@ Page Language="C#" Inherits="LoginEStore.createaccount" %>
<!DOCTYPE html>
<html>
<head><title>Create Account</title></head>
<body>
  <form id="Form1" runat="server">
    <p><asp:Label ID="lblError" runat="server" ForeColor="Red" /></p>
    <p>Account type: <asp:DropDownList ID="ddlUserType" runat="server" /></p>
    <p>User ID: <asp:TextBox ID="txtUserId" runat="server" /></p>
    <p>Password: <asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></p>
    <p>Password again: <asp:TextBox ID="txtUserPwd2" runat="server" TextMode="Password" /></p>
    <p>Question: <asp:TextBox ID="txtQuestion" runat="server" /></p>
    <p>Answer: <asp:TextBox ID="txtAnswer" runat="server" /></p>
    <p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
  </form>
</body>
</html>
