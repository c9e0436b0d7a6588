<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdTasks" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<link rel="stylesheet" type="text/css" href="../../styles/portal.css" />
<script type="text/javascript" src="../../javascript/portal.js"></script>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="taskToComplete" runat="server" />
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="tasksGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundColumn DataField="Icon" />
        <asp:BoundColumn DataField="Activities" />
        <asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
      </Columns>
    </asp:DataGrid>
  </form>
</body>
</html>
