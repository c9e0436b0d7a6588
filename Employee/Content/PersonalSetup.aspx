<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.PersonalSetup" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../Header.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <asp:Label id="lblPageHeader" runat="server" />
    <asp:Label id="lblPageSubHeader" runat="server" />
    <asp:LinkButton id="lnbMSWord" runat="server" />
    <asp:View id="vueList" runat="server" />
    <asp:Label id="lblDescTitle" runat="server" />
    <asp:Label id="lblDescContent" runat="server" />
    <asp:Label id="lblReqTitle" runat="server" />
    <asp:Label id="lblReqContent" runat="server" />
    <asp:Label id="lblInstTitle" runat="server" />
    <asp:Literal id="litInstContent" runat="server" />
    <asp:Button id="btnDownload" runat="server" />
    <asp:Label id="lblDownErr" runat="server" />
    <asp:View id="vueMSWord" runat="server" />
    <asp:MultiView id="mtvContent" runat="server" />
  </form>
</body>
</html>
