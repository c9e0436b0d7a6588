<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearchDlg" %>
<html>
<head><title>AdvSearchDlg</title>
<script type="text/javascript" src="../Scripts/dialogs.js"></script>
<script type="text/javascript">
// Change and Remove need a condition chosen in the list.
function enableButtons() {
  var none = document.getElementById("SearchInputList").selectedIndex < 0;
  document.getElementById("ActionChange").disabled = none;
  document.getElementById("ActionRemove").disabled = none;
}
function setListBoxIndex(i) { document.getElementById("SearchInputList").selectedIndex = i; enableButtons(); }
// Add: the fields to search are chosen, then each one's values; the button's post adds them to the list.
function callValueSetDlg(index, ownerType) {
  var fields = openDialog("AdvSearch/SelectFieldsDlg.aspx?ownertype=" + ownerType, 560, 440);
  if (!fields || fields == "sessionexpired") return;
  var codes = fields.split(",");
  for (var i = 0; i < codes.length; i++)
    openDialog("AdvSearch/ValueSetDlg.aspx?ownertype=" + ownerType + "&fc=" + encodeURIComponent(codes[i]) + "&i=" + index, 460, 420);
}
// Change: the values of the condition chosen.
function callValueSetChangeDlg(ownerType) {
  var i = document.getElementById("SearchInputList").selectedIndex;
  if (i >= 0) openDialog("AdvSearch/ValueSetDlg.aspx?ownertype=" + ownerType + "&i=" + i, 460, 420);
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="RowCount" runat="server" />
<input type="hidden" id="SearchString" runat="server" />
<input type="hidden" id="hidOwnerType" runat="server" />
<input type="hidden" id="addResult" runat="server" />
<asp:ListBox id="SearchInputList" runat="server" />
<asp:Button id="ActionAdd" runat="server" Text="Add..." />
<asp:Button id="ActionChange" runat="server" Text="Change..." />
<asp:Button id="ActionRemove" runat="server" Text="Remove" />
<asp:Button id="ActionExpression" runat="server" Text="Not Equal" />
<asp:Table id="SearchInputTable" runat="server" />
<asp:RadioButtonList id="SearchConditions" runat="server"><asp:ListItem Value="True" Selected="True">Match all conditions</asp:ListItem><asp:ListItem Value="False">Match any condition</asp:ListItem></asp:RadioButtonList>
<asp:CheckBoxList id="FindMatchingStatus1" runat="server" />
<asp:CheckBoxList id="FindMatchingStatus2" runat="server" />
<asp:PlaceHolder id="FindMatchingStatusPlaceHolder" runat="server" />
<asp:CheckBoxList id="FindMatching" runat="server"><asp:ListItem Value="Company" Selected="True">Companies</asp:ListItem><asp:ListItem Value="Individual" Selected="True">Individuals</asp:ListItem><asp:ListItem Value="Contact" Selected="True">Contacts</asp:ListItem></asp:CheckBoxList>
<asp:PlaceHolder id="FindMatchingPlaceHolder" runat="server" />
<asp:RadioButtonList id="LeadConditions" runat="server"><asp:ListItem Value="NonLeads" Selected="True">Entries that are not leads</asp:ListItem><asp:ListItem Value="AllEntries">All entries</asp:ListItem><asp:ListItem Value="LeadsOnly">Leads</asp:ListItem><asp:ListItem Value="MyLeadsOnly">My leads</asp:ListItem></asp:RadioButtonList>
<asp:PlaceHolder id="LeadsPlaceHolder" runat="server" />
<asp:Table id="OptionsTable" runat="server" />
<asp:Button id="LastSearchButton" runat="server" Text="Last Search" />
<asp:Button id="OkButton" runat="server" Text="OK" />
<asp:Button id="CancelButton" runat="server" Text="Cancel" />
<asp:Table id="ButtonsTable" runat="server" />
<asp:Table id="MainTable" runat="server" />
<span id="ModifyListMode" runat="server"></span>
<span id="Tablecell6" runat="server"></span>
<asp:Table runat="server"><asp:TableRow id="Tablerow4" runat="server" /><asp:TableRow id="Tablerow1" runat="server" /><asp:TableRow id="Tablerow2" runat="server" /><asp:TableRow id="Tablerow3" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Tablecell4" runat="server" /><asp:TableCell id="Tablecell1" runat="server" /><asp:TableCell id="Tablecell8" runat="server" /><asp:TableCell id="Tablecell5" runat="server" /><asp:TableCell id="Tablecell7" runat="server" /><asp:TableCell id="Tablecell2" runat="server" /><asp:TableCell id="Tablecell3" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
