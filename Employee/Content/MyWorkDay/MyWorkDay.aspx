<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.MyWorkDay" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../../Header.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <div id="ddmenucmd001" runat="server"></div>
    <div id="ddmenucmd002" runat="server"></div>
    <div id="ddmenucmd003" runat="server"></div>
    <div id="ddmenucmd004" runat="server"></div>
    <div id="ACTION_TIMETASK" runat="server"></div>
  </form>
</body>
</html>
