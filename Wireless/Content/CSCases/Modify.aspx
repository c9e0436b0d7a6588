<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.CSCases.Modify" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%@ Register TagPrefix="miv" Namespace="MiveNex" Assembly="Wireless" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="ModifyDetailsPanel" runat="server">
    <mobile:Label id="errorLabel" runat="server" />
    <mobile:Label id="header" runat="server" />
    <mobile:Label id="warningLabel" runat="server" Visible="false" />
    <mobile:Label id="lblComIndCaption" runat="server" Visible="false" />
    <mobile:Label id="lblComInd" runat="server" Visible="false" />
    <mobile:Label id="lblContactCaption" runat="server" Visible="false" />
    <mobile:Label id="lblContact" runat="server" Visible="false" />
    <asp:PlaceHolder id="BR" runat="server" Visible="false" ></asp:PlaceHolder>
    <mobile:Label id="lblProductsCaption" runat="server" Visible="false" />
    <mobile:Label id="lblProducts" runat="server" Visible="false" />
    <mobile:Label id="lblCategoriesCaption" runat="server" Visible="false" />
    <mobile:Label id="lblCategories" runat="server" Visible="false" />
    <mobile:Label id="lblSubject" runat="server" />
    <mobile:TextBox id="txtSubject" runat="server" />
    <mobile:Label id="lblDescription" runat="server" />
    <miv:MultiLineInput id="txtDescription" runat="server" />
    <mobile:Label id="lblCaseQueue" runat="server" />
    <mobile:SelectionList id="ddlCaseQueue" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblCaseType" runat="server" />
    <mobile:SelectionList id="ddlCaseType" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblCaseReason" runat="server" />
    <mobile:SelectionList id="ddlCaseReason" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblCaseOrigin" runat="server" />
    <mobile:SelectionList id="ddlCaseOrigin" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblDeadline" runat="server" />
    <mobile:TextBox id="txtDeadline" runat="server" />
    <mobile:Label id="lblStatus" runat="server" />
    <mobile:SelectionList id="ddlStatus" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblCaseOwner" runat="server" />
    <mobile:SelectionList id="ddlCaseOwner" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblAssignedTo" runat="server" />
    <mobile:SelectionList id="ddlAssignedTo" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblPriority" runat="server" />
    <mobile:SelectionList id="ddlPriority" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblSeverity" runat="server" />
    <mobile:SelectionList id="ddlSeverity" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblBillingType" runat="server" />
    <mobile:SelectionList id="ddlBillingType" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblBillableTime" runat="server" />
    <mobile:TextBox id="txtBillableTime" runat="server" />
    <mobile:Label id="lblBillingRate" runat="server" />
    <mobile:TextBox id="txtBillingRate" runat="server" />
    <mobile:Label id="lblCaseFee" runat="server" />
    <mobile:TextBox id="txtCaseFee" runat="server" />
    <mobile:Label id="lblResolution" runat="server" Visible="false" Text='<%# interfaceStringResolution %>' />
    <asp:PlaceHolder id="HR" runat="server" Visible="false" ></asp:PlaceHolder>
    <mobile:Label id="lblResolutionDate" runat="server" />
    <mobile:TextBox id="txtResolutionDate" runat="server" />
    <mobile:Label id="lblResolutionTime" runat="server" Visible="false" />
    <mobile:TextBox id="txtResolutionTime" runat="server" Visible="false" />
    <asp:PlaceHolder id="BR2" runat="server" Visible="false" ></asp:PlaceHolder>
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
  <mobile:Image id="backLink" runat="server" />
  <mobile:Image id="mainLink" runat="server" />
</mobile:Form>
