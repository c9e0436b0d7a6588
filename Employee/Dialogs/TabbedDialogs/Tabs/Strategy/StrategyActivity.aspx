<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyActivity" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="Title" runat="server"></span>
    <input type="hidden" id="currentKey" runat="server" />
    <input type="hidden" id="currentIcon" runat="server" />
    <input type="hidden" id="currentRoleKey" runat="server" />
    <%# interfaceStringName %> <asp:TextBox id="ActivityName" runat="server" />
    <%# interfaceStringScheDateTime %>
    <%# interfaceStringDate %> <asp:TextBox id="ActivityDate" runat="server" />
    <%# interfaceStringTime %> <asp:TextBox id="ActivityTime" runat="server" />
    <%# interfaceStringEffort %> <asp:TextBox id="ActivityEffort" runat="server" /> <asp:DropDownList id="ActivityEffortUnit" runat="server" />
    <%# interfaceStringDetails %> <asp:TextBox id="ActivityText" runat="server" TextMode="MultiLine" />
    <%# interfaceStringPriority %> <asp:DropDownList id="ActivityPriority" runat="server" />
    <%# interfaceStringCost %> <asp:TextBox id="ActivityCost" runat="server" />
    <asp:CheckBox id="ActivityDone" runat="server" />
    <%# interfaceStringIcon %> <asp:PlaceHolder id="iconImages" runat="server" />
    <%# interfaceStringActivityScheRoleContact %>
    <%# interfaceStringRole %> <asp:DropDownList id="ActivityRole" runat="server" AutoPostBack="true" />
    <%# interfaceStringContact %> <asp:DropDownList id="ActivityContact" runat="server" />
    <%# interfaceStringTeamMemberResponsible %> <asp:DropDownList id="ActivityTeamMember" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CloseButton" runat="server" />
  </form>
</body>
</html>
