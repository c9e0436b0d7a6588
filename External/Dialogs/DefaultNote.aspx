<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.DefaultNoteDlg" %>
<html>
<head><title>DefaultNoteDlg</title></head>
<body>
<form id="Form1" runat="server">
<asp:TextBox id="noteText" runat="server" />
<asp:Button id="btnOk" runat="server" />
<asp:Button id="btnCancel" runat="server" />
<asp:Label id="NotePropertiesLabel" runat="server" />
<asp:Label id="OwnerLabel" runat="server" />
<asp:DropDownList id="OwnerDropdown" runat="server" />
<asp:Label id="CategoryLabel" runat="server" />
<asp:DropDownList id="CategoryDropdown" runat="server" />
</form>
</body>
</html>
