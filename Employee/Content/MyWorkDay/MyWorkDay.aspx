<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.MyWorkDay" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../../Header.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="curDate" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="ddmenucmd001" runat="server" class="ddmenucmd" onclick="dialog('Content/MyWorkDay/mwdActivities.aspx?printMode=tasks&curDate=' + encodeURIComponent(GBI('curDate').value), 640, 560)"></div>
      <div id="ddmenucmd002" runat="server" class="ddmenucmd" onclick="dialog('Content/MyWorkDay/mwdActivities.aspx?printMode=appts&curDate=' + encodeURIComponent(GBI('curDate').value), 640, 560)"></div>
      <div id="ddmenucmd003" runat="server" class="ddmenucmd" onclick="dialog('Content/MyWorkDay/mwdActivities.aspx?printMode=both&curDate=' + encodeURIComponent(GBI('curDate').value), 640, 560)"></div>
      <div id="ddmenucmd004" runat="server" class="ddmenucmd" onclick="dialog('Content/MyWorkDay/mwdannouncements.aspx', 640, 560)"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist"></div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="mwdTabs">
      <span class="mwdtab" data-pane="mwdPane"><script type="text/javascript">document.write(JSS_TAB_MWD);</script></span>
      <span class="mwdtab" data-pane="dashbds"><script type="text/javascript">document.write(JSS_TAB_DASHBOARD);</script></span>
    </div>
    <table id="mwdPane" width="100%">
      <tr>
        <td id="tasksCell" valign="top">
          <iframe src="mwdTasks.aspx" frameborder="0" width="100%" height="260"></iframe>
          <iframe src="mwdAppointments.aspx" frameborder="0" width="100%" height="260"></iframe>
        </td>
        <td id="announcementsCell" valign="top">
          <iframe src="mwdannouncements.aspx" frameborder="0" width="100%" height="520"></iframe>
        </td>
      </tr>
    </table>
    <div id="dashbds"></div>
  </form>
</body>
</html>
