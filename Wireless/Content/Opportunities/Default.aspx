<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.Opportunities._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchForm" runat="server" Title='<%# interfaceStringSearchOpp %>'>
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="SearchPanel" runat="server">
    <mobile:Image id="backLink" runat="server" BreakAfter="false" />
    <mobile:Image id="mainLink" runat="server" />
    <mobile:Label id="Label1" runat="server" />
    <mobile:Label id="lblSearchColumn" runat="server" Text='<%# interfaceStringSearchColumn %>' />
    <mobile:SelectionList id="searchBy" runat="server" SelectType="DropDown" />
    <asp:PlaceHolder id="phCompanyHeader" runat="server"><mobile:Label id="lblCompany" runat="server" Text='<%# interfaceStringCompany %>' /></asp:PlaceHolder>
    <mobile:TextBox id="searchCompany" runat="server" />
    <asp:PlaceHolder id="phHR" runat="server"><hr /></asp:PlaceHolder>
    <asp:PlaceHolder id="phFavoriteListHeader" runat="server"><mobile:Label id="lblFavoriteList" runat="server" Text='<%# interfaceStringFavoriteList %>' /></asp:PlaceHolder>
    <mobile:SelectionList id="favoriteList" runat="server" SelectType="DropDown" />
    <mobile:Command id="enterLink" runat="server" Text='<%# interfaceStringSearch %>' />
  </mobile:Panel>
</mobile:Form>
