<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.KBase.SearchAnyField" %>
<html>
<head><title><%= interfaceStringTitle %></title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringArtDetails %></p>
<p><%= interfaceStringArtDescription %></p>
<p><%= interfaceStringArtContent %></p>
<p><%= interfaceStringArtNum %></p>
<p><%= interfaceStringFileType %></p>
<p><%= interfaceStringCreator %></p>
<p><%= interfaceStringLastModify %></p>
<p><%= interfaceStringKeyword %></p>
<p><%= interfaceStringProduct %></p>
<p><%= interfaceStringCategory %></p>
<p><%= interfaceStringModifyCurrList %></p>
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="sUdfName" runat="server" />
<input type="hidden" id="sProductValue" runat="server" />
<input type="hidden" id="sCategoryValue" runat="server" />
<input type="hidden" id="keyValue" runat="server" />
<asp:TextBox id="txtArticleNumber" runat="server" />
<asp:DropDownList id="txtFileType" runat="server" />
<asp:DropDownList id="txtCreator" runat="server" />
<asp:TextBox id="txtLastModified" runat="server" />
<asp:Table id="tableDetails" runat="server" />
<asp:TextBox id="txtTitle" runat="server" />
<asp:TextBox id="txtKeywords" runat="server" />
<asp:TextBox id="txtProduct" runat="server" />
<asp:Button id="btnProduct" runat="server" />
<asp:TextBox id="txtCategory" runat="server" />
<asp:Button id="btnCategory" runat="server" />
<asp:Table id="tableDescription" runat="server" />
<asp:CompareValidator id="LastModifyDateValidator" runat="server" ControlToValidate="txtLastModified" Operator="DataTypeCheck" Type="Date" />
<asp:Button id="btnOK1" runat="server" />
<asp:Button id="btnCancel1" runat="server" />
<asp:Table id="TableButtonsInfo" runat="server" />
<asp:Table id="TableArticleInfo" runat="server" />
<asp:Panel id="panelInfo" runat="server" />
<asp:Panel id="panelButtons" runat="server" />
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
<asp:Table runat="server"><asp:TableRow id="DetTitleRow" runat="server" /><asp:TableRow id="DescTitleRow" runat="server" /></asp:Table>
</form>
</body>
</html>
