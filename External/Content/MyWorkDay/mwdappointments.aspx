<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.MyWorkDay.mwdAppointments" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="appToComplete" runat="server" />
<input type="hidden" id="forAllUsers" runat="server" />
<input type="hidden" id="forAllOccurences" runat="server" />
<asp:Label id="lblEvent" runat="server" />
<asp:TextBox id="txtFrom" runat="server" />
<asp:TextBox id="txtTo" runat="server" />
<asp:ImageButton id="btnRefresh" runat="server" ImageUrl="~/images/buttons/btnRefresh.gif" AlternateText="Refresh" ToolTip="Refresh" />
<asp:Label id="lblStatus" runat="server" />
<asp:DataGrid id="apptsGrid" runat="server" />
</form>
</body>
</html>
