<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.CaseWizard" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript">
// Next and Previous: the step to show is posted with the button.
function SetCurrPage(page, finish) { document.getElementById("CurrentPage").value = page; }
// Finish: the summary step is posted as it is and the case is saved.
function onFinish() { }
</script>
</head>
<body>
<form id="CaseWizardForm" runat="server">
<span id="pageTitle" runat="server"></span>
<p><%= interfaceStringWhatHappened %></p>
<input type="hidden" id="CurrentPage" runat="server" value="0" />
<input type="hidden" id="CurrentMode" runat="server" />
<p><asp:Label id="lblStep" runat="server" /></p>
<asp:Panel id="panelStart" runat="server">
<asp:Table id="TableStart" runat="server">
<asp:TableRow id="rowOriginLabel" runat="server"><asp:TableCell id="cellOriginLabel" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbOrigin" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowTypeLabel" runat="server"><asp:TableCell id="cellTypeLabel" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbType" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowProductLabel" runat="server"><asp:TableCell id="cellProductLabel" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbProduct" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowCategoryLabel" runat="server"><asp:TableCell id="cellCategoryLabel" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbCategory" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowPriorityLabel" runat="server"><asp:TableCell id="cellPriorityLabel" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbPriority" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowSeverityLabel" runat="server"><asp:TableCell id="cellSeverityLabel" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbSeverity" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowUdf1" runat="server"><asp:TableCell id="cellUdf1" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbUdf1" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowUdf2" runat="server"><asp:TableCell id="cellUdf2" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbUdf2" runat="server" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowUdf3" runat="server"><asp:TableCell id="cellUdf3" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="cmbUdf3" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
<asp:Panel id="panelDescription" runat="server">
<asp:Table id="Table8" runat="server">
<asp:TableRow runat="server"><asp:TableCell id="cellSubjectLabel" runat="server" /></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell runat="server"><asp:TextBox id="txtSummary" runat="server" Columns="60" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowDescription1Label" runat="server"><asp:TableCell id="cellDescription1Label" runat="server" /></asp:TableRow>
<asp:TableRow id="rowDescription1Text" runat="server"><asp:TableCell runat="server"><asp:TextBox id="txtDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></asp:TableCell></asp:TableRow>
<asp:TableRow id="rowDescription2Label" runat="server"><asp:TableCell id="cellDescription2Label" runat="server" /></asp:TableRow>
<asp:TableRow id="rowDescription2Text" runat="server"><asp:TableCell runat="server"><asp:TextBox id="txtDescription2" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
<asp:Panel id="panelFinish" runat="server">
<asp:TextBox id="txtFinish" runat="server" TextMode="MultiLine" Rows="12" Columns="60" ReadOnly="true" />
<asp:TextBox id="txtFinalDesc" runat="server" TextMode="MultiLine" style="display:none" />
</asp:Panel>
<asp:Panel id="panelButtons" runat="server">
<asp:Table id="Table1" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
<asp:Button id="btnPrevious" runat="server" />
<asp:Button id="btnNext" runat="server" />
<asp:Button id="btnFinish" runat="server" />
<asp:Button id="btnCancel" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</form>
</body>
</html>
