<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.KBase.CaseArticleBrowse" %>
<%@ Register TagPrefix="mx1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head><title>CaseArticleBrowse</title>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label id="Label1" runat="server" />
<asp:Label id="labelArticleNumber" runat="server" />
<asp:TextBox id="fieldArticleNumber" runat="server" />
<asp:Label id="labelTitle" runat="server" />
<asp:TextBox id="fieldTitle" runat="server" />
<asp:Label id="labelKeywords" runat="server" />
<asp:TextBox id="fieldKeywords" runat="server" />
<asp:Label id="labelProduct" runat="server" />
<asp:TextBox id="fieldProduct" runat="server" />
<asp:Button id="btnProduct" runat="server" />
<asp:Label id="labelFileType" runat="server" />
<asp:DropDownList id="fieldFileType" runat="server" />
<asp:Label id="labelCategory" runat="server" />
<asp:TextBox id="fieldCategory" runat="server" />
<asp:Button id="btnCategory" runat="server" />
<asp:Label id="labelLastModified" runat="server" />
<asp:TextBox id="fieldLastModified" runat="server" />
<asp:Label id="labelStatus" runat="server" />
<asp:DropDownList id="fieldStatus" runat="server" />
<asp:Label id="labelCreator" runat="server" />
<asp:DropDownList id="fieldCreator" runat="server" />
<asp:Label id="labelOwner" runat="server" />
<asp:DropDownList id="fieldOwner" runat="server" />
<asp:Panel id="panelAdvanced" runat="server" />
<asp:Label id="labelSearchConditions" runat="server" />
<asp:RadioButtonList id="rbConditions" runat="server" />
<asp:Button id="btnSearch" runat="server" />
<asp:Button id="btnSearchMode" runat="server" />
<asp:Label id="labelResultsTitle" runat="server" />
<mx1:MaxGridBase id="articlesGrid" runat="server" />
<asp:Label id="fieldPreview" runat="server" />
<asp:Button id="btnDetails" runat="server" />
<asp:CheckBox id="chkPreview" runat="server" />
<asp:Button id="btnOK" runat="server" />
<asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
