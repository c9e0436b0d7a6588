<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.SelectFieldsDlg" %>
<html>
<head><title>SelectFieldsDlg</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<asp:ListBox id="FieldsList" runat="server" />
<asp:PlaceHolder id="IFramePlaceHolder" runat="server" />
<asp:ListBox id="SelectedList" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
