<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.RecentEntriesList" %>
<!DOCTYPE html>
<html>
<body>
  <form id="frmRecentEntries" runat="server">
    <asp:PlaceHolder id="phRecentEntriesList" runat="server" />
  </form>
</body>
</html>
