<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.SelectMergeFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ListBox id="FieldsList" runat="server" />
    <asp:PlaceHolder id="IFramePlaceHolder" runat="server" />
    <asp:TextBox id="SelectedMergeField" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
