<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ValueSetTableDlg" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringPageTitle %></title></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="dlgResult" runat="server" />
    <input type="hidden" id="dlgShowHidden" runat="server" />
    <p><%# interfaceStringFld %> <asp:Label id="FieldName" runat="server" /></p>
    <p><%# interfaceStringSearchCondition %></p>
    <asp:RadioButtonList id="SearchConditions" runat="server" />
    <p><%# interfaceStringValToSearch %></p>
    <asp:PlaceHolder id="IFramePlaceHolder" runat="server" />
    <asp:ListBox id="ValuesList" runat="server" />
    <asp:CheckBox id="ckSearchNoVal" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
