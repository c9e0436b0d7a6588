<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// The rules tab's update options: only the selected entries (true) or all in the list (false).
function setUSO(selectedOnly) { GBI('bUpdateSelectedOnly').value = selectedOnly ? 'true' : 'false'; }
function confirmGlobalEdit(msgSelected, msgAll) { return confirm(GBI('bUpdateSelectedOnly').value == 'false' ? msgAll : msgSelected); }
// The access lists were changed: the security message is shown before OK posts back.
function SetSecurityFlag(fullAccessId, readAccessId) { GBI('bShowSecurityMsg').value = 'true'; }
function alertSecurityMsg(msg) { if (GBI('bShowSecurityMsg').value == 'true') alert(msg); return true; }
// The portal has no entry picker: the button posts back only.
function OpenContactIndividualPickerDlg() { return true; }
</script>
<script type="text/javascript" src="../../../Scripts/dialogs.js"></script>
</head>
<body>
  <form id="CsGlobalEditForm" runat="server">
    <input type="hidden" id="bUpdateSelectedOnly" value="true" runat="server" />
    <input type="hidden" id="bShowSecurityMsg" value="false" runat="server" />
    <asp:Panel id="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpire %> <%= interfaceStringExpireReason %></asp:Panel>
    <asp:Panel id="panelNothingSelected" runat="server" Visible="false"><%= interfaceStringNoRecord %> <%= interfaceStringSearchAgain %></asp:Panel>
  </form>
</body>
</html>
