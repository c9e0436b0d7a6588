<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategySuccessFactor" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="Title" runat="server"></span>
    <asp:TextBox id="SuccessFactorName" runat="server" />
    <asp:TextBox id="SuccessFactorDescription" runat="server" />
    <asp:TextBox id="SuccessFactorWeight" runat="server" />
    <asp:ListBox id="StandingsList" runat="server" />
    <asp:Button id="NewButton" runat="server" />
    <asp:Button id="ModifyButton" runat="server" />
    <asp:Button id="DeleteButton" runat="server" />
    <asp:TextBox id="Comments" runat="server" />
    <asp:Label id="lblRequiredFld" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
