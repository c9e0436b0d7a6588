<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.BasicInfo" %>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<asp:Button id="btnSubTabBI" runat="server" />
<asp:Button id="btnSubTabUDFs" runat="server" />
<asp:Button id="btnSubTabActivs" runat="server" />
<asp:Panel id="panelBasicInfo" runat="server">
<asp:Panel id="panelView" runat="server">
<asp:Panel id="panelViewBasicInfo" runat="server">
<asp:Label id="lblNameAndAddress" runat="server" />
<asp:Label id="lblPhones" runat="server" />
<asp:Label id="lblEmails" runat="server" />
<asp:Label id="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList id="ddKeyFields" runat="server" />
<asp:Label id="lblKeyFields" runat="server" />
<asp:Label id="lblContactDetails" runat="server" />
</asp:Panel>
</asp:Panel>
<asp:Panel id="panelEdit" runat="server">
<asp:Panel id="panelEditNamePart" runat="server">
<asp:Label id="labelTitle" runat="server" />
<asp:TextBox id="fieldTitle" runat="server" />
<asp:Label id="labelFirstName" runat="server" />
<asp:TextBox id="fieldFirstName" runat="server" />
<asp:Label id="labelMiddleName" runat="server" />
<asp:TextBox id="fieldMiddleName" runat="server" />
<asp:Label id="labelLastName" runat="server" />
<asp:TextBox id="fieldLastName" runat="server" />
<asp:Label id="labelPosition" runat="server" />
<asp:Label id="labelSalutation" runat="server" />
<asp:TextBox id="fieldPosition" runat="server" />
<asp:TextBox id="fieldSalutation" runat="server" />
</asp:Panel>
<asp:Panel id="panelEditCompanyPart" runat="server">
<asp:Label id="labelCompanyName" runat="server" />
<asp:TextBox id="fieldCompanyName" runat="server" />
</asp:Panel>
<asp:Label id="labelDepartment" runat="server" />
<asp:Label id="labelDivision" runat="server" />
<asp:TextBox id="fieldDepartment" runat="server" />
<asp:TextBox id="fieldDivision" runat="server" />
<asp:Label id="labelAddress1" runat="server" />
<asp:TextBox id="fieldAddress1" runat="server" />
<asp:Label id="labelAddress2" runat="server" />
<asp:TextBox id="fieldAddress2" runat="server" />
<asp:Button id="buttonAddress" runat="server" />
<asp:Label id="labelCity" runat="server" />
<asp:TextBox id="fieldCity" runat="server" />
<asp:Label id="labelState" runat="server" />
<asp:TextBox id="fieldState" runat="server" />
<asp:Label id="labelZip" runat="server" />
<asp:TextBox id="fieldZip" runat="server" />
<asp:Label id="labelCountry" runat="server" />
<asp:TextBox id="fieldCountry" runat="server" />
<asp:TextBox id="fieldPhone1Description" runat="server" />
<asp:TextBox id="fieldPhone1" runat="server" />
<asp:TextBox id="fieldPhone1Extension" runat="server" />
<asp:TextBox id="fieldPhone2Description" runat="server" />
<asp:TextBox id="fieldPhone2" runat="server" />
<asp:TextBox id="fieldPhone2Extension" runat="server" />
<asp:TextBox id="fieldPhone3Description" runat="server" />
<asp:TextBox id="fieldPhone3" runat="server" />
<asp:TextBox id="fieldPhone3Extension" runat="server" />
<asp:TextBox id="fieldPhone4Description" runat="server" />
<asp:TextBox id="fieldPhone4" runat="server" />
<asp:TextBox id="fieldPhone4Extension" runat="server" />
<asp:Button id="buttonEmails" runat="server" />
<asp:TextBox id="fieldEmail1Description" runat="server" />
<asp:TextBox id="fieldEmail1" runat="server" />
<asp:TextBox id="fieldEmail2Description" runat="server" />
<asp:TextBox id="fieldEmail2" runat="server" />
<asp:TextBox id="fieldEmail3Description" runat="server" />
<asp:TextBox id="fieldEmail3" runat="server" />
<asp:Label id="labelWebsite" runat="server" />
<asp:TextBox id="fieldWebsite" runat="server" />
<asp:Label id="lblEditKeyFieldsLabel" runat="server" />
<asp:DropDownList id="ddEditKeyFields" runat="server" />
<asp:Panel id="panelKeyFieldsEdit" runat="server">
<asp:Label id="kudfLabel0" runat="server" />
<asp:TextBox id="kudf0fld" runat="server" />
<asp:Button id="kudf0btn" runat="server" />
<asp:Label id="kudfLabel1" runat="server" />
<asp:TextBox id="kudf1fld" runat="server" />
<asp:Button id="kudf1btn" runat="server" />
<asp:Label id="kudfLabel2" runat="server" />
<asp:TextBox id="kudf2fld" runat="server" />
<asp:Button id="kudf2btn" runat="server" />
<asp:Label id="kudfLabel3" runat="server" />
<asp:TextBox id="kudf3fld" runat="server" />
<asp:Button id="kudf3btn" runat="server" />
<asp:Label id="kudfLabel4" runat="server" />
<asp:TextBox id="kudf4fld" runat="server" />
<asp:Button id="kudf4btn" runat="server" />
<asp:Label id="kudfLabel5" runat="server" />
<asp:TextBox id="kudf5fld" runat="server" />
<asp:Button id="kudf5btn" runat="server" />
<asp:Label id="kudfLabel6" runat="server" />
<asp:TextBox id="kudf6fld" runat="server" />
<asp:Button id="kudf6btn" runat="server" />
<asp:Label id="kudfLabel7" runat="server" />
<asp:TextBox id="kudf7fld" runat="server" />
<asp:Button id="kudf7btn" runat="server" />
</asp:Panel>
<asp:Label id="labelDoNotSolicit" runat="server" />
<asp:TextBox id="fieldDoNotSolicit" runat="server" />
<asp:Button id="buttonDoNotSolicit" runat="server" />
<asp:Label id="labelCategory" runat="server" />
<asp:TextBox id="fieldCategory" runat="server" />
<asp:Button id="buttonCategory" runat="server" />
<asp:Panel id="panelReportsTo" runat="server">
<asp:Label id="labelReportsTo" runat="server" />
<asp:DropDownList id="fieldReportsTo" runat="server" />
</asp:Panel>
<asp:Panel id="panelAccManager" runat="server">
<asp:Label id="labelAccManager" runat="server" />
<asp:DropDownList id="fieldAccManager" runat="server" />
</asp:Panel>
<asp:Label id="labelFullAccess" runat="server" />
<asp:DropDownList id="fieldFullAccess" runat="server" />
<asp:Label id="labelReadAccess" runat="server" />
<asp:DropDownList id="fieldReadAccess" runat="server" />
<asp:Label id="labelPartner" runat="server" />
<asp:TextBox id="fieldPartner" runat="server" />
<asp:Label id="labelLead" runat="server" />
<asp:DropDownList id="fieldLead" runat="server" />
<asp:Label id="labelLeadStatus" runat="server" />
<asp:TextBox id="fieldLeadStatus" runat="server" />
<asp:Button id="buttonLeadStatus" runat="server" />
<asp:Label id="labelMaxExchDist" runat="server" />
<asp:TextBox id="fieldMaxExchDist" runat="server" />
<asp:Button id="buttonMaxExchDist" runat="server" />
</asp:Panel>
</asp:Panel>
<asp:Panel id="panelViewUDFs" runat="server" />
<asp:Panel id="panelActivities" runat="server"><iframe id="ifrActivs" width="100%" height="300" frameborder="0"></iframe></asp:Panel>
<asp:TextBox id="fieldPartnerHidden" runat="server" />
