<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.KBase" %>
<%@ Register TagPrefix="max" TagName="header" Src="~/header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head>
<title>Knowledge Base</title>
<link rel="stylesheet" type="text/css" href="../Styles/portal.css" />
<script type="text/javascript" src="../Scripts/portal.js"></script>
</head>
<body>
<form runat="server">
<max:header id="hdr" runat="server" />
<div id="ddmenulist0" class="ddmenulist">
<div id="ddSearchAny" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/KBase/SearchAnyField.aspx', 560, 480, 'ddSearchAny')"></div>
<div id="ddSearchPhrase" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/ArticleSearch.aspx', 480, 320, 'ddSearchPhrase')"></div>
</div>
<mx:MaxGridBase id="articles" runat="server" />
</form>
</body>
</html>
