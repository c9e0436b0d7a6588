<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdAppointments" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="appToComplete" runat="server" />
    <input type="hidden" id="forAllUsers" runat="server" />
    <input type="hidden" id="forAllOccurences" runat="server" />
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="apptsGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false" />
  </form>
</body>
</html>
