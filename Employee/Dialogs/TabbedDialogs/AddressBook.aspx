<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.AddressBookDialog" %>
<%@ Register TagPrefix="empd" Namespace="Valraria.Employee.Dialogs" Assembly="Employee" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script><empd:DialogString Name="JSS_MsgCloseConfirm" Key="MSG_DLG_CLOSE_WITHOUT_SAVING" runat="server" /></head>
<body>
  <form id="Form1" runat="server"></form>
</body>
</html>
