<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.contentUDFsView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
function selectUdfTreeNode(row) { row.style.backgroundColor = '#dde8f5'; }
function deselectUdfTreeNode(row) { row.style.backgroundColor = ''; }
</script>
<script type="text/javascript" src="../../Scripts/dialogs.js"></script>
</head>
<body>
  <form id="contentUDFListForm" runat="server">
    <asp:Table id="ContentTable" runat="server" Width="100%">
      <asp:TableRow runat="server">
        <asp:TableCell runat="server"><asp:Label id="lblColHeadField" runat="server" /></asp:TableCell>
        <asp:TableCell runat="server"><asp:Label id="lblColHeadValues" runat="server" /></asp:TableCell>
      </asp:TableRow>
      <asp:TableRow id="ContentRow" runat="server">
        <asp:TableCell id="TreeViewCell" runat="server" ColumnSpan="2">
          <asp:Table id="TreeViewTable" runat="server" Width="100%">
            <asp:TableRow runat="server">
              <asp:TableCell id="TreeViewControlCell" runat="server"><asp:TreeView id="UDFTreeView" runat="server" /></asp:TableCell>
            </asp:TableRow>
          </asp:Table>
        </asp:TableCell>
      </asp:TableRow>
    </asp:Table>
    <asp:CheckBox id="chkShowBlanks" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowBlanks_CheckedChanged" />
    <asp:CheckBox id="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
  </form>
</body>
</html>
