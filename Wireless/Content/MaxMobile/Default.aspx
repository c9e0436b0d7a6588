<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.MaxMobile._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="MaxMobileSettingsForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="MaxMobileSettingsPanel" runat="server">
    <mobile:Label id="lblWirelessAccessPreferences" runat="server" />
    <mobile:Link id="linkNavigation" runat="server" NavigateUrl="EditNavigationSettings.aspx" />
    <mobile:Label id="lblMaxMobileSyncSettings" runat="server" />
    <mobile:Link id="linkABook" runat="server" NavigateUrl="SyncSettings.aspx?setting=ABook" BreakAfter="false" />
    <mobile:Label id="lblABookOnOff" runat="server" />
    <mobile:Link id="linkOpp" runat="server" NavigateUrl="SyncSettings.aspx?setting=Opp" BreakAfter="false" />
    <mobile:Label id="lblOppOnOff" runat="server" />
    <mobile:Link id="linkCSCase" runat="server" NavigateUrl="SyncSettings.aspx?setting=CSCase" BreakAfter="false" />
    <mobile:Label id="lblCSCaseOnOff" runat="server" />
    <mobile:Link id="linkNotes" runat="server" NavigateUrl="SyncSettings.aspx?setting=Notes" BreakAfter="false" />
    <mobile:Label id="lblNotesOnOff" runat="server" />
    <mobile:Link id="linkDoc" runat="server" NavigateUrl="SyncSettings.aspx?setting=Doc" BreakAfter="false" />
    <mobile:Label id="lblDocOnOff" runat="server" />
    <mobile:Link id="linkAppt" runat="server" NavigateUrl="SyncSettings.aspx?setting=Appt" BreakAfter="false" />
    <mobile:Label id="lblApptOnOff" runat="server" />
    <mobile:Link id="linkTasks" runat="server" NavigateUrl="SyncSettings.aspx?setting=Tasks" BreakAfter="false" />
    <mobile:Label id="lblTasksOnOff" runat="server" />
    <mobile:Link id="linkConflict" runat="server" NavigateUrl="SyncSettings.aspx?setting=Conflict" />
  </mobile:Panel>
</mobile:Form>
