<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.OppsAdmin" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Table id="Table2" runat="server" />
<asp:DropDownList id="cbNoteCategory" runat="server" />
<asp:DropDownList id="cbDocCategory" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:DropDownList id="cbDefaultTeam" runat="server" />
<asp:Table id="Table7" runat="server" />
<asp:DropDownList id="cbDefaultTeamLeader" runat="server" />
<asp:Table id="Table6" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowKeyFieldHeader" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldLists" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowKeyFieldBody" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowStrategyHeader" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistStrategies" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowStrategyBody" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowSalesTeamHeader" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistSalesTeams" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowSalesTeamBody" runat="server" /></asp:Table>
<asp:Table id="Table5" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:ImageButton id="btnOK" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="Panel1" runat="server"></asp:Panel>
</form>
</body>
</html>
