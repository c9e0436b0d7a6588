<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.CSCasesAdmin" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Table id="Table2" runat="server" />
<asp:CheckBox id="chkAllowViewAll" runat="server" />
<asp:CheckBox id="chkAllowAdding" runat="server" />
<asp:DropDownList id="cbNoteCategory" runat="server" />
<asp:DropDownList id="cbDocCategory" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table6" runat="server" />
<asp:DropDownList id="cbInitialQueue" runat="server" />
<asp:DropDownList id="cbInitialAssignedTo" runat="server" />
<asp:DropDownList id="cbInitialOwner" runat="server" />
<asp:DropDownList id="cbInitialOrigin" runat="server" />
<asp:DropDownList id="cbInitialStatus" runat="server" />
<asp:Table id="Table7" runat="server" />
<asp:CheckBoxList id="cklistKeyFieldLists" runat="server" />
<asp:Table id="Table5" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:ImageButton id="btnOK" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="Panel1" runat="server"></asp:Panel>
</form>
</body>
</html>
