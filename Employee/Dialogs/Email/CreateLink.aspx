<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.CreateLink" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript">
// Opened in a window (no showModalDialog): the send e-mail dialog that opened it stands for its dialogArguments.
if (!window.dialogArguments) window.dialogArguments = window.opener;
</script></head>
<body>
  <form id="Form1" runat="server">
    <asp:DropDownList id="ddlType" runat="server" />
    <asp:TextBox id="txtURL" runat="server" />
    <asp:TextBox id="txtText" runat="server" />
    <asp:TextBox id="txtTooltip" runat="server" />
    <asp:Table id="Table1" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
