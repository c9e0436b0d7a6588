<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EntryPicker" %>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringEntriesAvailable %></p>
<p><%= interfaceStringSearching %></p>
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currentKey" runat="server" />
<asp:RadioButtonList id="searchForEntry" runat="server" />
<asp:CheckBox id="ignoreLeads" runat="server" />
<asp:CheckBox id="partnersOnly" runat="server" />
<asp:Button id="searchButton" runat="server" />
<asp:Label id="labelForGrid" runat="server" />
<asp:DataGrid id="contactGrid" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
</form>
</body>
</html>
