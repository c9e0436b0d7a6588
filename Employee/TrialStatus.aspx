<%@ Page Language="C#" AutoEventWireup="true" Inherits="TrialStatus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
  <form id="form1" runat="server">
    <asp:HiddenField id="hdfErrCode" runat="server" />
    <p><asp:Label id="lblTrialInfo" runat="server" /></p>
    <asp:Button id="btnContinue" runat="server" OnClick="btnContinue_Click" />
  </form>
</body>
</html>
