<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Dialogs_SetupUdf_SetupUDF" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript" src="../Scripts/dialogs.js"></script>
<script type="text/javascript">
// A new field or folder is set up in the UDF setup dialog, for the records of the current tab.
// The selected field or folder (its key in CurrentFieldKey) is named "text@key" there.
function openUdfDialog(query) { window.open('../TabbedDialogs/Tabs/SetupUDFs/UDFDialog.aspx?' + query + '&s=' + encodeURIComponent('@' + GBI(CurrentFieldKey).value), 'udfsetup'); }
function addAlphanum(module, folder) { openUdfDialog('ut=AN&module=' + module); }
function addNum(module, folder) { openUdfDialog('ut=NU&module=' + module); }
function addDate(module, folder) { openUdfDialog('ut=DA&module=' + module); }
function addTable(module, folder) { openUdfDialog('ut=TA&module=' + module); }
function addFolder(module) { openUdfDialog('ut=FO&module=' + module); }
function UdfSaveAs(module) { window.open('../TabbedDialogs/Tabs/SetupUDFs/UDFDialog.aspx?module=' + module + '&master=' + encodeURIComponent('@' + GBI(CurrentFieldKey).value), 'udfsetup'); }
function showItems() { window.open('../TabbedDialogs/Tabs/SetupUDFs/UDFTableItems.aspx?key=' + encodeURIComponent(GBI(CurrentFieldKey).value), 'udfitems'); }
function confirmDelete(msg, subFolderMsg) { return GBI(CurrentFieldKey).value != '' && confirm(msg); }
function copyField() { return GBI(CurrentFieldKey).value != ''; }
function moveToDialog() { return GBI(CurrentFieldKey).value != ''; }
</script>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="CurrentFieldKey" runat="server" />
    <asp:Panel id="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  </form>
</body>
</html>
