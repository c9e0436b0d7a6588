<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.CSCases" %>
<%@ Register TagPrefix="max" TagName="header" Src="~/header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head>
<title>Customer Service</title>
<link rel="stylesheet" type="text/css" href="../Styles/portal.css" />
<script type="text/javascript" src="../Scripts/portal.js"></script>
</head>
<body>
<form runat="server">
<max:header id="hdr" runat="server" />
<div id="ddmenulist0" class="ddmenulist"></div>
<div id="ddmenulist1" class="ddmenulist">
<div id="ddSearchAny" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/CSCases/SearchAnyField.aspx', 560, 480, 'ddSearchAny')"></div>
</div>
<mx:MaxGridBase id="cases" runat="server" />
</form>
</body>
</html>
