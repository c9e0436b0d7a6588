<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title><script type="text/javascript" src="../Scripts/dialogs.js"></script></head>
<body>
  <form id="TabbedAppointmentForm" runat="server">
    <asp:HiddenField id="CurrentAppointmentKey" runat="server" />
    <asp:Panel id="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
    <asp:Panel id="panelNotModifiable" runat="server" Visible="false"><%= interfaceStringAppointmentNotModifiable %></asp:Panel>
  </form>
</body>
</html>
