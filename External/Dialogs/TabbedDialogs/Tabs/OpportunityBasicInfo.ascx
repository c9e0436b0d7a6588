<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.OpportunityBasicInfo" %>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="CurrentServerDate" runat="server" />
<asp:Button id="btnSubTabBI" runat="server" OnClick="SwitchToBasicInfo" />
<asp:Button id="btnSubTabUDFs" runat="server" OnClick="SwitchToUDFs" />
<asp:Button id="btnSales" runat="server" OnClick="SwitchToSales" />
<asp:Button id="btnCompPartns" runat="server" OnClick="SwitchToCompetitorsPartners" />
<asp:Button id="btnStatus" runat="server" OnClick="SwitchToStatus" />
<asp:Panel id="panelBasicInfo" runat="server">
  <asp:Panel id="panelViewBasicInfo" runat="server">
    <asp:Label id="labelCompany" runat="server" />
    <asp:Label id="fieldCompany" runat="server" />
    <asp:Label id="labelContact" runat="server" />
    <asp:Label id="fieldContact" runat="server" />
    <asp:Label id="labelObjective" runat="server" />
    <asp:Label id="fieldObjective" runat="server" />
    <asp:Label id="labelProduct" runat="server" />
    <asp:Label id="fieldProduct" runat="server" />
    <asp:Label id="labelCategory" runat="server" />
    <asp:Label id="fieldCategory" runat="server" />
    <asp:Label id="labelDescription" runat="server" />
    <asp:Label id="fieldDescription" runat="server" />
    <asp:Label id="labelStage" runat="server" />
    <asp:Label id="fieldStage" runat="server" />
    <asp:Label id="labelConfidence" runat="server" />
    <asp:Label id="fieldConfidence" runat="server" />
    <asp:Label id="lblKeyFieldsLabel" runat="server" />
    <asp:DropDownList id="ddKeyFields" runat="server" AutoPostBack="true" />
    <asp:Label id="labelKeyFields" runat="server" />
    <asp:Label id="labelOpportunityDetails" runat="server" />
  </asp:Panel>
  <asp:Panel id="panelEditBasicInfo" runat="server">
    <input type="hidden" id="hidContactKey" runat="server" />
    <asp:Label id="labelEditCompany" runat="server" />
    <asp:TextBox id="fieldEditCompany" runat="server" />
    <asp:Label id="labelEditContact" runat="server" />
    <asp:TextBox id="fieldEditContact" runat="server" />
    <asp:Button id="btnEditContact" runat="server" OnClick="btnEditContact_Click" />
    <asp:Label id="labelEditObjective" runat="server" />
    <asp:TextBox id="fieldEditObjective" runat="server" />
    <asp:Label id="labelEditProduct" runat="server" />
    <asp:TextBox id="fieldEditProduct" runat="server" />
    <asp:Button id="btnEditProduct" runat="server" />
    <asp:Label id="labelEditCategory" runat="server" />
    <asp:TextBox id="fieldEditCategory" runat="server" />
    <asp:Button id="btnEditCategory" runat="server" />
    <asp:Label id="labelEditDescription" runat="server" />
    <asp:TextBox id="fieldEditDescription" runat="server" />
    <asp:Label id="labelEditStage" runat="server" />
    <asp:Label id="fieldEditStageReadOnly" runat="server" />
    <asp:DropDownList id="fieldEditStage" runat="server" />
    <asp:Label id="labelEditConfidence" runat="server" />
    <asp:DropDownList id="fieldEditConfidence" runat="server" />
    <asp:Label id="lblEditKeyFieldsLabel" runat="server" />
    <asp:DropDownList id="ddEditKeyFields" runat="server" AutoPostBack="true" />
    <asp:Panel id="panelKeyFieldsEdit" runat="server">
      <asp:Label id="kudfLabel0" runat="server" />
      <asp:TextBox id="kudf0fld" runat="server" />
      <asp:Button id="kudf0btn" runat="server" />
      <asp:Label id="kudfLabel1" runat="server" />
      <asp:TextBox id="kudf1fld" runat="server" />
      <asp:Button id="kudf1btn" runat="server" />
      <asp:Label id="kudfLabel2" runat="server" />
      <asp:TextBox id="kudf2fld" runat="server" />
      <asp:Button id="kudf2btn" runat="server" />
      <asp:Label id="kudfLabel3" runat="server" />
      <asp:TextBox id="kudf3fld" runat="server" />
      <asp:Button id="kudf3btn" runat="server" />
      <asp:Label id="kudfLabel4" runat="server" />
      <asp:TextBox id="kudf4fld" runat="server" />
      <asp:Button id="kudf4btn" runat="server" />
      <asp:Label id="kudfLabel5" runat="server" />
      <asp:TextBox id="kudf5fld" runat="server" />
      <asp:Button id="kudf5btn" runat="server" />
      <asp:Label id="kudfLabel6" runat="server" />
      <asp:TextBox id="kudf6fld" runat="server" />
      <asp:Button id="kudf6btn" runat="server" />
      <asp:Label id="kudfLabel7" runat="server" />
      <asp:TextBox id="kudf7fld" runat="server" />
      <asp:Button id="kudf7btn" runat="server" />
    </asp:Panel>
    <asp:Label id="labelStatus" runat="server" />
    <asp:TextBox id="fieldStatus" runat="server" />
    <asp:Label id="labelRevenueCurrency" runat="server" />
    <asp:DropDownList id="fieldRevenueCurrency" runat="server" />
    <asp:Label id="labelStartDate" runat="server" />
    <asp:TextBox id="fieldStartDate" runat="server" />
    <asp:PlaceHolder id="StartDateCalendarButton" runat="server" />
    <asp:Label id="labelEditCloseDate" runat="server" />
    <asp:TextBox id="fieldEditCloseDate" runat="server" />
    <asp:PlaceHolder id="CloseDateCalendarButton" runat="server" />
    <asp:Label id="labelNextAction" runat="server" />
    <asp:DropDownList id="fieldNextAction" runat="server" />
    <asp:Label id="labelEditRevenue" runat="server" />
    <asp:TextBox id="fieldEditRevenue" runat="server" />
    <asp:Label id="labelCost" runat="server" />
    <asp:TextBox id="fieldCost" runat="server" />
    <asp:Label id="labelSalesTeam" runat="server" />
    <asp:DropDownList id="fieldSalesTeam" runat="server" AutoPostBack="true" />
    <asp:Label id="labelOwner" runat="server" />
    <asp:DropDownList id="fieldOwner" runat="server" />
  </asp:Panel>
</asp:Panel>
<asp:Panel id="panelViewUDFs" runat="server"><iframe id="ifrUDFs" width="100%" height="300" frameborder="0"></iframe></asp:Panel>
<asp:Panel id="panelSales" runat="server">
  <asp:RadioButtonList id="rbSelector" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbSelector_SelectedIndexChanged" />
  <input type="hidden" id="CurrentStrategyKey" runat="server" />
  <input type="hidden" id="IsScheduled" runat="server" />
  <iframe id="ifrActivs" width="100%" height="300" frameborder="0" style="display:none"></iframe>
</asp:Panel>
<asp:Panel id="panelCompPartns" runat="server">
  <input type="hidden" id="competitorKey" runat="server" />
  <input type="hidden" id="partnerKey" runat="server" />
  <asp:ListBox id="listCompetitors" runat="server" AutoPostBack="true" />
  <asp:Button id="btnAssignCompetitor" runat="server" OnClick="btnAssignCompetitor_Click" />
  <asp:Button id="btnUnassignCompetitor" runat="server" OnClick="btnUnassignCompetitor_Click" />
  <asp:TextBox id="txtCommentsCompetitor" runat="server" />
  <asp:ListBox id="listPartners" runat="server" AutoPostBack="true" />
  <asp:Button id="btnAssignPartner" runat="server" OnClick="btnAssignPartner_Click" />
  <asp:Button id="btnUnassignPartner" runat="server" OnClick="btnUnassignPartner_Click" />
  <asp:TextBox id="txtCommentsPartner" runat="server" />
</asp:Panel>
<asp:Panel id="panelStatus" runat="server">
  <input type="hidden" id="hidStatus" runat="server" />
  <input type="hidden" id="hidAlreadyClosed" runat="server" />
  <input type="hidden" id="hidCloseDate" runat="server" />
  <input type="hidden" id="hidPreviousComment" runat="server" />
  <label><input type="radio" name="oppStatus" value="0" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "0" ? " checked" : "" %> /><%= interfaceStringNew %></label>
  <label><input type="radio" name="oppStatus" value="6" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "6" ? " checked" : "" %> /><%= interfaceStringUpdated %></label>
  <label><input type="radio" name="oppStatus" value="3" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "3" ? " checked" : "" %> /><%= interfaceStringInProgress %></label>
  <label><input type="radio" name="oppStatus" value="1" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "1" ? " checked" : "" %> /><%= interfaceStringWon %></label>
  <label><input type="radio" name="oppStatus" value="4" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "4" ? " checked" : "" %> /><%= interfaceStringLostTo %></label>
  <label><input type="radio" name="oppStatus" value="2" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "2" ? " checked" : "" %> /><%= interfaceStringAbandoned %></label>
  <label><input type="radio" name="oppStatus" value="5" onclick="document.getElementById('<%= hidStatus.ClientID %>').value=this.value"<%= hidStatus.Value == "5" ? " checked" : "" %> /><%= interfaceStringSuspended %></label>
  <asp:Label id="labelCreatedDate" runat="server" />
  <asp:Label id="fieldCreatedDate" runat="server" />
  <asp:Label id="labelCloseDate" runat="server" />
  <asp:Label id="fieldCloseDate" runat="server" />
  <asp:Label id="labelRevenue" runat="server" />
  <asp:TextBox id="fieldRevenue" runat="server" />
  <asp:DropDownList id="dropdownCompetitors" runat="server" />
  <asp:Label id="labelCompletionDate" runat="server" />
  <asp:TextBox id="fieldCompletionDate" runat="server" />
  <asp:Label id="labelReason" runat="server" />
  <asp:DropDownList id="fieldReason" runat="server" />
  <asp:Label id="labelComment" runat="server" />
  <asp:TextBox id="fieldComment" runat="server" />
</asp:Panel>
<asp:PlaceHolder id="scriptHolder" runat="server" />
