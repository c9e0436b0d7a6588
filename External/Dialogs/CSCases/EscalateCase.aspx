<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.EscalateCase" %>
<html>
<head><title>Escalate case</title>
<script type="text/javascript">
function onEscalateToChange() { }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentUserKey" runat="server" />
<table>
<tr><td>Case</td><td><asp:Label id="caseNumber" runat="server" /></td></tr>
<tr><td>Client</td><td><asp:Label id="clientName" runat="server" /></td></tr>
<tr><td>Contact</td><td><asp:Label id="contactName" runat="server" /></td></tr>
<tr><td>Assigned to</td><td><asp:Label id="assignedTo" runat="server" /></td></tr>
<tr><td>Escalate to</td><td><asp:DropDownList id="escalateTo" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList id="status" runat="server" /></td></tr>
<tr><td colspan="2"><asp:TextBox id="noteText" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td colspan="2"><asp:CheckBoxList id="actionsCbList" runat="server">
<asp:ListItem Value="0">Send escalation information to the client</asp:ListItem>
<asp:ListItem Value="1">Send escalation information to the case owner</asp:ListItem>
<asp:ListItem Value="2">Add summary</asp:ListItem>
<asp:ListItem Value="3">Copy the manager</asp:ListItem>
</asp:CheckBoxList></td></tr>
</table>
<asp:Button id="OkButton" runat="server" Text="OK" OnClick="OkButton_Click" />
<asp:Button id="CancelButton" runat="server" Text="Cancel" />
</form>
</body>
</html>
