<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AddressBook.FavoriteList.ViewLists" %>
<html>
<head><title>ViewLists</title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Label id="listTitle" runat="server" />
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
<asp:Button id="btnAdd" runat="server" />
<asp:Button id="btnRemove" runat="server" />
<asp:Button id="CloseButton" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:Table id="Table999" runat="server" />
</form>
</body>
</html>
