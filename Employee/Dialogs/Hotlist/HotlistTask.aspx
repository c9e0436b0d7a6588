<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.HotlistForm" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script>
<script type="text/javascript">
var alreadyClicked = false, updateCancelled = false;
function HasAlreadyClicked() { var was = alreadyClicked; alreadyClicked = true; return was; }
function canAskAboutConflict() { return !updateCancelled && document.getElementById('CanAskAboutConflict').value != 'No'; }
function cancelUpdate() { updateCancelled = true; }
function ccheck_Action() { if (!updateCancelled) { document.getElementById('CCRequired').value = 'No'; document.getElementById('btnOk').click(); } }
</script>
</head>
<body>
  <form id="Form1" runat="server">
    <h3 id="pageTitle" runat="server"></h3>
    <input type="hidden" id="hidStartDate" runat="server" />
    <input type="hidden" id="currentIcon" runat="server" />
    <input type="hidden" id="CCRequired" runat="server" />
    <input type="hidden" id="CanAskAboutConflict" runat="server" />
    <input type="hidden" id="AssignedToHiddenField" runat="server" />
    <input type="hidden" id="ActionPlanTaskFlag" runat="server" />
    <asp:Label id="Label5" runat="server" />
    <asp:Label id="DateLabel" runat="server" />
    <asp:TextBox id="DateTextBox" runat="server" />
    <asp:PlaceHolder id="phCalendar" runat="server" />
    <asp:PlaceHolder id="ShowTaskStartTimePlaceholder" runat="server">
      <asp:Label id="TimeLabel" runat="server" />
      <vw:MaxComboBox id="TimeTextBox" runat="server" />
    </asp:PlaceHolder>
    <asp:PlaceHolder id="ShowSchedulingTimePlaceholder" runat="server">
      <asp:Label id="Label7" runat="server" />
      <asp:Label id="lblScheAct" runat="server" />
      <asp:TextBox id="ScheduleActivityUnitText" runat="server" />
      <asp:DropDownList id="ScheduleActivityUnitTypeList" runat="server" />
      <asp:DropDownList id="ScheduleActivityPositionList" runat="server" />
      <asp:Label id="Label9" runat="server" />
      <vw:MaxComboBox id="ScheduleStartTimeText" runat="server" />
    </asp:PlaceHolder>
    <asp:PlaceHolder id="SetAlarmPlaceholder" runat="server">
      <asp:CheckBox id="chkSetAlarm" runat="server" AutoPostBack="true" OnCheckedChanged="chkSetAlarm_CheckedChanged" />
      <asp:TextBox id="taskAlarmUnits" runat="server" />
      <asp:DropDownList id="taskAlarmUnitType" runat="server" />
      <asp:Label id="lblPriorToTask" runat="server" />
    </asp:PlaceHolder>
    <asp:Label id="Label6" runat="server" />
    <asp:Label id="Label3" runat="server" />
    <asp:TextBox id="ActivityTextbox" runat="server" TextMode="MultiLine" />
    <asp:Label id="Label4" runat="server" />
    <asp:DropDownList id="PriorityCombo" runat="server" />
    <asp:CheckBox id="CompletedCheck" runat="server" />
    <asp:Label id="Label1" runat="server" />
    <asp:PlaceHolder id="iconImages" runat="server" />
    <asp:PlaceHolder id="AssignedToPlaceholder" runat="server">
      <asp:Label id="Label2" runat="server" />
      <asp:TextBox id="AssignedToTextBox" runat="server" />
      <asp:Button id="AssignTo" runat="server" Text="..." OnClick="AssignUser" />
    </asp:PlaceHolder>
    <asp:CheckBox id="PersonalTaskCheckbox" runat="server" />
    <asp:RadioButtonList id="RelatedToRadio" runat="server" />
    <asp:Button id="OpenButton" runat="server" />
    <asp:Label id="lblMandatoryFld" runat="server" />
    <asp:Label id="NonModifiableLabel" runat="server" />
    <asp:Button id="btnOk" runat="server" OnClick="btnOk_Click" />
    <asp:Button id="btnCancel" runat="server" OnClick="btnCancel_Click" />
  </form>
</body>
</html>
