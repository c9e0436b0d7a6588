<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.GlobalEditRules" %>
<span id="header1" runat="server"></span>
<span id="header2" runat="server"></span>
<asp:RadioButtonList id="UdfRules" runat="server" />
<asp:RadioButtonList id="UpdateOptions" runat="server" />
<span id="header3" runat="server"></span>
<asp:Label id="lblPSRules" runat="server" />
<asp:RadioButtonList id="rblPSCRules" runat="server" />
<asp:Label id="lblCategories" runat="server" />
<asp:RadioButtonList id="rblCategoryRules" runat="server" />
<asp:Label id="lblApplyTo" runat="server" />
