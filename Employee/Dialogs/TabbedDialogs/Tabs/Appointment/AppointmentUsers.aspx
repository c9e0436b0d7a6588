<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label id="AvailableUsersLabel" runat="server" />
    <vw1:MultiUserControl id="auL" runat="server" OnSelectedNodeChanged="AvailableUsersList_SelectedNodeChanged" />
    <asp:Button id="AssignButton" runat="server" Text="&gt;&gt;" OnClick="AssignButton_OnClick" />
    <asp:Button id="UnassignButton" runat="server" Text="&lt;&lt;" OnClick="UnassignButton_OnClick" />
    <asp:Label id="SelectedUsersLabel" runat="server" />
    <asp:GridView id="AttendeesUsersGrid" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="AttendeesUsersGrid_OnSelectedIndexChanged">
      <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:ImageField DataImageUrlField="Icon" />
        <asp:BoundField DataField="RSVP" />
        <asp:BoundField DataField="Name" HtmlEncode="false" />
        <asp:BoundField DataField="Phone" />
        <asp:BoundField DataField="Response" />
      </Columns>
    </asp:GridView>
  </form>
</body>
</html>
