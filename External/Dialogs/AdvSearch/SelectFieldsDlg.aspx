<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.SelectFieldsDlg" %>
<html>
<head><title>SelectFieldsDlg</title>
<script type="text/javascript">
// A field clicked in the list of fields (the frame) is added to the fields chosen.
function addSelectedField(title, id) {
  var list = document.getElementById("SelectedList");
  for (var i = 0; i < list.options.length; i++) if (list.options[i].value == id) return;
  list.options[list.options.length] = new Option(title, id);
}
// OK: the fields chosen (their ids, comma-separated) are posted; none chosen, nothing is.
function prepareResultString() {
  var list = document.getElementById("SelectedList"), ids = [];
  for (var i = 0; i < list.options.length; i++) ids.push(list.options[i].value);
  document.getElementById("dlgResult").value = ids.join(",");
  return ids.length > 0;
}
// The fields chosen go back to the search dialog.
function doSubmit() { window.returnValue = document.getElementById("dlgResult").value; window.close(); }
function doCancel() { window.returnValue = ""; window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<asp:ListBox id="FieldsList" runat="server" />
<asp:PlaceHolder id="IFramePlaceHolder" runat="server" />
<asp:ListBox id="SelectedList" runat="server" />
<asp:Button id="OkButton" runat="server" Text="OK" />
<asp:Button id="CancelButton" runat="server" Text="Cancel" />
</form>
</body>
</html>
