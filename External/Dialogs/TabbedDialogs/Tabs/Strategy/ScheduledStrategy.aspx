<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.ScheduledStrategy" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:Label id="StrategyName" runat="server" />
    <asp:TextBox id="StrategyStartDate" runat="server" />
    <asp:PlaceHolder id="CalendarButtonPlaceHolder" runat="server" />
    <asp:Panel id="ScheduleForm" runat="server" />
    <asp:Label id="ThankYouLabel" runat="server" />
    <asp:Panel id="ThankYouPanel" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
