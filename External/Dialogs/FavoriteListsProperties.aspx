<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.FavoriteListsProperties" %>
<html>
<head><title>FavoriteListsProperties</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:Label id="Label2" runat="server" />
<asp:TextBox id="txtName" runat="server" />
<asp:Label id="Label3" runat="server" />
<asp:TextBox id="txtDescription" runat="server" />
<asp:Label id="Label4" runat="server" />
<asp:DropDownList id="ddlOwner" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Table id="Table9" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
<asp:Table id="Table2" runat="server" />
</form>
</body>
</html>
