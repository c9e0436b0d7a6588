<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.OpportunityRelated.SearchCommonFields" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form runat="server">
    <input type="hidden" id="HiddenFieldPartner" runat="server" />
    <asp:TextBox id="FieldPartner" runat="server" />
    <asp:DropDownList id="FieldLeader" runat="server" />
    <asp:TextBox id="FieldCloseDateFrom" runat="server" />
    <asp:TextBox id="FieldCloseDateTo" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="PartnerPicker" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
  </form>
</body>
</html>
