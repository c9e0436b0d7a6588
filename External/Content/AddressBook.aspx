<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.AddressBook" %>
<%@ Register TagPrefix="max" TagName="header" Src="~/header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head>
<title>Address Book</title>
<link rel="stylesheet" type="text/css" href="../Styles/portal.css" />
<script type="text/javascript" src="../Scripts/portal.js"></script>
</head>
<body>
<form runat="server">
<max:header id="hdr" runat="server" />
<div id="ddmenulist0" class="ddmenulist">
<div id="EDIT_ADDCOMPANYLEAD" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=AddressBook&amp;entryType=Valraria.Data.Company&amp;isLead=1', 680, 570, 'REFRESH')"></div>
<div id="EDIT_ADDINDIVIDUALLEAD" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=AddressBook&amp;entryType=Valraria.Data.Individual&amp;isLead=1', 680, 570, 'REFRESH')"></div>
<div id="EDIT_ADDCONTACTLEAD" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; menuDialog('../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=AddressBook&amp;masterkey=' + MG2_getCurrentxKey('') + '&amp;isLead=1', 680, 570, 'REFRESH')"></div>
<div id="ddmenucmd008" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('all')"></div>
<div id="ddmenucmd009" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('none')"></div>
<div id="ddmenucmd010" runat="server" class="ddmenucmd" onclick="menuOn(this) &amp;&amp; gridSelect('invert')"></div>
</div>
<div id="ddmenulist1" class="ddmenulist">
<div id="ddmenucmd201" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd202" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd203" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd204" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd205" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd206" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd207" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd208" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd209" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd210" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd211" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd212" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd213" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd214" runat="server" class="ddmenucmd"></div>
<div id="ddmenucmd215" runat="server" class="ddmenucmd"></div>
</div>
<mx:MaxGridBase id="abGrid" runat="server" />
</form>
</body>
</html>
