<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AddressBook.MoveContact.CheckSourceEntry" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:Panel id="panelExpiredSession" runat="server" />
  </form>
</body>
</html>
