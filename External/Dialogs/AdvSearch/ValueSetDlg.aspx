<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ValueSetDlg" %>
<html>
<head><title>ValueSetDlg</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label id="FieldName" runat="server" />
<asp:Label id="LabelFrom" runat="server" />
<asp:TextBox id="TextValueFrom" runat="server" />
<asp:PlaceHolder id="phCalBtnFrom" runat="server" />
<asp:Label id="LabelTo" runat="server" />
<asp:TextBox id="TextValueTo" runat="server" />
<asp:PlaceHolder id="phCalBtnTo" runat="server" />
<asp:RadioButtonList id="SearchConditions" runat="server" />
<asp:Panel id="Panel1" runat="server" />
<asp:Button id="ActionAdd" runat="server" />
<asp:Button id="ActionChange" runat="server" />
<asp:Button id="ActionRemove" runat="server" />
<asp:ListBox id="ValuesList" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
