<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.AdminDialogs.LinkList" %>
<html>
<head><title>LinkList</title></head>
<body>
<form id="ifrmLinks" runat="server">
<input type="hidden" id="cMode" runat="server" />
<input type="hidden" id="eDoAction" runat="server" />
<%-- The items of one group: a check box (with the item's id) to pick items for deletion, the item's text and field, its group and id (hidden), and its edit button. --%>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox id="chkSelection" runat="server" /><asp:Label id="chkLabel" runat="server" Style="display:none" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="DisplayText" />
<asp:BoundColumn DataField="URL" />
<asp:BoundColumn DataField="GroupID" />
<asp:BoundColumn DataField="LinkID" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
<asp:BoundColumn DataField="Img" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
