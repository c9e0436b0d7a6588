<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.AdminDialogs.QInfo" %>
<html>
<head><title></title>
<script type="text/javascript">
// Delete: the group's links are listed for deleting.
function deleteLinks() {
  switchLeftMenu(document.getElementById("groupID").value, document.getElementById("groupName").value, "delLink", "Del", "");
}
</script>
</head>
<body>
<form runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="selKey" runat="server" />
<input type="hidden" id="linkID" runat="server" />
<input type="hidden" id="groupID" runat="server" />
<input type="hidden" id="groupName" runat="server" />
<input type="hidden" id="currAction" runat="server" />
<input type="hidden" id="selTopMenu" runat="server" />
<input type="hidden" id="editAction" runat="server" />
<input type="hidden" id="leadPos" runat="server" />
<input type="hidden" id="curMode" runat="server" />
<input type="hidden" id="linkIDlist" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TopLeftCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="TopMenuCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow id="TopRow" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="MenuTableLeftCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Image id="btnAddLink" runat="server" />
<asp:Image id="btnDelLink" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="CornerMenuCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow id="MenuRow" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="GridHeader" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="LeftMenuCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Content" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow id="MainRow" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="BottomLeft" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="BottomRightCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow id="BottomRow" runat="server" /></asp:Table>
<asp:Table id="MainTable" runat="server" />
<asp:Panel id="panelView" runat="server"></asp:Panel>
<asp:ImageButton id="btnClose" runat="server" ImageUrl="~/images/buttons/btnClose.gif" AlternateText="Close" ToolTip="Close" />
<asp:Label id="Label1" runat="server" />
<asp:Label id="txtLabel" runat="server" />
<asp:Label id="txtUDFLabel" runat="server" />
<asp:TextBox id="txtName" runat="server" />
<asp:DropDownList id="cbUDF" runat="server" />
<asp:Image id="btnSave" runat="server" />
<asp:Image id="btnCancel" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="panelEdit" runat="server"></asp:Panel>
<asp:Label id="chkLabel" runat="server" />
</form>
</body>
</html>
