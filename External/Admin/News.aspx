<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.Admin.News" %>
<html>
<head>
<title><%= PageCaption %> Administrator</title>
<script type="text/javascript">
function showNewsEditor(base, mode, id) { window.open(base + "Dialogs/NewsEditor.aspx?mode=" + mode + "&storyID=" + id, "NewsEditor", "width=650,height=585"); }
function showNewsPurge() { window.open("Dialogs/NewsPurge.aspx", "NewsPurge", "width=650,height=400"); }
function deleteSelected(id) { document.getElementById("ActionMode").value = "Delete"; document.forms[0].submit(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="ActionMode" runat="server" />
<input type="hidden" id="SortExpression" runat="server" />
<asp:Table id="MainTable" runat="server">
<asp:TableRow id="MainRow" runat="server">
<asp:TableCell id="MenuCell" runat="server">
<asp:Table id="Table1" runat="server" />
<img id="imgViewPortal" runat="server" alt="View portal" />
<asp:ImageButton id="btnBack" runat="server" ImageUrl="~/images/buttons/btnBack.gif" AlternateText="Back" ToolTip="Back" />
</asp:TableCell>
<asp:TableCell id="ContentCell" runat="server">
<h1 id="pageTitle" runat="server"></h1>
<asp:Label id="Label1" runat="server" /> <asp:Label id="Label2" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:ImageButton id="btnAddStory" runat="server" ImageUrl="~/images/buttons/btnAdd.gif" AlternateText="Add" ToolTip="Add" />
<asp:ImageButton id="btnDelStory" runat="server" ImageUrl="~/images/buttons/btnDelete.gif" AlternateText="Delete" ToolTip="Delete" />
<asp:ImageButton id="btnPurge" runat="server" ImageUrl="~/images/buttons/btnPurge.gif" AlternateText="Purge" ToolTip="Purge" />
<asp:DataGrid id="DataGrid1" runat="server" AllowSorting="true" AllowPaging="true" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox id="chkSelection" runat="server" /><asp:Label id="chkLabel" runat="server" Style="display:none" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</asp:TableCell>
</asp:TableRow>
</asp:Table>
</form>
</body>
</html>
