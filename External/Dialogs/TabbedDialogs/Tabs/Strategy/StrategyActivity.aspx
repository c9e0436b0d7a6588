<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyActivity" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="currentIcon" runat="server" />
    <input type="hidden" id="currentRoleKey" runat="server" />
    <asp:TextBox id="ActivityName" runat="server" />
    <asp:TextBox id="ActivityDate" runat="server" />
    <asp:TextBox id="ActivityTime" runat="server" />
    <asp:TextBox id="ActivityEffort" runat="server" />
    <asp:DropDownList id="ActivityEffortUnit" runat="server" />
    <asp:TextBox id="ActivityText" runat="server" TextMode="MultiLine" />
    <asp:DropDownList id="ActivityPriority" runat="server" />
    <asp:TextBox id="ActivityCost" runat="server" />
    <asp:CheckBox id="ActivityDone" runat="server" />
    <asp:PlaceHolder id="iconImages" runat="server" />
    <asp:DropDownList id="ActivityRole" runat="server" />
    <asp:DropDownList id="ActivityContact" runat="server" />
    <asp:DropDownList id="ActivityTeamMember" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
