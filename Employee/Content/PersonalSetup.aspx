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
    <h3><asp:Label id="lblPageHeader" runat="server" /></h3>
    <h4><asp:Label id="lblPageSubHeader" runat="server" /></h4>
    <asp:MultiView id="mtvContent" runat="server" ActiveViewIndex="0">
      <asp:View id="vueList" runat="server">
        <asp:LinkButton id="lnbMSWord" runat="server" OnClick="lnbMSWord_Click" />
      </asp:View>
      <asp:View id="vueMSWord" runat="server">
        <p><b><asp:Label id="lblDescTitle" runat="server" /></b><br /><asp:Label id="lblDescContent" runat="server" /></p>
        <p><b><asp:Label id="lblReqTitle" runat="server" /></b><br /><asp:Label id="lblReqContent" runat="server" /></p>
        <p><b><asp:Label id="lblInstTitle" runat="server" /></b><br /><asp:Literal id="litInstContent" runat="server" /></p>
        <asp:Button id="btnDownload" runat="server" OnClick="btnDownload_Click" />
        <asp:Label id="lblDownErr" runat="server" />
      </asp:View>
    </asp:MultiView>
  </form>
</body>
</html>
