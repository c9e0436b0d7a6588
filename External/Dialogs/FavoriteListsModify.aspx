<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.FavoriteListsModify" %>
<html>
<head><title>FavoriteListsModify</title></head>
<body>
<form id="FavListsForm" runat="server">
<span id="PageCaption" runat="server"></span>
<asp:Label id="lbTopCaption" runat="server" />
<asp:RadioButtonList id="rdClientList" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Table id="Table5" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:ListBox id="FavoriteListBox" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table6" runat="server" />
<asp:Label id="Label2" runat="server" />
<asp:Label id="Label3" runat="server" />
<asp:TextBox id="txtEntries" runat="server" />
<asp:Label id="Label4" runat="server" />
<asp:TextBox id="txtDescription" runat="server" />
<asp:Table id="Table8" runat="server" />
<asp:Table id="Table7" runat="server" />
<asp:Table id="Table9" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
<asp:Table id="Table2" runat="server" />
</form>
</body>
</html>
