<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.AssignCase" %>
<html>
<head><title>AssignCase</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentUserKey" runat="server" />
<asp:Label id="caseNumberLabel" runat="server" />
<asp:Label id="caseNumberValueLabel" runat="server" />
<asp:Label id="clientLabel" runat="server" />
<asp:Label id="clientValueLabel" runat="server" />
<asp:Label id="contactNameLabel" runat="server" />
<asp:Label id="contactNameValueLabel" runat="server" />
<asp:Label id="curAssigneeLabel" runat="server" />
<asp:Label id="curAssigneeValueLabel" runat="server" />
<asp:Label id="assignToLabel" runat="server" />
<asp:DropDownList id="assignToList" runat="server" />
<asp:Label id="statusLabel" runat="server" />
<asp:DropDownList id="status" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:TextBox id="NoteText" runat="server" />
<asp:CheckBoxList id="actionsCbList" runat="server"><asp:ListItem Value="0">actionsCbList 0</asp:ListItem><asp:ListItem Value="1">actionsCbList 1</asp:ListItem><asp:ListItem Value="2">actionsCbList 2</asp:ListItem><asp:ListItem Value="3">actionsCbList 3</asp:ListItem></asp:CheckBoxList>
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
