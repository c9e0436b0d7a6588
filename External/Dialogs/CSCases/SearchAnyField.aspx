<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.SearchAnyField" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringCaseDetails %></p>
<p><%= interfaceStringCaseDescription %></p>
<p><%= interfaceStringNum %></p>
<p><%= interfaceStringType %></p>
<p><%= interfaceStringSubj %></p>
<p><%= interfaceStringDescription %></p>
<p><%= interfaceStringProduct %></p>
<p><%= interfaceStringCategory %></p>
<p><%= interfaceStringPriority %></p>
<p><%= interfaceStringSeverity %></p>
<p><%= interfaceStringStatus %></p>
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="sUdfName" runat="server" />
<input type="hidden" id="sProductValue" runat="server" />
<input type="hidden" id="sCategoryValue" runat="server" />
<input type="hidden" id="keyValue" runat="server" />
<asp:TextBox id="txtCaseNumber" runat="server" />
<asp:DropDownList id="cmbCaseType" runat="server" />
<asp:Table id="tableDetails" runat="server" />
<asp:TextBox id="txtSubject" runat="server" />
<asp:TextBox id="txtDescription" runat="server" />
<asp:TextBox id="txtProduct" runat="server" />
<asp:Button id="btnProduct" runat="server" />
<asp:TextBox id="txtCategory" runat="server" />
<asp:Button id="btnCategory" runat="server" />
<asp:DropDownList id="cmbPriority" runat="server" />
<asp:DropDownList id="cmbSeverity" runat="server" />
<asp:DropDownList id="cmbStatus" runat="server" />
<asp:Table id="tableDescription" runat="server" />
<asp:Button id="btnOK1" runat="server" />
<asp:Button id="btnCancel1" runat="server" />
<asp:Table id="TableButtonsInfo" runat="server" />
<asp:Table id="TableCaseInfo" runat="server" />
<asp:Panel id="panelInfo" runat="server" />
<asp:Panel id="panelButtons" runat="server" />
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
<asp:Table runat="server"><asp:TableRow id="DetTitleRow" runat="server" /><asp:TableRow id="DescTitleRow" runat="server" /></asp:Table>
</form>
</body>
</html>
