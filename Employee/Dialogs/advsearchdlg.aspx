<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearchDlg" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
function dialog(url) { return window.showModalDialog ? window.showModalDialog(url, null, '') : window.open(url); }
function callValueSetDlg(fc, ownerType, askThere) { dialog('AdvSearch/ListOfFields.aspx?ownertype=' + ownerType); return true; }
function callValueSetChangeDlg(ownerType) { var l = document.getElementById('SearchInputList'); dialog('AdvSearch/ValueSetDlg.aspx?ownertype=' + ownerType + '&i=' + l.selectedIndex); return true; }
// The saved-search list takes the dialog's options: the index chosen in each list and the find-matching boxes (1 ticked).
function chosen(name) { var l = document.getElementsByName(name); for (var i = 0; i < l.length; i++) if (l[i].checked) return i; return -1; }
function ticks(id) { var t = [], l = document.getElementById(id); l = l ? l.getElementsByTagName('input') : []; for (var i = 0; i < l.length; i++) t.push(l[i].checked ? 1 : 0); return t.join(','); }
function showCatalog(ownerType) { dialog('AdvSearch/cataloglist.aspx?ot=' + ownerType + '&matchall=' + chosen('SearchConditions') + '&mcl=' + chosen('ModifyCurrentListOptions') + '&findmatch=' + ticks(ownerType == 'OPPORTUNITY' ? 'FindMatchingOppStatus' : 'FindMatching') + '&leads=' + chosen('LeadConditions')); return true; }
function enableButtons() { var none = document.getElementById('SearchInputList').selectedIndex < 0; document.getElementById('ActionChange').disabled = none; document.getElementById('ActionRemove').disabled = none; document.getElementById('ActionExpression').disabled = none; }
function setListBoxIndex(i) { document.getElementById('SearchInputList').selectedIndex = i; enableButtons(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="RowCount" runat="server" />
<input type="hidden" id="SearchString" runat="server" />
<input type="hidden" id="hidOwnerType" runat="server" />
<input type="hidden" id="addResult" runat="server" />
<asp:Table id="MainTable" runat="server">
  <asp:TableRow id="Tablerow4" runat="server"><asp:TableCell id="Tablecell4" runat="server">
    <p><%# interfaceStringMatchEntries %></p>
    <asp:Table id="SearchInputTable" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
      <asp:ListBox id="SearchInputList" runat="server" Rows="6" />
    </asp:TableCell><asp:TableCell runat="server">
      <asp:Button id="ActionAdd" runat="server" /><br />
      <asp:Button id="ActionChange" runat="server" /><br />
      <asp:Button id="ActionRemove" runat="server" /><br />
      <asp:Button id="ActionExpression" runat="server" />
    </asp:TableCell></asp:TableRow></asp:Table>
  </asp:TableCell></asp:TableRow>
  <asp:TableRow id="Tablerow1" runat="server"><asp:TableCell id="Tablecell1" runat="server">
    <asp:Table id="OptionsTable" runat="server"><asp:TableRow runat="server">
      <asp:TableCell runat="server"><div id="Tablecell6" runat="server"><p><%# interfaceStringSearchCondition %></p><asp:RadioButtonList id="SearchConditions" runat="server" /></div></asp:TableCell>
      <asp:TableCell id="Tablecell8" runat="server"><p><%# interfaceStringFindMatchStatus %></p><asp:PlaceHolder id="FindMatchingStatusPlaceHolder" runat="server"><asp:CheckBoxList id="FindMatchingStatus1" runat="server" /><asp:CheckBoxList id="FindMatchingStatus2" runat="server" /></asp:PlaceHolder></asp:TableCell>
      <asp:TableCell id="Tablecell5" runat="server"><p><%# interfaceStringFindMatch %></p><asp:PlaceHolder id="FindMatchingPlaceHolder" runat="server"><asp:CheckBoxList id="FindMatching" runat="server" /></asp:PlaceHolder></asp:TableCell>
      <asp:TableCell id="Tablecell9" runat="server"><p><%# interfaceStringFindMatch %></p><asp:PlaceHolder id="FindMatchingOppStatusPlaceHolder" runat="server"><asp:CheckBoxList id="FindMatchingOppStatus" runat="server" /></asp:PlaceHolder></asp:TableCell>
      <asp:TableCell id="TablecellMCLO" runat="server"><div id="ModifyListMode" runat="server"><p><%# interfaceStringModifyCurrEntriesList %></p></div><asp:PlaceHolder id="ModifyCurrentListOptionsPlaceHolder" runat="server"><asp:RadioButtonList id="ModifyCurrentListOptions" runat="server" /></asp:PlaceHolder></asp:TableCell>
      <asp:TableCell id="Tablecell7" runat="server"><p><%# interfaceStringLeadOptions %></p><asp:PlaceHolder id="LeadsPlaceHolder" runat="server"><asp:RadioButtonList id="LeadConditions" runat="server" /></asp:PlaceHolder></asp:TableCell>
    </asp:TableRow></asp:Table>
  </asp:TableCell></asp:TableRow>
  <asp:TableRow id="Tablerow2" runat="server"><asp:TableCell id="Tablecell2" runat="server">
    <asp:Table id="ButtonsTable" runat="server"><asp:TableRow id="Tablerow3" runat="server"><asp:TableCell id="Tablecell3" runat="server">
      <asp:Button id="LastSearchButton" runat="server" />
      <asp:Button id="CatalogButton" runat="server" />
      <asp:Button id="OkButton" runat="server" />
      <asp:Button id="CancelButton" runat="server" />
    </asp:TableCell></asp:TableRow></asp:Table>
  </asp:TableCell></asp:TableRow>
</asp:Table>
</form>
</body>
</html>
