<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyTreeView" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript">
// The strategy's panels (roles, success factors, steps with their activities), drawn from the
// calls the page writes; the hidden frame below carries out changes and calls back.
var Panels = new Array();
function Panel(id, title, modifyFunction) { this.id = id; this.title = title; this.modifyFunction = modifyFunction; }
Panel.prototype.Init = function () {
  var div = document.createElement("div"); div.id = this.id;
  var h = document.createElement("h3"); h.appendChild(document.createTextNode(this.title)); div.appendChild(h);
  var t = document.createElement("table"); t.id = this.id + "_table"; div.appendChild(t);
  document.getElementById("panels").appendChild(div);
};
function panelOf(type) { for (var i = 0; i < Panels.length; i++) if (Panels[i].id == type) return Panels[i]; return null; }
function addCells(row, values) {
  for (var i = 0; i < values.length; i++) {
    var v = String(values[i]), cell = row.insertCell(-1);
    if (v.indexOf("__makeInplaceControl(") == 0) v = eval(v);
    cell.innerHTML = v;
  }
}
function addHeadersToPanelTable(type, columns) {
  var row = document.getElementById(type + "_table").insertRow(-1);
  for (var i = 0; i < columns.length; i++) { var c = document.createElement("th"); c.style.width = columns[i][1]; c.appendChild(document.createTextNode(columns[i][0])); row.appendChild(c); }
}
function addRowToPanel(type, values) {
  var row = document.getElementById(type + "_table").insertRow(-1); row.id = values[0];
  var p = panelOf(type); row.ondblclick = function () { if (p && window[p.modifyFunction]) window[p.modifyFunction](values[0]); };
  addCells(row, values.slice(1));
}
function addRowToPanelByKey(type, key) { var row = document.getElementById(key); if (row) row.style.fontWeight = "bold"; }
function addActivityToStep(stepKey, key, text, iconUrl, date, owner, completed, modifyFunction) {
  var step = document.getElementById(stepKey), table = document.getElementById("__Steps_table");
  var row = table.insertRow(step ? step.rowIndex + 1 : -1); row.id = key;
  row.ondblclick = function () { if (window[modifyFunction]) window[modifyFunction](key); };
  addCells(row, ["<img src=\"" + iconUrl + "\"> " + text, date, owner,
    "<input type=\"checkbox\"" + (completed == "1" ? " checked" : "") + " onclick=\"doHidden('COMPLETE','" + key + "',this.checked,false)\">"]);
}
function __makeInplaceControl(id, keys, values, index, value, modifiable) {
  return "<span id=\"" + id + "\">" + value + "</span>";
}
function HideEmptyPanels(probability) {
  for (var i = 0; i < Panels.length; i++) { var t = document.getElementById(Panels[i].id + "_table"); if (t && t.rows.length < 2) document.getElementById(Panels[i].id).style.display = "none"; }
  changeProbabilityOfClose(probability);
}
function rescore(score) { for (var i = 0; i < score.length; i++) { var row = document.getElementById(score[i][0]); if (row && row.cells.length > 2) row.cells[2].innerHTML = score[i][1]; } }
function changeProbabilityOfClose(p) { document.getElementById("probability").innerHTML = p + "%"; }
function clearWaitMessage() { document.getElementById("wait").style.display = "none"; }
function doHidden(command, p1, p2, p3) {
  var f = window.frames["hiddenFrame"].document.forms[0];
  f.Command.value = command; f.Param1.value = p1; f.Param2.value = p2; f.Param3.value = p3; f.submit();
}
function openDialog(page, key) { window.open(page + ".aspx?key=" + encodeURIComponent(key)); }
function modifyActivity(key) { openDialog("StrategyActivity", key); }
function modifyStep(key) { openDialog("StrategyStep", key); }
function modifyRole(key) { openDialog("StrategyRole", key); }
function modifySuccessFactor(key) { openDialog("StrategySuccessFactor", key); }
function onMoreButtonClick() { return true; }
</script>
</head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="CurrentFocusKey" runat="server" />
    <input type="hidden" id="CurrentMode" runat="server" />
    <asp:DropDownList id="FilterUser" runat="server" />
    <asp:CheckBox id="ShowFollowUps" runat="server" />
    <asp:CheckBox id="ShowDone" runat="server" />
    <input type="submit" id="MoreButton" runat="server" />
    <span id="probability"></span><span id="wait"></span>
    <div id="panels"></div>
  </form>
  <iframe id="hiddenFrame" name="hiddenFrame" src="StrategyHiddenFrame.aspx" style="display:none"></iframe>
</body>
</html>
