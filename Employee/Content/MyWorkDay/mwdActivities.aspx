<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdActivities" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<link rel="stylesheet" type="text/css" href="../../styles/portal.css" />
<script type="text/javascript" src="../../javascript/portal.js"></script>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="taskToComplete" runat="server" />
    <asp:Label id="Label3" runat="server" CssClass="mwd_title" />
    <div id="tasks">
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="tasksGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundColumn DataField="Icon" />
        <asp:BoundColumn DataField="Activities" />
        <asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
      </Columns>
    </asp:DataGrid>
    </div>
    <div id="appts">
    <asp:Label id="Label2" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="apptsGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundColumn DataField="Icon" />
        <asp:BoundColumn DataField="Activity" />
        <asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
      </Columns>
    </asp:DataGrid>
    </div>
  </form>
</body>
</html>
