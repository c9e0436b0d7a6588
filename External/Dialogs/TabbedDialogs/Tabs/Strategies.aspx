<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript">
function setStratViewSrc(mode, key) {
  document.getElementById("stratView").src = "Strategy/StrategyTreeView.aspx?mode=" + encodeURIComponent(mode) + "&key=" + encodeURIComponent(key);
}
</script>
</head>
<body>
  <form id="StrategiesIFrameForm" runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:Label id="SelectorLabel" runat="server" />
    <asp:DropDownList id="StratsSelector" runat="server" />
    <asp:Button id="DetailsButton" runat="server" />
    <asp:Button id="ScheduleButton" runat="server" />
    <iframe id="stratView" name="stratView" width="100%" height="400" frameborder="0"></iframe>
  </form>
</body>
</html>
