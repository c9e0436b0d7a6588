<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ValueSetDlg" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringPageTitle %></title></head>
<body>
  <form id="Form1" runat="server">
    <h3 id="pageTitle" runat="server"></h3>
    <p><%# interfaceStringFld %> <asp:Label id="FieldName" runat="server" /></p>
    <p><%# interfaceStringValToSearch %></p>
    <asp:Label id="LabelFrom" runat="server" /> <asp:TextBox id="TextValueFrom" runat="server" />
    <asp:PlaceHolder id="phCalBtnFrom" runat="server" />
    <asp:Label id="LabelTo" runat="server" /> <asp:TextBox id="TextValueTo" runat="server" />
    <asp:PlaceHolder id="phCalBtnTo" runat="server" />
    <asp:PlaceHolder id="EntryPickerButtonPlaceHolder" runat="server" Visible="false"><asp:Button id="EntryPickerButton" runat="server" Text="..." /></asp:PlaceHolder>
    <input type="hidden" id="EntryPickerResult" runat="server" />
    <asp:Button id="ActionAdd" runat="server" OnClick="ActionAdd_Click" />
    <asp:Button id="ActionChange" runat="server" OnClick="ActionChange_Click" />
    <asp:Button id="ActionRemove" runat="server" OnClick="ActionRemove_Click" />
    <asp:ListBox id="ValuesList" runat="server" />
    <asp:CheckBox id="ckSearchNoVal" runat="server" AutoPostBack="true" OnCheckedChanged="ckSearchNoVal_CheckedChanged" />
    <asp:Panel id="Panel1" runat="server"><p><%# interfaceStringSearchConditions %></p><asp:RadioButtonList id="SearchConditions" runat="server" /></asp:Panel>
    <asp:Button id="OkButton" runat="server" OnClick="OkButton_Click" />
    <asp:Button id="CancelButton" runat="server" OnClick="CancelButton_Click" />
  </form>
</body>
</html>
