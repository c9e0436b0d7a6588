<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.ScheduledStrategy" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title></head>
<body>
  <form id="Form1" runat="server">
    <asp:Panel id="ScheduleForm" runat="server">
      <%# interfaceStringName %> <asp:Label id="StrategyName" runat="server" />
      <div><%# interfaceStringSpecStartDate %></div>
      <%# interfaceStringStartDate %> <asp:TextBox id="StrategyStartDate" runat="server" />
      <asp:PlaceHolder id="CalendarButtonPlaceHolder" runat="server" />
    </asp:Panel>
    <asp:Panel id="ThankYouPanel" runat="server" Visible="false">
      <asp:Label id="ThankYouLabel" runat="server" />
    </asp:Panel>
    <asp:Button id="OkButton" runat="server" OnClick="OkButton_Click" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
