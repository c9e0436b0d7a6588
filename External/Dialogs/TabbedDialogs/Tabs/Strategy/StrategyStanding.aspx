<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStanding" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="Title" runat="server"></span>
    <asp:Label id="ParentNameLabel" runat="server" />
    <asp:TextBox id="ParentName" runat="server" />
    <asp:TextBox id="StandingName" runat="server" />
    <asp:TextBox id="StandingScore" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
