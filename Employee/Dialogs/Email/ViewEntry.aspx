<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.ViewEntry" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:Label id="lblMessage" runat="server" />
    <asp:Button id="OkButton" runat="server" OnClientClick="window.returnValue=''; window.close(); return false;" />
  </form>
</body>
</html>
