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
// The portal has no value dialogs for user-defined fields or an entry picker: the buttons post back only.
function OpenTableUDFValueDlg() { return true; }
function OpenSimpleUDFValueDlg() { return false; }
function OpenContactIndividualPickerDlg() { return true; }
</script>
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
