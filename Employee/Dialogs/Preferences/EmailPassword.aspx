<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EmailPassword" %>
<!DOCTYPE html>
<html>
<head><title>E-mail password</title></head>
<body>
  <form id="Form1" runat="server">
    Password: <asp:TextBox id="txtPassword" runat="server" TextMode="Password" /><br />
    Confirm: <asp:TextBox id="txtConfirm" runat="server" TextMode="Password" /><br />
    <asp:Label id="lblError" runat="server" />
    <asp:Button id="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
    <input type="button" value="Cancel" onclick="window.close();" />
  </form>
</body>
</html>
