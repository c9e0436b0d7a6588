<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyDetails" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:TextBox id="StrategyName" runat="server" />
    <asp:TextBox id="StrategyDescription" runat="server" />
    <asp:TextBox id="StrategyCost" runat="server" />
    <asp:TextBox id="StrategyDuration" runat="server" />
    <asp:TextBox id="StrategyDurationUnit" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
