<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ValueSetDlg" %>
<html>
<head><title>ValueSetDlg</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label id="FieldName" runat="server" />
<asp:Label id="LabelFrom" runat="server" Text="From:" />
<asp:TextBox id="TextValueFrom" runat="server" />
<asp:PlaceHolder id="phCalBtnFrom" runat="server" />
<asp:Label id="LabelTo" runat="server" Text="To:" />
<asp:TextBox id="TextValueTo" runat="server" />
<asp:PlaceHolder id="phCalBtnTo" runat="server" />
<asp:RadioButtonList id="SearchConditions" runat="server"><asp:ListItem Value="true">Match all values</asp:ListItem><asp:ListItem Value="false" Selected="True">Match any value</asp:ListItem></asp:RadioButtonList>
<asp:Panel id="Panel1" runat="server" />
<asp:Button id="ActionAdd" runat="server" Text="Add" />
<asp:Button id="ActionChange" runat="server" Text="Change" />
<asp:Button id="ActionRemove" runat="server" Text="Remove" />
<asp:ListBox id="ValuesList" runat="server" />
<asp:Button id="OkButton" runat="server" Text="OK" />
<asp:Button id="CancelButton" runat="server" Text="Cancel" />
</form>
</body>
</html>
