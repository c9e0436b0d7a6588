<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.RecentEntriesList" %>
<!DOCTYPE html>
<html>
<head><title></title>
<link rel="stylesheet" type="text/css" href="styles/portal.css" />
<script type="text/javascript" src="javascript/portal.js"></script>
</head>
<body>
  <form id="frmRecentEntries" runat="server">
    <asp:PlaceHolder id="phRecentEntriesList" runat="server" />
  </form>
</body>
</html>
