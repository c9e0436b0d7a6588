<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.CaseWizard" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="CaseWizardForm" runat="server">
<p><%= interfaceStringWhatHappened %></p>
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="CurrentPage" runat="server" value="0" />
<input type="hidden" id="CurrentMode" runat="server" />
<asp:Label id="lblStep" runat="server" />
<asp:DropDownList id="cmbOrigin" runat="server" />
<asp:DropDownList id="cmbType" runat="server" />
<asp:DropDownList id="cmbProduct" runat="server" />
<asp:DropDownList id="cmbCategory" runat="server" />
<asp:DropDownList id="cmbPriority" runat="server" />
<asp:DropDownList id="cmbSeverity" runat="server" />
<asp:DropDownList id="cmbUdf1" runat="server" />
<asp:DropDownList id="cmbUdf2" runat="server" />
<asp:DropDownList id="cmbUdf3" runat="server" />
<asp:Table id="TableStart" runat="server" />
<asp:Panel id="panelStart" runat="server" />
<asp:TextBox id="txtSummary" runat="server" />
<asp:TextBox id="txtDescription" runat="server" />
<asp:TextBox id="txtDescription2" runat="server" />
<asp:Table id="Table8" runat="server" />
<asp:Panel id="panelDescription" runat="server" />
<asp:TextBox id="txtFinish" runat="server" />
<asp:TextBox id="txtFinalDesc" runat="server" />
<asp:Panel id="panelFinish" runat="server" />
<asp:Button id="btnPrevious" runat="server" />
<asp:Button id="btnNext" runat="server" />
<asp:Button id="btnFinish" runat="server" />
<asp:Button id="btnCancel" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="panelButtons" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowOriginLabel" runat="server" /><asp:TableRow id="rowTypeLabel" runat="server" /><asp:TableRow id="rowProductLabel" runat="server" /><asp:TableRow id="rowCategoryLabel" runat="server" /><asp:TableRow id="rowPriorityLabel" runat="server" /><asp:TableRow id="rowSeverityLabel" runat="server" /><asp:TableRow id="rowUdf1" runat="server" /><asp:TableRow id="rowUdf2" runat="server" /><asp:TableRow id="rowUdf3" runat="server" /><asp:TableRow id="rowDescription1Label" runat="server" /><asp:TableRow id="rowDescription1Text" runat="server" /><asp:TableRow id="rowDescription2Label" runat="server" /><asp:TableRow id="rowDescription2Text" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="cellOriginLabel" runat="server" /><asp:TableCell id="cellTypeLabel" runat="server" /><asp:TableCell id="cellProductLabel" runat="server" /><asp:TableCell id="cellCategoryLabel" runat="server" /><asp:TableCell id="cellPriorityLabel" runat="server" /><asp:TableCell id="cellSeverityLabel" runat="server" /><asp:TableCell id="cellUdf1" runat="server" /><asp:TableCell id="cellUdf2" runat="server" /><asp:TableCell id="cellUdf3" runat="server" /><asp:TableCell id="cellSubjectLabel" runat="server" /><asp:TableCell id="cellDescription1Label" runat="server" /><asp:TableCell id="cellDescription2Label" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
