<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Wireless.Content.UDFs.DeleteUDF" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="deletePanel" runat="server">
    <mobile:Label id="lblPrompt" runat="server" />
    <mobile:SelectionList id="rbSelection" runat="server" SelectType="Radio" />
    <mobile:Command id="cmdOk" runat="server" Text='<%# interfaceStringOk %>' />
  </mobile:Panel>
</mobile:Form>
