<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ArticleSearch" %>
<html>
<head><title>ArticleSearch</title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringPhrase %></p>
<p><%= interfaceStringSearchOption %></p>
<p><%= interfaceStringSearchOptionEnable %></p>
<p><%= interfaceStringSearchArtBody %></p>
<span id="pageTitle" runat="server"></span>
<asp:TextBox id="txtArticleNumber" runat="server" />
<asp:DropDownList id="cmbFileType" runat="server" />
<asp:DropDownList id="cmbCreator" runat="server" />
<asp:TextBox id="txtLastModified" runat="server" />
<asp:Table id="tableDetails" runat="server" />
<asp:TextBox id="txtTitle" runat="server" />
<asp:TextBox id="txtKeywords" runat="server" />
<asp:DropDownList id="cmbProduct" runat="server" />
<asp:DropDownList id="cmbCategory" runat="server" />
<asp:Table id="tableDescription" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:Panel id="panelDetailedSearch" runat="server" />
<asp:TextBox id="txtPhrase" runat="server" />
<asp:RadioButtonList id="rblSearchOptions" runat="server" />
<asp:CheckBox id="chkSearchBody" runat="server" />
<asp:Button id="btnOK" runat="server" />
<asp:Button id="btnCancel" runat="server" />
<asp:Table id="tablePhrase" runat="server" />
<asp:Table id="tblPhraseMain" runat="server" />
<asp:Panel id="panelPhraseSearch" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Table runat="server"><asp:TableRow id="DetTitleRow" runat="server" /><asp:TableRow id="DescTitleRow" runat="server" /></asp:Table>
</form>
</body>
</html>
