<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.CompanyLibrary.SearchDoc" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="SearchForm" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="devSpec" runat="server" />
  <mobile:Panel id="SearchPanel" runat="server">
    <mobile:Label id="lblDocumentSearch" runat="server" />
    <mobile:Label id="lblFileName" runat="server" Visible="false" />
    <mobile:TextBox id="txtFileName" runat="server" Visible="false" />
    <mobile:Label id="lblAuthor" runat="server" Visible="false" />
    <mobile:SelectionList id="ddlAuthor" runat="server" Visible="false" SelectType="DropDown" />
    <mobile:Label id="lblStartDate" runat="server" Visible="false" />
    <mobile:TextBox id="txtStartDate" runat="server" Visible="false" />
    <mobile:Label id="lblEndDate" runat="server" Visible="false" />
    <mobile:TextBox id="txtEndDate" runat="server" Visible="false" />
    <mobile:Label id="lblScope" runat="server" />
    <mobile:SelectionList id="rblScope" runat="server" SelectType="Radio" />
    <mobile:Label id="errorLabel" runat="server" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
</mobile:Form>
