<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="Command" runat="server" />
    <input type="hidden" id="Parameter1" runat="server" />
    <input type="hidden" id="Parameter2" runat="server" />
    <input type="hidden" id="Parameter3" runat="server" />
    <input type="hidden" id="Parameter4" runat="server" />
    <asp:Label id="SelectorLabel" runat="server" />
    <asp:DropDownList id="ActivitiesSelector" runat="server" />
    <asp:Button id="DetailsButton" runat="server" />
    <mx:MaxGridBase id="ActivitiesGrid" runat="server" />
    <asp:PlaceHolder id="scriptHolder" runat="server" />
  </form>
</body>
</html>
