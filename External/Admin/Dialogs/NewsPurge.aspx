<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Admin.NewsPurge" %>
<html>
<head>
<title>Purge news</title>
<script type="text/javascript">function PresaveConfirm() { return confirm("Purge the chosen stories?"); }</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currMode" runat="server" />
<asp:Panel id="Panel1" runat="server">
<asp:Table id="Table1" runat="server" />
<asp:RadioButtonList id="rbOperation" runat="server">
<asp:ListItem Value="0" Selected="True">Hide the stories</asp:ListItem>
<asp:ListItem Value="1">Delete the stories</asp:ListItem>
</asp:RadioButtonList>
Older than <asp:TextBox id="txtDays" runat="server" /> days
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDays" ErrorMessage="*" />
<asp:CompareValidator id="Comparevalidator1" runat="server" ControlToValidate="txtDays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="*" />
<asp:CompareValidator id="Comparevalidator2" runat="server" ControlToValidate="txtDays" Operator="GreaterThanEqual" ValueToCompare="0" Type="Integer" ErrorMessage="*" />
<asp:CompareValidator id="Comparevalidator4" runat="server" ControlToValidate="txtDays" Operator="LessThan" ValueToCompare="100000" Type="Integer" ErrorMessage="*" />
with importance <asp:CheckBoxList id="ckblImportanceValues" runat="server" />
<asp:ImageButton id="btnSave" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
</asp:Panel>
</form>
</body>
</html>
