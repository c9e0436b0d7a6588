<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdAppointments" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<link rel="stylesheet" type="text/css" href="../../styles/portal.css" />
<script type="text/javascript" src="../../javascript/portal.js"></script>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="appToComplete" runat="server" />
    <input type="hidden" id="forAllUsers" runat="server" />
    <input type="hidden" id="forAllOccurences" runat="server" />
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:DataGrid id="apptsGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false">
      <Columns>
        <asp:BoundColumn DataField="Icon" />
        <asp:BoundColumn DataField="Activity" />
        <asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
      </Columns>
    </asp:DataGrid>
  </form>
</body>
</html>
