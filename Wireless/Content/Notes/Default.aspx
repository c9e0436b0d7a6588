<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Notes._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="SearchPanel" runat="server">
    <mobile:Image id="backLink" runat="server" BreakAfter="false" />
    <mobile:Image id="mainLink" runat="server" />
    <mobile:Label id="Label1" runat="server" />
    <mobile:Label id="lblType" runat="server" Text='<%# interfaceStringType %>' />
    <mobile:SelectionList id="searchBy" runat="server" SelectType="DropDown" />
    <asp:PlaceHolder id="phCategoryHeader" runat="server" Visible="false"><mobile:Label id="lblCategory" runat="server" Text='<%# interfaceStringCategory %>' /></asp:PlaceHolder>
    <mobile:SelectionList id="searchCategory" runat="server" Visible="false" SelectType="DropDown" />
    <mobile:Command id="enterLink" runat="server" Text='<%# interfaceStringSearch %>' />
  </mobile:Panel>
</mobile:Form>
