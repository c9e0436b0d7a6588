<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.ActivitiesFilter" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="hidStartDate" runat="server" />
    <input type="hidden" id="hidEndDate" runat="server" />
    <asp:Label id="StartDateLabel" runat="server" />
    <asp:TextBox id="StartDateTextBox" runat="server" />
    <asp:Label id="EndDateLabel" runat="server" />
    <asp:TextBox id="EndDateTextbox" runat="server" />
    <asp:Label id="textSearchLabel" runat="server" />
    <asp:TextBox id="textSearchText" runat="server" />
    <asp:Button id="btnOk" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
  </form>
</body>
</html>
