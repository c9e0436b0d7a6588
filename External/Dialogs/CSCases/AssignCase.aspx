<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.AssignCase" %>
<html>
<head><title>AssignCase</title>
<script type="text/javascript">
// A new assignee: a follow-up for myself is offered only when the case goes to someone else.
function onAssignChange() {
  var mine = document.getElementById("assignToList").value == document.getElementById("CurrentUserKey").value;
  var followUp = document.getElementById("actionsCbList_3");
  followUp.disabled = mine;
  if (mine) followUp.checked = false;
}
function closeWindow() { window.returnValue = "1"; window.close(); }
</script>
</head>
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
<asp:CheckBoxList id="actionsCbList" runat="server"><asp:ListItem Value="0">Send the new assignee an e-mail</asp:ListItem><asp:ListItem Value="1">Send the case owner an e-mail</asp:ListItem><asp:ListItem Value="2">Send the client an e-mail</asp:ListItem><asp:ListItem Value="3">Create a follow-up for myself</asp:ListItem></asp:CheckBoxList>
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
