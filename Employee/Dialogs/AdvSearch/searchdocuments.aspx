<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.SearchDocuments" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringPageTitle %></title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel id="panelDocumentSearch" runat="server">
<p><%# interfaceStringSearchOptions %></p>
<asp:Table id="Table1" runat="server">
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%# interfaceStringTextInDoc %></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="txtText" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%# interfaceStringName %></asp:TableCell><asp:TableCell runat="server"><asp:TextBox id="txtDocName" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%# interfaceStringCategory %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList id="cmbDocCategory" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%# interfaceStringCreator %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList id="cmbCreator" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%# interfaceStringOwner %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList id="cmbOwner" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow id="DateRangeRow" runat="server"><asp:TableCell runat="server"><%# interfaceStringDateRange %></asp:TableCell><asp:TableCell runat="server">
    <%# interfaceStringFrom %> <asp:TextBox id="txtFromDate" runat="server" /><span id="dateButton1"><asp:PlaceHolder id="CalendarPopup1" runat="server" /></span>
    <%# interfaceStringUntil %> <asp:TextBox id="txtUntilDate" runat="server" /><span id="dateButton2"><asp:PlaceHolder id="CalendarPopup2" runat="server" /></span>
    <asp:CheckBox id="chkSearchAllDates" runat="server" /> <%# interfaceStringAllDates %>
  </asp:TableCell></asp:TableRow>
  <asp:TableRow id="SizeRow" runat="server"><asp:TableCell runat="server"><%# interfaceStringSize %></asp:TableCell><asp:TableCell runat="server"><%# interfaceStringSizeLargerThan %> <asp:TextBox id="txtMinSize" runat="server" /> <%# interfaceStringSizeUnit %></asp:TableCell></asp:TableRow>
</asp:Table>
<p><%# interfaceStringFindMatching %></p>
<asp:CheckBoxList id="cklistTypes" runat="server" />
<asp:Table id="Table5" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server"><p><%# interfaceStringModifiyCurrList %></p><asp:RadioButtonList id="ModifyCurrentListOptions" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Table id="LeadsOptionsTable" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server"><p><%# interfaceStringLeadOptions %></p><asp:RadioButtonList id="rbLeadsOptions" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<asp:Button id="btnOK" runat="server" />
<asp:Button id="btnCancel" runat="server" />
</form>
</body>
</html>
