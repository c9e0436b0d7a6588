<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.CSCases.AssignCase" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<%@ Register TagPrefix="miv" Namespace="MiveNex" Assembly="Wireless" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="AssignCasePanel" runat="server">
    <mobile:Label id="lblCaseNumber" runat="server" />
    <mobile:Label id="caseNumber" runat="server" />
    <mobile:Label id="lblCompanyIndividual" runat="server" />
    <mobile:Label id="companyIndividual" runat="server" />
    <mobile:Label id="lblContact" runat="server" />
    <mobile:Label id="contact" runat="server" />
    <mobile:Label id="lblCurrentlyAssignedTo" runat="server" />
    <mobile:Label id="currentlyAssignedTo" runat="server" />
    <mobile:Label id="lblAssignTo" runat="server" />
    <mobile:Label id="lblStatus" runat="server" />
    <mobile:Label id="lblNote" runat="server" />
    <miv:MultiLineInput id="noteText" runat="server" />
    <mobile:SelectionList id="assignTo" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="status" runat="server" SelectType="DropDown" />
    <mobile:SelectionList id="rbActions" runat="server" SelectType="Radio" />
    <mobile:Label id="errorLabel" runat="server" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
</mobile:Form>
