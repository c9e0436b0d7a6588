<%@ Page Language="C#" Inherits="Valraria.Wireless.Content.ABook.ModifyDetailsIndividual" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls.StandIn" %>
<mobile:Form id="Form1" runat="server">
  <mobile:DeviceSpecific id="iPhone" runat="server" />
  <mobile:DeviceSpecific id="DeviceSpecific1" runat="server" />
  <mobile:Panel id="modifyDetailsPanel" runat="server">
    <mobile:Label id="errorLabel" runat="server" />
    <mobile:Label id="header" runat="server" />
    <mobile:Label id="lblMrMs" runat="server" />
    <mobile:SelectionList id="cbMrMs" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblFirstName" runat="server" />
    <mobile:TextBox id="txtFirstName" runat="server" />
    <mobile:Label id="lblMiddleName" runat="server" />
    <mobile:TextBox id="txtMiddleName" runat="server" />
    <mobile:Label id="lblLastName" runat="server" />
    <mobile:TextBox id="txtLastName" runat="server" />
    <mobile:Label id="lblPosition" runat="server" />
    <mobile:TextBox id="txtPosition" runat="server" />
    <mobile:Label id="lblCompanyName" runat="server" />
    <mobile:TextBox id="txtCompanyName" runat="server" />
    <mobile:Label id="lblDepartment" runat="server" />
    <mobile:TextBox id="txtDepartment" runat="server" />
    <mobile:Label id="lblDivision" runat="server" />
    <mobile:TextBox id="txtDivision" runat="server" />
    <mobile:Label id="lblAddressLine1" runat="server" />
    <mobile:TextBox id="txtAddressLine1" runat="server" />
    <mobile:Label id="lblAddressLine2" runat="server" />
    <mobile:TextBox id="txtAddressLine2" runat="server" />
    <mobile:Label id="lblCity" runat="server" />
    <mobile:TextBox id="txtCity" runat="server" />
    <mobile:Label id="lblStateProvince" runat="server" />
    <mobile:TextBox id="txtStateProvince" runat="server" />
    <mobile:Label id="lblZipCode" runat="server" />
    <mobile:TextBox id="txtZipCode" runat="server" />
    <mobile:Label id="lblCountry" runat="server" />
    <mobile:SelectionList id="cbCountry" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblWebsite" runat="server" />
    <mobile:TextBox id="txtWebsite" runat="server" />
    <mobile:SelectionList id="cbPhone1Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtPh1" runat="server" />
    <mobile:TextBox id="txtPh1Extension" runat="server" />
    <mobile:SelectionList id="cbPhone2Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtPh2" runat="server" />
    <mobile:TextBox id="txtPh2Extension" runat="server" />
    <mobile:SelectionList id="cbPhone3Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtPh3" runat="server" />
    <mobile:TextBox id="txtPh3Extension" runat="server" />
    <mobile:SelectionList id="cbPhone4Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtPh4" runat="server" />
    <mobile:TextBox id="txtPh4Extension" runat="server" />
    <mobile:SelectionList id="cbEmailAddress1Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtEmailAddress1" runat="server" />
    <mobile:SelectionList id="cbEmailAddress2Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtEmailAddress2" runat="server" />
    <mobile:SelectionList id="cbEmailAddress3Description" runat="server" SelectType="DropDown" />
    <mobile:TextBox id="txtEmailAddress3" runat="server" />
    <mobile:Label id="lblAccountManager" runat="server" />
    <mobile:SelectionList id="cbAccountManager" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblOwner" runat="server" />
    <mobile:SelectionList id="cbOwner" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblReadAccess" runat="server" />
    <mobile:SelectionList id="cbReadAccess" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblSalesLead" runat="server" />
    <mobile:SelectionList id="cbSalesLead" runat="server" SelectType="DropDown" />
    <mobile:Label id="lblLeadStatus" runat="server" />
    <mobile:SelectionList id="cbLeadStatus" runat="server" SelectType="DropDown" />
  </mobile:Panel>
  <mobile:Command id="btnOk" runat="server" OnClick="btnOk_OnClick" Text='<%# interfaceStringOk %>' />
  <mobile:Command id="btnCancel" runat="server" OnClick="btnCancel_OnClick" Text='<%# interfaceStringCancel %>' />
  <mobile:Image id="backLink" runat="server" />
  <mobile:Image id="mainLink" runat="server" />
</mobile:Form>
