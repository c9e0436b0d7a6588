<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="empd" Namespace="Valraria.Employee.Dialogs" Assembly="Employee" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="emp" Namespace="Valraria.Employee.Dialogs.TabbedDialogs.Tabs" Assembly="Employee" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
<empd:DialogString Name="JSS_ApptAskGroup" Key="MSG_APPT_ASK_GROUP" runat="server" /><empd:DialogString Name="JSS_ApptAskSeries" Key="MSG_APPT_ASK_SERIES" runat="server" />
<script type="text/javascript">
// A click in the grid: Modify and Delete are offered for the row chosen when its activity may be changed (jModDelArr holds key, "True"/"False").
function CheckModDel() {
  var current = document.getElementsByName('ActivitiesGrid$current'), key = current.length ? current[0].value : '', ok = false;
  for (var i = 0; window.jModDelArr && i + 1 < jModDelArr.length; i += 2) if (jModDelArr[i] == key) ok = jModDelArr[i + 1] == 'True';
  var items = [GBI('ddModify'), GBI('ddDelete')];
  for (var j = 0; j < items.length; j++) { items[j].disabled = !ok; items[j].className = ok ? 'ddmenucommand' : 'ddmenucommanddisabled'; }
}
var GridID = 'ActivitiesGrid';
// More >> shows the details of the action plan chosen in the selector (the details button, while it is offered).
function onMoreButtonClick() { var details = GBI('DetailsButton'); if (details && !details.disabled) details.click(); }
// Modify opens the chosen task (key "T…") or appointment ("A…") in its dialog and shows the list again once it is closed.
function modifyActivity(item) {
  var key = MG2_getCurrentKey(GridID);
  if (item.disabled) return false;
  if (!key) { alert(JSS_MsgSelEntryToMod); return false; }
  var task = key.charAt(0) == 'T';
  openDialogAndReload(dialogsRoot() + (task ? 'Hotlist/HotlistTask.aspx?key=' : 'TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&key=') + encodeURIComponent(key.substring(1)),
    task ? 600 : 740, task ? 520 : 560, function () { activityCommand('REFRESH'); });
  return false;
}
// Posts back a command of the page's code (ddDelete deletes the chosen activity once confirmed, REFRESH lists again).
function activityCommand(cmd, item) {
  if (item && item.disabled) return false;
  if (cmd == 'ddDelete' && !MG2_getCurrentKey(GridID)) { alert(JSS_MsgSelEntryToDel); return false; }
  if (cmd == 'ddDelete' && !confirm(JSS_MsgConfirmDelEntry)) return false;
  GBI('Command').value = cmd;
  fakepostback('searchButton');
  return false;
}
</script>
</head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="Command" runat="server" />
    <input type="hidden" id="Parameter1" runat="server" />
    <input type="hidden" id="Parameter2" runat="server" />
    <input type="hidden" id="Parameter3" runat="server" />
    <input type="hidden" id="Parameter4" runat="server" />
    <input type="hidden" id="doOpenActivitySelector" runat="server" />
    <input type="hidden" id="doHideModules" runat="server" />
    <input type="hidden" id="hidAPOption" runat="server" />
    <asp:PlaceHolder id="scriptHolder" runat="server" />
    <asp:Label id="SelectorLabel" runat="server" />
    <asp:DropDownList id="ActivitiesSelector" runat="server" />
    <asp:Button id="ActivitiesSelectorButton" runat="server" OnClick="OnActivitiesSelectorSelect" />
    <asp:Button id="ActivitiesSelectorButtonAsync" runat="server" OnClick="OnActivitiesSelectorSelect" />
    <asp:Button id="DetailsButton" runat="server" OnClick="DetailsButtonClick" />
    <asp:Button id="ScheduleButton" runat="server" OnClick="ScheduleButton_Click" />
    <div id="ddAddAppointment" runat="server"></div>
    <div id="ddAddTask" runat="server"></div>
    <div id="ddModify" runat="server" onclick="modifyActivity(this)"></div>
    <div id="ddDelete" runat="server" onclick="activityCommand('ddDelete', this)"></div>
    <emp:ActivitiesGridBase id="ActivitiesGrid" runat="server" />
  </form>
</body>
</html>
