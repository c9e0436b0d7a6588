<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript" src="../../../Scripts/dialogs.js"></script>
<script type="text/javascript">
// The features of a modal dialog of that size.
function dialogWH(w, h) { return "edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:" + w + "px;dialogHeight:" + h + "px;"; }
// The appointment's description (ApptInfo holds "id|text").
function apptText(id) {
  for (var i = 0; window.ApptInfo && i < ApptInfo.length; i++) if (ApptInfo[i].split("|")[0] == id) return ApptInfo[i].substring(ApptInfo[i].indexOf("|") + 1);
  return "";
}
function listed(list, id) { for (var i = 0; list && i < list.length; i++) if (list[i] == id) return true; return false; }
// A group appointment: whether to act for all its attendees; a recurring one: for all its occurrences.
function askAboutGroup(id, verb) { return listed(window.GroupApps, id) && confirm("This is a group appointment: " + verb + " it for all attendees?\n" + apptText(id)); }
function askAboutReccurring(id, verb) { return listed(window.RecApps, id) && confirm("This is a recurring appointment: " + verb + " all its occurrences?\n" + apptText(id)); }
// More: the details of the activity chosen.
function onMoreButtonClick() { var details = GBI("DetailsButton"); if (details && !details.disabled) details.click(); }
</script>
</head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="Command" runat="server" />
    <input type="hidden" id="Parameter1" runat="server" />
    <input type="hidden" id="Parameter2" runat="server" />
    <input type="hidden" id="Parameter3" runat="server" />
    <input type="hidden" id="Parameter4" runat="server" />
    <asp:Label id="SelectorLabel" runat="server" />
    <asp:DropDownList id="ActivitiesSelector" runat="server" />
    <asp:Button id="DetailsButton" runat="server" />
    <mx:MaxGridBase id="ActivitiesGrid" runat="server" />
    <asp:PlaceHolder id="scriptHolder" runat="server" />
  </form>
</body>
</html>
