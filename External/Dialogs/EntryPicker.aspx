<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EntryPicker" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript">
// Typing into a search box chooses its kind of search.
function selectListItem(i) { var r = document.getElementById("searchForEntry_" + i); if (r) r.checked = true; }
function showStatus() { window.status = "Searching..."; return true; }
// A row clicked is the entry chosen.
var selectedRow = null;
function selectEntry(key, i) {
  document.getElementById("currentKey").value = key;
  if (selectedRow) selectedRow.style.backgroundColor = "";
  var rows = document.getElementsByTagName("tr");
  for (var r = 0; r < rows.length; r++) if (/row\d+$/.test(rows[r].id) && rows[r].id.replace(/^.*row/, "") == String(i)) selectedRow = rows[r];
  if (selectedRow) selectedRow.style.backgroundColor = "#dde8f5";
}
// OK: the entry chosen goes back to the opener.
function submit() { window.returnValue = document.getElementById("currentKey").value; window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringEntriesAvailable %></p>
<p><%= interfaceStringSearching %></p>
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currentKey" runat="server" />
<asp:RadioButtonList id="searchForEntry" runat="server" />
<asp:CheckBox id="ignoreLeads" runat="server" />
<asp:CheckBox id="partnersOnly" runat="server" />
<asp:Button id="searchButton" runat="server" />
<asp:Label id="labelForGrid" runat="server" />
<asp:DataGrid id="contactGrid" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
