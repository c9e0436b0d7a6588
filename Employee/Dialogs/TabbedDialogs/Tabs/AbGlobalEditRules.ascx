<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.AbGlobalEditRules" %>
<asp:Label id="lblApplyTo" runat="server" />
<div id="divUpdateOptions" runat="server">
  <asp:Label id="lblUpdateOpts" runat="server" />
  <asp:RadioButtonList id="rblUpdateOpts" runat="server">
    <asp:ListItem Value="SelectedOnly" Selected="True" />
    <asp:ListItem Value="All" />
  </asp:RadioButtonList>
</div>
<div id="divMailingRules" runat="server">
  <asp:Label id="lblMailingRules" runat="server" />
  <asp:Label id="lblRecvMail" runat="server" />
  <asp:DropDownList id="ddlRecvMail" runat="server">
    <asp:ListItem Value="" /><asp:ListItem Value="Yes" /><asp:ListItem Value="No" />
  </asp:DropDownList>
  <asp:Label id="lblUseAbName" runat="server" />
  <asp:DropDownList id="ddlUseAbName" runat="server">
    <asp:ListItem Value="" /><asp:ListItem Value="Yes" /><asp:ListItem Value="No" />
  </asp:DropDownList>
</div>
<div id="divDetailRules" runat="server">
  <asp:Label id="lblDetailRules" runat="server" />
  <asp:Label id="lblDoNot" runat="server" />
  <asp:RadioButtonList id="rblDoNot" runat="server">
    <asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" />
  </asp:RadioButtonList>
  <asp:Label id="lblCategory" runat="server" />
  <asp:RadioButtonList id="rblCategory" runat="server">
    <asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" />
  </asp:RadioButtonList>
  <asp:Panel id="panMxEx" runat="server">
    <asp:Label id="lblMaxEx" runat="server" />
    <asp:RadioButtonList id="rblMxEx" runat="server">
      <asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" />
    </asp:RadioButtonList>
  </asp:Panel>
</div>
<div id="divUdf" runat="server">
  <asp:Label id="lblUdf" runat="server" />
  <asp:RadioButtonList id="rblUdf" runat="server">
    <asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" />
  </asp:RadioButtonList>
</div>
