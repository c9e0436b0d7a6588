<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdTasks" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="taskToComplete" runat="server" />
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="tasksGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false" />
  </form>
</body>
</html>
