<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CampaignBasicInfo" %>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<asp:Button id="btnSubTabBI" runat="server" CssClass="subTabSelected" OnClick="SwitchToBasicInfo" />
<asp:Button id="btnSubTabUDFs" runat="server" CssClass="subTab" OnClick="SwitchToUDFs" />
<asp:Panel id="panelBasicInfo" runat="server">
<asp:Panel id="panelViewBasicInfo" runat="server">
<h4><%# interfaceStringNameDescription %></h4>
<table>
<tr><td><asp:Label id="labelName" runat="server" /></td><td><asp:Label id="fieldName" runat="server" /></td></tr>
<tr><td><asp:Label id="labelProduct" runat="server" /></td><td><asp:Label id="fieldProduct" runat="server" /></td></tr>
<tr><td><asp:Label id="labelCategory" runat="server" /></td><td><asp:Label id="fieldCategory" runat="server" /></td></tr>
<tr><td><asp:Label id="labelDescription" runat="server" /></td><td><asp:Label id="fieldDescription" runat="server" /></td></tr>
</table>
<h4><%# interfaceStringExpectedRevenueBudget %></h4>
<table>
<tr><td><asp:Label id="labelRevenue" runat="server" /></td><td><asp:Label id="fieldRevenue" runat="server" /></td></tr>
<tr><td><asp:Label id="labelBudget" runat="server" /></td><td><asp:Label id="fieldBudget" runat="server" /></td></tr>
</table>
<h4><%# interfaceStringKeyFldFor %></h4>
<asp:Label id="lblKeyFieldsLabel" runat="server" /> <asp:DropDownList id="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label id="lblEditKeyFieldsLabel" runat="server" />
<asp:Label id="labelKeyFields" runat="server" />
<h4><%# interfaceStringStatus %></h4>
<table>
<tr><td><asp:Label id="labelCreateDate" runat="server" /></td><td><asp:Label id="fieldCreateDate" runat="server" /></td></tr>
<tr><td><asp:Label id="labelStartDate" runat="server" /></td><td><asp:Label id="fieldStartDate" runat="server" /></td></tr>
<tr><td><asp:Label id="labelCurrentStatus" runat="server" /></td><td><asp:Label id="fieldCurrentStatus" runat="server" /></td></tr>
</table>
<h4><%# interfaceStringTemp %></h4>
<table>
<tr><td><asp:Label id="labelTemplateName" runat="server" /></td><td><asp:Label id="fieldTemplateName" runat="server" /></td></tr>
<tr><td><asp:Label id="labelTemplateDescription" runat="server" /></td><td><asp:Label id="fieldTemplateDescription" runat="server" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel id="panelViewUDFs" runat="server" Visible="false">
<iframe id="ifrUDFs" width="100%" height="300" frameborder="0"></iframe>
</asp:Panel>
