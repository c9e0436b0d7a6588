<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.CampaignPrintView" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title></head>
<body>
  <form id="Form1" runat="server">
    <input type="button" value="<%# interfaceStringPrint %>" onclick="window.print();" />
    <h3><%# interfaceStringNameDescription %></h3>
    <table>
      <tr><td><asp:Label id="labelName" runat="server" /></td><td><asp:Label id="fieldName" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelProduct" runat="server" /></td><td><asp:Label id="fieldProduct" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelCategory" runat="server" /></td><td><asp:Label id="fieldCategory" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelDescription" runat="server" /></td><td><asp:Label id="fieldDescription" runat="server" /></td></tr>
    </table>
    <h3><%# interfaceStringExpectedRevenueBudget %></h3>
    <table>
      <tr><td><asp:Label id="labelRevenue" runat="server" /></td><td><asp:Label id="fieldRevenue" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelBudget" runat="server" /></td><td><asp:Label id="fieldBudget" runat="server" /></td></tr>
    </table>
    <h3><%# interfaceStringKeyFldFor %></h3>
    <asp:Label id="lblKeyFields" runat="server" /> <asp:DropDownList id="ddKeyFields" runat="server" AutoPostBack="true" />
    <asp:Label id="labelKeyFields" runat="server" />
    <h3><%# interfaceStringStatus %></h3>
    <table>
      <tr><td><asp:Label id="labelCreateDate" runat="server" /></td><td><asp:Label id="fieldCreateDate" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelStartDate" runat="server" /></td><td><asp:Label id="fieldStartDate" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelCurrentStatus" runat="server" /></td><td><asp:Label id="fieldCurrentStatus" runat="server" /></td></tr>
    </table>
    <h3><%# interfaceStringTemplate %></h3>
    <table>
      <tr><td><asp:Label id="labelTemplateName" runat="server" /></td><td><asp:Label id="fieldTemplateName" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelTemplateDescription" runat="server" /></td><td><asp:Label id="fieldTemplateDescription" runat="server" /></td></tr>
    </table>
  </form>
</body>
</html>
