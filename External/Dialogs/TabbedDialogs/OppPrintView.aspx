<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.OppPrintView" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringPrint %></p>
<p><%= interfaceStringDescription %></p>
<p><%= interfaceStringAnalysis %></p>
<p><%= interfaceStringKeyFldFor %></p>
<p><%= interfaceStringDetails %></p>
<p><%= interfaceStringCreationCloseDate %></p>
<p><%= interfaceStringCurrWorkingStatus %></p>
<p><%= interfaceStringCompDetails %></p>
<span id="pageTitle" runat="server"></span>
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
<asp:DropDownList id="ddKeyFields" runat="server" />
<asp:Label id="labelKeyFields" runat="server" />
<asp:Label id="labelOpportunityDetails" runat="server" />
<asp:Panel id="panelViewBasicInfo" runat="server" />
<input type="hidden" id="hidStatus" runat="server" />
<input type="hidden" id="hidAlreadyClosed" runat="server" />
<input type="hidden" id="hidCloseDate" runat="server" />
<asp:Label id="labelCreatedDate" runat="server" />
<asp:Label id="fieldCreatedDate" runat="server" />
<asp:Label id="labelCloseDate" runat="server" />
<asp:Label id="fieldCloseDate" runat="server" />
<asp:Label id="labelStatus" runat="server" />
<asp:Label id="fieldStatus" runat="server" />
<asp:Label id="labelCompletionDate" runat="server" />
<asp:TextBox id="fieldCompletionDate" runat="server" />
<asp:Label id="labelReason" runat="server" />
<asp:DropDownList id="fieldReason" runat="server" />
<asp:Label id="labelComment" runat="server" />
<asp:TextBox id="fieldComment" runat="server" />
<asp:Panel id="panelStatus" runat="server" />
</form>
</body>
</html>
