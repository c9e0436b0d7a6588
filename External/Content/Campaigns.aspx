<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.Campaigns" %>
<%@ Register TagPrefix="max" TagName="header" Src="~/header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head>
<title>Campaigns</title>
<link rel="stylesheet" type="text/css" href="../Styles/portal.css" />
<script type="text/javascript" src="../Scripts/portal.js"></script>
</head>
<body>
<form runat="server">
<max:header id="hdr" runat="server" />
<div id="ddmenulist0" class="ddmenulist">
<div id="ddDeleteCamp" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; maxMenuCommand('ddDeleteCamp')"></div>
<div id="ddmenucmd005" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('all')"></div>
<div id="ddmenucmd006" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('none')"></div>
<div id="ddmenucmd007" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('invert')"></div>
</div>
<div id="ddmenulist1" class="ddmenulist">
<div id="VIEW_COLUMNSETUP" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/ColumnSetups.aspx?windowmode=4', 520, 460, 'VIEW_COLUMNSETUP')"></div>
</div>
<mx:MaxGridBase id="campaigns" runat="server" />
</form>
</body>
</html>
