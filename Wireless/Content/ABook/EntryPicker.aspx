<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.ABook.EntryPicker" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="SearchPanel" runat="server">
    <mobile:Label id="lblEntriesAvailable" runat="server" Visible="false" />
    <mobile:Label id="lblTitle" runat="server" />
    <mobile:SelectionList id="searchBy" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="searchFor" runat="server" />
    <mobile:SelectionList id="ignoreLeads" runat="server" SelectType="CheckBox" />
    <mobile:Command id="btnSearch" runat="server" OnClick="btnSearch_OnClick" Text='<%# interfaceStringSearch %>' BreakAfter="false" />
    <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
    <asp:PlaceHolder id="HR" runat="server" Visible="false"><hr /></asp:PlaceHolder>
  </mobile:Panel>
  <mobile:Panel id="ResultPanel" runat="server">
    <mobile:SelectionList id="rbSearchResultList" runat="server" Visible="false" SelectType="Radio" />
    <mobile:SelectionList id="cbSearchResultList" runat="server" Visible="false" SelectType="CheckBox" />
    <mobile:Command id="btnOk" runat="server" Visible="false" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  </mobile:Panel>
</mobile:Form>
