<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.MergeFieldList" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript">
function displayField(id, name) { window.returnValue = id + '|' + name; if (window.opener && window.opener.mergeFieldSelected) window.opener.mergeFieldSelected(id, name); window.close(); }
</script>
</head>
<body>
<form id="FieldsList" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Panel id="LoadingPanel" runat="server"><span id="lblWait" runat="server"></span></asp:Panel>
<asp:Panel id="TreeViewPanel" runat="server"><asp:TreeView id="TreeViewControl" runat="server" /></asp:Panel>
</form>
</body>
</html>
