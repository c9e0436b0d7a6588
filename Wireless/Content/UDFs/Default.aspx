<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.UDFs._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="udfsPanel" runat="server">
    <mobile:Image id="mainLink" runat="server" />
    <mobile:Image id="backLink" runat="server" />
    <mobile:Label id="pageTitle" runat="server" />
    <mobile:Command id="ShowBlankUDFs" runat="server" />
  </mobile:Panel>
  <mobile:List id="udfDefList" runat="server" />
</mobile:Form>
