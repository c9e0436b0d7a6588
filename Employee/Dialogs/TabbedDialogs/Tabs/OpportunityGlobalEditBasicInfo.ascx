<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityGlobalEditBasicInfo" %>
<%@ Register TagPrefix="max" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="CurrentServerDate" runat="server" />
<input type="hidden" id="CurrentRevenue" runat="server" />
<input type="hidden" id="hidContactKey" runat="server" />
<input type="hidden" id="SelectedContactKey" runat="server" />
<input type="hidden" id="hidStartDateValue" runat="server" />
<input type="hidden" id="hidCloseDateValue" runat="server" />
<input type="hidden" id="CurrentStrategyKey" runat="server" />
<input type="hidden" id="IsScheduled" runat="server" />
<input type="hidden" id="competitorKey" runat="server" />
<input type="hidden" id="partnerKey" runat="server" />
<input type="hidden" id="hidStatus" runat="server" />
<input type="hidden" id="hidAlreadyClosed" runat="server" />
<input type="hidden" id="hidCloseDate" runat="server" />
<input type="hidden" id="hidPreviousComment" runat="server" />
<asp:HiddenField id="hidRevenue_Status" runat="server" />
<asp:Button id="btnSubTabBI" runat="server" CssClass="subTabSelected" OnClick="btnSubTabBI_Click" />
<asp:Button id="btnSubTabUDFs" runat="server" CssClass="subTab" OnClick="btnSubTabUDFs_Click" />
<asp:Button id="btnSales" runat="server" CssClass="subTab" OnClick="btnSales_Click" />
<asp:Button id="btnCompPartns" runat="server" CssClass="subTab" OnClick="btnCompPartns_Click" />
<asp:Button id="btnStatus" runat="server" CssClass="subTab" OnClick="btnStatus_Click" />
<asp:Panel id="panelBasicInfo" runat="server">
<h4><%# interfaceStringOpptDescription %></h4>
<table>
<tr><td><asp:Label id="labelContact" runat="server" /></td><td><asp:DropDownList id="ddlContactName" runat="server" /> <asp:Button id="btnPickupContact" runat="server" Text="..." OnClick="btnPickupContact_Click" /> <asp:TextBox id="fieldContact" runat="server" ReadOnly="true" /> <asp:Button id="btnContact" runat="server" Text="..." OnClick="btnContact_Click" /></td></tr>
<tr><td><asp:Label id="labelObjective" runat="server" /></td><td><max:MaxComboBox id="mcbObjective" runat="server" /> <asp:TextBox id="fieldObjective" runat="server" /></td></tr>
<tr><td><asp:Label id="labelProduct" runat="server" /></td><td><asp:TextBox id="fieldProduct" runat="server" ReadOnly="true" /> <asp:Button id="btnProduct" runat="server" Text="..." OnClick="btnProduct_Click" /></td></tr>
<tr><td><asp:Label id="labelCategory" runat="server" /></td><td><asp:TextBox id="fieldCategory" runat="server" ReadOnly="true" /> <asp:Button id="btnCategory" runat="server" Text="..." OnClick="btnCategory_Click" /></td></tr>
<tr><td><asp:Label id="labelDescription" runat="server" /></td><td><asp:TextBox id="fieldDescription" runat="server" TextMode="MultiLine" /> <input type="button" id="btnPickupDesc" runat="server" value="..." /> <span id="ddPickupDescEmpty" runat="server"></span> <span id="ddPickupDescRemove" runat="server"></span></td></tr>
</table>
<h4><%# interfaceStringAnalysis %></h4>
<table>
<tr><td><asp:Label id="labelStage" runat="server" /></td><td><asp:DropDownList id="fieldStage" runat="server" /></td></tr>
<tr><td><asp:Label id="labelConfidence" runat="server" /></td><td><asp:DropDownList id="fieldConfidence" runat="server" /></td></tr>
<tr><td><asp:Label id="labelStatus" runat="server" /></td><td><asp:TextBox id="fieldStatus" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label id="labelRevenueCurrency" runat="server" /></td><td><asp:DropDownList id="fieldRevenueCurrency" runat="server" /></td></tr>
</table>
<h4><%# interfaceStringDetails %></h4>
<table>
<tr><td><asp:Label id="labelStartDate" runat="server" /></td><td><asp:DropDownList id="ddlStartDate" runat="server" /> <asp:TextBox id="fieldStartDate" runat="server" /><asp:PlaceHolder id="StartDateCalendarButton" runat="server" /></td></tr>
<tr><td><asp:Label id="labelCloseDate" runat="server" /></td><td><asp:DropDownList id="ddlCloseDate" runat="server" /> <a id="ddlCloseDateBtn" runat="server" href="#">...</a> <asp:TextBox id="fieldCloseDate" runat="server" /><asp:PlaceHolder id="CloseDateCalendarButton" runat="server" /></td></tr>
<tr><td><asp:Label id="labelNextAction" runat="server" /></td><td><asp:DropDownList id="fieldNextAction" runat="server" /></td></tr>
<tr><td><asp:Label id="labelRevenue" runat="server" /></td><td><max:MaxComboBox id="mcbRevenue" runat="server" /> <asp:TextBox id="fieldRevenue" runat="server" /></td></tr>
<tr><td><asp:Label id="labelCost" runat="server" /></td><td><max:MaxComboBox id="mcbCost" runat="server" /> <asp:TextBox id="fieldCost" runat="server" /></td></tr>
<tr><td><asp:Label id="labelSalesTeam" runat="server" /></td><td><asp:DropDownList id="fieldSalesTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="fieldSalesTeam_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label id="labelOwner" runat="server" /></td><td><asp:DropDownList id="fieldOwner" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="panelViewUDFs" runat="server" Visible="false">
<asp:CheckBox id="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
<asp:Table id="tblUdfContent" runat="server"><asp:TableRow id="ContentRow" runat="server"><asp:TableCell id="cellUdf" runat="server">
<asp:Table id="tblUdfTreeView" runat="server"><asp:TableRow runat="server"><asp:TableCell id="cellTreeView" runat="server">
<asp:TreeView id="tvwUdfs" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<asp:Panel id="panelSales" runat="server" Visible="false">
<iframe id="ifrActivs" width="100%" height="300" frameborder="0" style="display:none"></iframe>
</asp:Panel>
<asp:Panel id="panelCompPartns" runat="server" Visible="false">
<h4><%# interfaceStringCompetitors %></h4>
<asp:ListBox id="listCompetitors" runat="server" /> <asp:Button id="btnAssignCompetitor" runat="server" OnClick="btnAssignCompetitor_Click" /> <asp:Button id="btnUnassignCompetitor" runat="server" OnClick="btnUnassignCompetitor_Click" />
<%# interfaceStringCommentForCompetitor %> <asp:TextBox id="txtCommentsCompetitor" runat="server" TextMode="MultiLine" />
<h4><%# interfaceStringPartners %></h4>
<asp:ListBox id="listPartners" runat="server" /> <asp:Button id="btnAssignPartner" runat="server" OnClick="btnAssignPartner_Click" /> <asp:Button id="btnUnassignPartner" runat="server" OnClick="btnUnassignPartner_Click" />
<%# interfaceStringCommentForPartner %> <asp:TextBox id="txtCommentsPartner" runat="server" TextMode="MultiLine" />
</asp:Panel>
<asp:Panel id="panelStatus" runat="server" Visible="false">
<h4><%# interfaceStringCurrWorkingStatus %></h4>
<table>
<tr><td><asp:Label id="labelStatusRevenue" runat="server" /></td><td><asp:TextBox id="fieldStatusRevenue" runat="server" /></td></tr>
<tr><td><%# interfaceStringLostTo %></td><td><asp:DropDownList id="dropdownCompetitors" runat="server" /></td></tr>
</table>
<h4><%# interfaceStringCompletionDetails %></h4>
<table>
<tr><td><asp:Label id="labelCompletionDate" runat="server" /></td><td><asp:TextBox id="fieldCompletionDate" runat="server" /></td></tr>
<tr><td><asp:Label id="labelReason" runat="server" /></td><td><asp:DropDownList id="fieldReason" runat="server" /></td></tr>
<tr><td><asp:Label id="labelComment" runat="server" /></td><td><asp:TextBox id="fieldComment" runat="server" TextMode="MultiLine" /></td></tr>
</table>
</asp:Panel>
