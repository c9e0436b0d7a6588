<%@ Page Language="C#" Inherits="LoginEStore.error" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>
  <p><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></p>
  <p><asp:HyperLink ID="lnkNext" runat="server" Text="Back" /></p>
</body>
</html>
