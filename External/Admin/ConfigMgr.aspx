<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.Admin.ConfigMgr" %>
<html>
<head><title><%= PageCaption %> Administrator</title>
<script type="text/javascript" src="../Scripts/modal.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="vCommand" runat="server" />
<asp:Table id="MainTable" runat="server">
<asp:TableRow id="MainRow" runat="server">
<asp:TableCell id="MenuCell" runat="server">
<asp:Table id="Table1" runat="server" />
<img id="imgViewPortal" runat="server" alt="View portal" />
<asp:ImageButton id="btnBack1" runat="server" ImageUrl="~/images/buttons/btnBack.gif" AlternateText="Back" ToolTip="Back" />
</asp:TableCell>
<asp:TableCell id="ContentCell" runat="server">
<h1 id="pageTitle" runat="server"></h1>
<asp:Label id="Label1" runat="server" />
<asp:Table id="Table2" runat="server"><asp:TableRow runat="server"><asp:TableCell id="tcHeader" runat="server" /></asp:TableRow></asp:Table>
<%-- The sections: name, options (opens the section's editor), the section's key and state (hidden), and its visibility switch. --%>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Module" />
<asp:TemplateColumn />
<asp:BoundColumn DataField="Options" />
<asp:TemplateColumn />
<asp:BoundColumn DataField="ID" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
<asp:BoundColumn DataField="ItemValue" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
<asp:TemplateColumn><ItemTemplate><asp:ImageButton id="imgVisible" runat="server" AlternateText="Show or hide this section in the portal" ToolTip="Show or hide this section in the portal" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</asp:TableCell>
</asp:TableRow>
</asp:Table>
</form>
</body>
</html>
