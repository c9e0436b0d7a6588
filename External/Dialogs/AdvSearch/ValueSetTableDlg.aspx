<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ValueSetTableDlg" %>
<html>
<head><title>ValueSetTableDlg</title>
<script type="text/javascript">
// OK: the codes checked in the list (the frame) go back as "name~code" separated by |; none checked, nothing is posted.
function prepareResultString() {
  var list = document.getElementById("ValuesList"), values = [];
  for (var i = 0; i < list.options.length; i++) values.push(list.options[i].text + "~" + list.options[i].value);
  document.getElementById("dlgResult").value = values.join("|");
  return values.length > 0;
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<asp:Label id="FieldName" runat="server" />
<asp:PlaceHolder id="IFramePlaceHolder" runat="server" />
<asp:RadioButtonList id="SearchConditions" runat="server"><asp:ListItem Value="true">Match all values</asp:ListItem><asp:ListItem Value="false" Selected="True">Match any value</asp:ListItem></asp:RadioButtonList>
<asp:Panel id="Panel1" runat="server" />
<asp:ListBox id="ValuesList" runat="server" />
<asp:Button id="OkButton" runat="server" Text="OK" />
<asp:Button id="CancelButton" runat="server" Text="Cancel" />
</form>
</body>
</html>
