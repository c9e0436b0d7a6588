<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.GoToDate" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script></head>
<body>
  <form id="Form1" runat="server">
    <asp:TextBox id="gotodate" runat="server" />
    <asp:Button id="btnOk" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
  </form>
</body>
</html>
