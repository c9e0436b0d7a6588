<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.ColorPicker" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="ColorSelection" runat="server" />
    <asp:Label id="label" runat="server" />
    <asp:Table id="colorTable" runat="server" />
    <asp:Button id="btnOk" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
  </form>
</body>
</html>
