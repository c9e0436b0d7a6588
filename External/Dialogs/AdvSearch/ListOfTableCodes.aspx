<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ListOfTableCodes" %>
<html>
<head><title>ListOfTableCodes</title>
<script type="text/javascript">
// A code checked goes into the values of the dialog that shows this list (its ValuesList); unchecked, it leaves them.
function __updateParent(cb, text) {
  var list = parent.document.getElementById("ValuesList"), code = cb.id.substr(2);
  for (var i = list.options.length - 1; i >= 0; i--) if (list.options[i].value == code) list.remove(i);
  if (cb.checked) list.options[list.options.length] = new Option(text, code);
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Table id="CodeList" runat="server" />
</form>
</body>
</html>
