<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.MyWorkDay.MyWorkDay" %>
<%@ Register TagPrefix="max" TagName="header" Src="~/header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head>
<title>My Work Day</title>
<link rel="stylesheet" type="text/css" href="../Styles/portal.css" />
<script type="text/javascript" src="../Scripts/portal.js"></script>
</head>
<body>
<form runat="server">
<max:header id="hdr" runat="server" />
<asp:PlaceHolder id="phNewsFrame" runat="server"><iframe id="newsFrame" src="MyWorkDay/mwdannouncements.aspx" width="100%" height="300" frameborder="0"></iframe></asp:PlaceHolder>
<asp:PlaceHolder id="phEventsFrame" runat="server"><iframe id="eventsFrame" src="MyWorkDay/mwdappointments.aspx" width="100%" height="300" frameborder="0"></iframe></asp:PlaceHolder>
</form>
</body>
</html>
