<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.ABook._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchForm" runat="server" Title='<%# interfaceStringSearchABook %>'>
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="SearchPanel" runat="server">
    <mobile:Image id="backLink" runat="server" BreakAfter="false" />
    <mobile:Image id="mainLink" runat="server" />
    <mobile:Label id="lblSearchABook" runat="server" Text='<%# interfaceStringSearchABook %>' />
    <mobile:Label id="lblSearchBy" runat="server" Text='<%# interfaceStringSearchBy %>' />
    <mobile:SelectionList id="searchBy" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblSearchFor" runat="server" Text='<%# interfaceStringSearchFor %>' />
    <mobile:TextBox id="searchFor" runat="server" />
    <mobile:Label id="lblMatching" runat="server" Text='<%# interfaceStringMatching %>' />
    <mobile:SelectionList id="findMatching" runat="server" SelectType="CheckBox">
      <Item Text="Company" Value="Company" Selected="True" />
      <Item Text="Individual" Value="Individual" Selected="True" />
      <Item Text="Contact" Value="Contact" Selected="True" />
    </mobile:SelectionList>
    <mobile:SelectionList id="showPhones" runat="server" SelectType="CheckBox">
      <Item Text="Show phone numbers" Value="ShowPhones" />
    </mobile:SelectionList>
    <mobile:Label id="lblFavoriteList" runat="server" Text='<%# interfaceStringFavoriteList %>' />
    <mobile:SelectionList id="favoriteList" runat="server" SelectType="DropDown" />
    <mobile:Command id="Command1" runat="server" Text='<%# interfaceStringSearch %>' />
  </mobile:Panel>
</mobile:Form>
