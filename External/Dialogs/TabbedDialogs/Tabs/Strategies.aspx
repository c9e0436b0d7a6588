<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="StrategiesIFrameForm" runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:Label id="SelectorLabel" runat="server" />
    <asp:DropDownList id="StratsSelector" runat="server" />
    <asp:Button id="DetailsButton" runat="server" />
    <asp:Button id="ScheduleButton" runat="server" />
  </form>
</body>
</html>
