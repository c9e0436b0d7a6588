<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ColumnSetups" %>
<html>
<head><title>ColumnSetups</title></head>
<body>
<form id="FavListsForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:ListBox id="cbColumnSetups" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Button id="AddButton" runat="server" />
<asp:Button id="PropertiesButton" runat="server" />
<asp:Button id="SaveButton" runat="server" />
<asp:Button id="DeleteButton" runat="server" />
<asp:Button id="RetrieveButton" runat="server" />
<asp:Button id="CloseButton" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:Table id="Table999" runat="server" />
</form>
</body>
</html>
