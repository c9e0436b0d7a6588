<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenvaZa.Dialogs.HelpAbout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="MxAbout" runat="server">
<h1 id="pageTitle" runat="server"></h1>
<asp:Image ID="imgValraria" runat="server" ImageUrl="~/images/blank.gif" />
<asp:Label ID="lblAddress" runat="server" />
<input type="hidden" id="bCustomizationOn" runat="server" />
<asp:TextBox ID="txtAddress" runat="server" />
<asp:PlaceHolder ID="phWeb" runat="server"></asp:PlaceHolder>
<asp:Label ID="lblHeader" runat="server" />
<asp:TextBox ID="txtMessage" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
