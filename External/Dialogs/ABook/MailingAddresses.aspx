<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ABook.MailingAddresses" %>
<html>
<head><title>Mailing addresses</title>
<script type="text/javascript">
function openMailingAddress(key, mode) {
  var list = document.getElementById('AddressesListBox');
  var addr = list && list.selectedIndex >= 0 ? list.options[list.selectedIndex].value : '';
  var result = window.showModalDialog('MailingAddress.aspx?entrykey=' + key + '&Mode=' + mode + '&addresskey=' + encodeURIComponent(addr), window, 'dialogWidth:420px; dialogHeight:320px;');
  return result == '1';
}
function changePreview() {
  var list = document.getElementById('AddressesListBox');
  if (list.selectedIndex >= 0 && typeof addressDetails != 'undefined')
    document.getElementById('SelectedMATextBox').innerHTML = addressDetails[list.selectedIndex];
}
function ConfirmDeletion(message) { return confirm(message); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentSelectedIndex" runat="server" />
<input type="hidden" id="CurrentSelectedAddress" runat="server" />
<input type="hidden" id="SelectedAddress" runat="server" />
<input type="hidden" id="SelectedAddressIndex" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Label id="Label1" runat="server" />
<asp:Table id="CorrespondenceTable" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server"><asp:CheckBox id="ReceivesMailCheckBox" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Label id="Label2" runat="server" />
<asp:Table id="Table2" runat="server">
<asp:TableRow id="Tablerow1" runat="server"><asp:TableCell runat="server"><asp:ListBox id="AddressesListBox" runat="server" Rows="6" /></asp:TableCell>
<asp:TableCell runat="server"><asp:Button id="AddButton" runat="server" /><br /><asp:Button id="ModifyButton" runat="server" /><br /><asp:Button id="DeleteButton" runat="server" /><br /><asp:Button id="SelectButton" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Literal id="Literal1" runat="server" />
<asp:Table id="Table2x" runat="server"><asp:TableRow runat="server"><asp:TableCell id="SelectedMATextBox" runat="server" /></asp:TableRow></asp:Table>
<asp:Table id="Table3" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server"><asp:CheckBox id="UseCompanyNameCheckBox" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Button id="btnOk" runat="server" /> <asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
