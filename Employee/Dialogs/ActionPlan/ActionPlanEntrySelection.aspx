<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ActionPlanEntrySelection" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form runat="server">
    <asp:Literal id="pageTitle" runat="server" />
    <asp:Button id="OKButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
    <asp:Label id="TitleLabel" runat="server" />
    <asp:Label id="ListLabel" runat="server" />
    <asp:RadioButtonList id="EntrySelectionChoice" runat="server" />
  </form>
</body>
</html>
