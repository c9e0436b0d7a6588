<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EmailDialog.LoggingDetails" %>
<!DOCTYPE html>
<html>
<head><title>Logging details</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:Table id="tblEntries" runat="server" />
    <asp:Button id="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
    <input type="button" value="Cancel" onclick="window.close();" />
  </form>
</body>
</html>
