<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Documents._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="SearchPanel" runat="server">
    <mobile:Label id="Label1" runat="server" />
    <mobile:SelectionList id="searchCategory" runat="server" Visible="false" SelectType="DropDown" />
    <asp:PlaceHolder id="phCategoryHeader" runat="server" Visible="false" ></asp:PlaceHolder>
    <mobile:TextBox id="name" runat="server" />
    <mobile:Command id="enterLink" runat="server" Text='<%# interfaceStringSearch %>' />
  </mobile:Panel>
</mobile:Form>
