<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.Opportunities" %>
<%@ Register TagPrefix="max" TagName="header" Src="~/header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head>
<title>Opportunities</title>
<link rel="stylesheet" type="text/css" href="../Styles/portal.css" />
<script type="text/javascript" src="../Scripts/portal.js"></script>
</head>
<body>
<form runat="server">
<max:header id="hdr" runat="server" />
<div id="ddmenulist0" class="ddmenulist">
<%-- A new opportunity is for the address book's current entry (the page key manager's area 1), as the code expects. --%>
<script type="text/javascript">var currentEntryKey = "<%= HttpUtility.JavaScriptStringEncode(new Valraria.Web.UI.MaxPageKeyManager(this).GetKey(1)) %>";</script>
<div id="EDIT__ADDNEW" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=Opportunity&amp;masterKey=' + encodeURIComponent(currentEntryKey), 680, 570, 'REFRESH')"></div>
<div id="EDIT__DELETE" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; maxMenuCommand('EDIT__DELETE')"></div>
<div id="ddmenucmd008" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('all')"></div>
<div id="ddmenucmd009" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('none')"></div>
<div id="ddmenucmd010" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('invert')"></div>
</div>
<mx:MaxGridBase id="barabu" runat="server" />
</form>
</body>
</html>
