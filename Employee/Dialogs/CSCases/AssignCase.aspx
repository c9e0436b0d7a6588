<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.AssignCase" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="CurrentUserKey" runat="server" />
    <input type="hidden" id="CaseOwnerKey" runat="server" />
    <input type="hidden" id="hidOwnerDeleted" runat="server" />
    <input type="hidden" id="hidJustOpened" runat="server" />
    <asp:Label id="caseNumberLabel" runat="server" />
    <asp:Label id="caseNumberValueLabel" runat="server" />
    <asp:Label id="clientLabel" runat="server" />
    <asp:Label id="clientValueLabel" runat="server" />
    <asp:Label id="contactNameLabel" runat="server" />
    <asp:Label id="contactNameValueLabel" runat="server" />
    <asp:Label id="curAssigneeLabel" runat="server" />
    <asp:Label id="curAssigneeValueLabel" runat="server" />
    <asp:Label id="assignToLabel" runat="server" />
    <asp:Label id="statusLabel" runat="server" />
    <asp:Label id="Label1" runat="server" />
    <asp:DropDownList id="assignToList" runat="server" />
    <asp:DropDownList id="status" runat="server" />
    <asp:TextBox id="NoteText" runat="server" />
    <asp:CheckBoxList id="actionsCbList" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
