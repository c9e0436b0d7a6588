<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_SetupUdfTab" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<script type="text/javascript">
// A click on a field or folder of the tree makes it the current one: the tree's value (type@key) and the dialog's field key.
function selectTreeViewTableNode(table, value, deletable) {
  document.getElementById(CurrentSelectedTreeNodeValuePath).value = value;
  if (typeof CurrentFieldKey != 'undefined') document.getElementById(CurrentFieldKey).value = value.substring(value.indexOf('@') + 1);
}
// Opens the field or folder in the UDF setup dialog.
function editUdf(key) { window.open('../TabbedDialogs/Tabs/SetupUDFs/UDFDialog.aspx?key=' + encodeURIComponent(key), 'udfsetup'); return false; }
</script>
<input type="hidden" id="CurrentSelectedTreeNodeValuePath" runat="server" />
<input type="hidden" id="hidNewlyCreatedNode" runat="server" />
<asp:Button id="HiddenPostbackButton" runat="server" style="display:none" OnClick="HiddenPostbackButton_Click" />
<asp:Panel id="MainUdfPanel" runat="server">
  <asp:Table id="Table2" runat="server">
    <asp:TableRow runat="server">
      <asp:TableCell runat="server"><asp:Label id="lblName" runat="server" /></asp:TableCell>
      <asp:TableCell runat="server"><asp:Label id="lblType" runat="server" /></asp:TableCell>
      <asp:TableCell runat="server"><asp:Label id="lblReqBy" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <mx:ClickedTreeView id="UdfTreeView" runat="server" OnSelectedNodeChanged="UdfTreeView_SelectedNodeChanged" />
</asp:Panel>
