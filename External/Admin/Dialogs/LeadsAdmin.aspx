<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.LeadsAdmin" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Table id="Table2" runat="server" />
<asp:DropDownList id="cbNoteCategory" runat="server" />
<asp:DropDownList id="cbDocCategory" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowLabelCompany" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldListsCompany" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowListCompany" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowLabelCompanyLead" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldListsCompanyLead" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowListCompanyLead" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowLabelIndividual" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldListsIndividual" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowListIndividual" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowLabelIndividualLead" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldListsIndividualLead" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowListIndividualLead" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowLabelContact" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldListsContact" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowListContact" runat="server" /></asp:Table>
<asp:Table runat="server"><asp:TableRow id="rowLabelContactLead" runat="server" /></asp:Table>
<asp:CheckBoxList id="cklistKeyFieldListsContactLead" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowListContactLead" runat="server" /></asp:Table>
<asp:Table id="Table5" runat="server" />
<asp:Table id="Table4" runat="server" />
<asp:ImageButton id="btnOK" runat="server" ImageUrl="~/images/buttons/btnOK.gif" AlternateText="OK" ToolTip="OK" />
<asp:ImageButton id="btnCancel" runat="server" ImageUrl="~/images/buttons/btnCancel.gif" AlternateText="Cancel" ToolTip="Cancel" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="Panel1" runat="server"></asp:Panel>
</form>
</body>
</html>
