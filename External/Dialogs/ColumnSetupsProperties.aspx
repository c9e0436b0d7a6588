<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ColumnSetupProperties" %>
<%@ Register TagPrefix="mx1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<html>
<head><title>ColumnSetupProperties</title>
<script type="text/javascript" src="../Scripts/dialogs.js"></script>
<script type="text/javascript">
// Merge field: the field chosen from the record kind's fields (window mode) goes into the column's text.
function callMergeFieldDlg(windowMode) {
  var field = openDialog("MergeFieldList.aspx?ownertype=" + windowMode, 300, 440);
  var text = GBI("txtTemplate");
  if (field && field != "sessionexpired" && text) text.value += "{" + field + "}";
}
</script>
</head>
<body>
<form id="ColumnSetupsProperties" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:Label id="Label2" runat="server" />
<asp:TextBox id="txtName" runat="server" />
<asp:Label id="Label3" runat="server" />
<asp:TextBox id="txtDescription" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:Label id="Label5" runat="server" />
<asp:Label id="Label4" runat="server" />
<asp:DropDownList id="ddlOwner" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table9" runat="server" />
<asp:Label id="Label6" runat="server" />
<asp:Button id="btnTabEdit" runat="server" />
<asp:Button id="btnTabPreview" runat="server" />
<asp:Label id="Label8" runat="server" />
<asp:Label id="Label7" runat="server" />
<asp:ImageButton id="MoveUpButton" runat="server" />
<asp:ImageButton id="MoveDownButton" runat="server" />
<asp:Table id="Table11" runat="server" />
<asp:ListBox id="cbColumnList" runat="server" />
<asp:Button id="AddButton" runat="server" />
<asp:Button id="DeleteButton" runat="server" />
<asp:Label id="Label9" runat="server" />
<asp:Button id="MergeButton" runat="server" />
<asp:TextBox id="txtTemplate" runat="server" />
<asp:Label id="Label10" runat="server" />
<asp:TextBox id="txtHeader" runat="server" />
<asp:Label id="Label11" runat="server" />
<asp:TextBox id="txtWidth" runat="server" />
<asp:Table id="Table8" runat="server" />
<asp:Table id="Table7" runat="server" />
<asp:Panel id="panelEdit" runat="server" />
<mx1:MaxGridBase id="previewGrid" runat="server" />
<span id="gridframe" runat="server"></span>
<asp:Panel id="panelPreview" runat="server" />
<asp:Panel id="panelMain" runat="server" />
<asp:Table id="Table6" runat="server" />
<asp:Table id="Table5" runat="server" />
<asp:Button id="OkButton" runat="server" />
<asp:Button id="CancelButton" runat="server" />
<asp:Table id="Table2" runat="server" />
</form>
</body>
</html>
