<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.CSCases.ResolveCase" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%@ Register TagPrefix="miv" Namespace="MiveNex" Assembly="Wireless" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="ResolveCasePanel" runat="server">
    <mobile:Label id="lblCaseNumber" runat="server" />
    <mobile:Label id="caseNumber" runat="server" />
    <mobile:Label id="lblCompanyIndividual" runat="server" />
    <mobile:Label id="companyIndividual" runat="server" />
    <mobile:Label id="lblAssignedTo" runat="server" />
    <mobile:Label id="assignedTo" runat="server" />
    <mobile:Label id="lblAssignedToSpace" runat="server" />
    <mobile:Label id="lblResolvedBy" runat="server" />
    <mobile:Label id="resolvedBy" runat="server" />
    <mobile:Label id="lblResolutionDate" runat="server" />
    <mobile:Label id="resolutionDate" runat="server" />
    <mobile:Label id="lblStatus" runat="server" />
    <mobile:Label id="lblBillingType" runat="server" />
    <mobile:Label id="lblBillableTime" runat="server" />
    <mobile:TextBox id="billableTime" runat="server" />
    <mobile:Label id="lblBillingRate" runat="server" />
    <mobile:TextBox id="billingRate" runat="server" />
    <mobile:Label id="lblCaseFee" runat="server" />
    <mobile:TextBox id="caseFee" runat="server" />
    <mobile:Label id="lblSolutionNotes" runat="server" />
    <miv:MultiLineInput id="solutionNotes" runat="server" />
    <mobile:SelectionList id="status" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="billingType" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="rbActions" runat="server" SelectType="Radio" />
    <mobile:Label id="errorLabel" runat="server" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
</mobile:Form>
