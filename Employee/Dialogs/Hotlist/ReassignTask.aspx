<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.ReassignTask" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <vw1:MultiUserControl id="userList" runat="server" OnSelectedNodeChanged="userList_SelectedNodeChanged" />
    <asp:Button id="btnOk" runat="server" />
    <asp:Button id="btnCancel" runat="server" />
  </form>
</body>
</html>
