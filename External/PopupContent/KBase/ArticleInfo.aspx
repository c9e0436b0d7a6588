<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.PopupContent.KBase.AricleInfo" %>
<html>
<head><title></title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="sUdfName" runat="server" />
<input type="hidden" id="sProductValue" runat="server" />
<input type="hidden" id="sCategoryValue" runat="server" />
<input type="hidden" id="keyValue" runat="server" />
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
<asp:Table runat="server"><asp:TableRow id="DetTitleRow" runat="server" /></asp:Table>
<asp:TextBox id="txtArticleNumber" runat="server" />
<asp:TextBox id="txtFileType" runat="server" />
<asp:TextBox id="txtCreator" runat="server" />
<asp:TextBox id="txtLastModified" runat="server" />
<asp:Table id="tableDetails" runat="server" />
<asp:Table runat="server"><asp:TableRow id="DescTitleRow" runat="server" /></asp:Table>
<asp:TextBox id="txtTitle" runat="server" />
<asp:TextBox id="txtKeywords" runat="server" />
<asp:TextBox id="txtProduct" runat="server" />
<asp:Button id="btnProduct" runat="server" Text="btnProduct" />
<asp:TextBox id="txtCategory" runat="server" />
<asp:Button id="btnCategory" runat="server" Text="btnCategory" />
<asp:Table id="tableDescription" runat="server" />
<asp:TextBox id="txtArticle" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="ArticleContentCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table id="TableArticleContent" runat="server" />
<asp:Button id="btnCancel2" runat="server" Text="btnCancel2" />
<asp:Table runat="server"><asp:TableRow id="ButtonRowContent" runat="server" /></asp:Table>
<asp:Table id="TableButtonsContent" runat="server" />
<asp:Button id="btnDownLoad" runat="server" Text="btnDownLoad" />
<asp:Button id="btnCancel1" runat="server" Text="btnCancel1" />
<asp:Table id="TableButtonsInfo" runat="server" />
<asp:Table id="TableArticleInfo" runat="server" />
<asp:Panel id="panelInfo" runat="server"></asp:Panel>
<asp:Panel id="panelButtons" runat="server"></asp:Panel>
</form>
</body>
</html>
