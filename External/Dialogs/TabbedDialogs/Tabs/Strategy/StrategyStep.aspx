<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStep" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <asp:TextBox id="StepName" runat="server" />
    <asp:TextBox id="StepGoal" runat="server" />
    <asp:TextBox id="StepStartDate" runat="server" />
    <asp:TextBox id="StepStatus" runat="server" />
    <asp:TextBox id="StepCost" runat="server" />
    <asp:TextBox id="StepEffort" runat="server" />
    <asp:DropDownList id="StepEffortUnit" runat="server" />
    <asp:TextBox id="StepDuration" runat="server" />
    <asp:DropDownList id="StepDurationUnit" runat="server" />
    <asp:TextBox id="Comments" runat="server" />
    <asp:Label id="lblRequiredFld" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
