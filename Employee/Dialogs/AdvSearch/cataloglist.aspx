<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.AdvSearch.CatalogList" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringPageTitle %></title>
<script type="text/javascript">
function dialog(url) { return window.showModalDialog ? window.showModalDialog(url, null, '') : window.open(url); }
function showDescription(list) { document.getElementById('DescriptionTextbox').innerHTML = list.selectedIndex < 0 ? '' : desc[list.selectedIndex]; return true; }
function updateCheckBox(defaultIndex) { var list = document.getElementById('CatalogListbox'); showDescription(list); document.getElementById('RetrieveCheckBox').checked = (list.selectedIndex == defaultIndex); }
function showProperties(isNew, ownerType) {
  var list = document.getElementById('CatalogListbox');
  var key = (isNew || list.selectedIndex < 0) ? '' : decodeURIComponent(list.options[list.selectedIndex].value.replace(/\+/g, ' '));
  var result = dialog('SavedSearchProperties.aspx?ot=' + ownerType + '&key=' + encodeURIComponent(key));
  if (result) document.getElementById('LastEditedKey').value = result;
  return true;
}
function AreYouSureTo(text) { return confirm(text); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="LastEditedKey" runat="server" />
<asp:Label id="CatalogListLabel" runat="server" /><br />
<asp:ListBox id="CatalogListbox" runat="server" Rows="8" OnSelectedIndexChanged="CatalogListbox_SelectedIndexChanged" />
<asp:Button id="AddButton" runat="server" />
<asp:Button id="SaveButton" runat="server" />
<asp:Button id="RetrieveButton" runat="server" />
<asp:Button id="PropertiesButton" runat="server" />
<asp:Button id="DeleteButton" runat="server" />
<asp:Button id="CloseButton" runat="server" />
<asp:Button id="DummyButton" runat="server" style="display:none" />
<br /><asp:CheckBox id="RetrieveCheckBox" runat="server" AutoPostBack="true" />
<br /><asp:Label id="lblDescription" runat="server" /> <asp:Label id="DescriptionTextbox" runat="server" />
</form>
</body>
</html>
