<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ValueSetTableDlg" %>
<html>
<head><title>ValueSetTableDlg</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<asp:Label id="FieldName" runat="server" />
<asp:PlaceHolder id="IFramePlaceHolder" runat="server" />
<asp:RadioButtonList id="SearchConditions" runat="server" />
<asp:Panel id="Panel1" runat="server" />
<asp:ListBox id="ValuesList" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
