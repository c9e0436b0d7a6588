<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.EmailTemplates" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script>
<script type="text/javascript">
// Opened in a window (no showModalDialog): the send e-mail dialog that opened it stands for its dialogArguments.
if (!window.dialogArguments) window.dialogArguments = window.opener;
</script></head>
<body>
  <form id="FavListsForm" runat="server">
    <input type="hidden" id="hidSelectedValues" runat="server" />
    <input type="hidden" id="hidRetrieveTemplate" runat="server" />
    <input type="hidden" id="hidContent" runat="server" />
    <asp:Label id="Label1" runat="server" />
    <asp:ListBox id="EmailTemplateBox" runat="server" />
    <asp:Table id="Table4" runat="server" />
    <asp:Table id="Table3" runat="server" />
    <asp:Table id="Table6" runat="server" />
    <asp:Label id="Label4" runat="server" />
    <asp:Table id="Table8" runat="server" />
    <asp:Table id="Table7" runat="server" />
    <asp:Button id="AddButton" runat="server" />
    <asp:Button id="SaveButton" runat="server" />
    <asp:Button id="RetrieveButton" runat="server" />
    <asp:Button id="PropertiesButton" runat="server" />
    <asp:Button id="DeleteButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
    <asp:Table id="Table2" runat="server" />
    <asp:Table id="Table999" runat="server" />
    <asp:TextBox id="txtDescription" runat="server" />
  </form>
</body>
</html>
