<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_UserDetails" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<%@ Register TagPrefix="uc" TagName="AccessRightsCtrl" Src="~/Controls/AccessRightsCtrl.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
<script type="text/javascript" src="<%= ResolveUrl("~/scripts/users.js") %>"></script>
<asp:ScriptManager ID="ScriptManagerUsers" runat="server" />
<input type="hidden" id="hidDebugMsg" runat="server" />
<input type="hidden" id="hidTMRegionIndex" runat="server" />
<asp:UpdatePanel ID="uppRoot" runat="server"><ContentTemplate>
<asp:Image ID="SectionImage" runat="server" ImageUrl="~/images/blank.gif" />
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:HiddenField ID="hdfUserKey" runat="server" />
<asp:HiddenField ID="hdfUserCopyFlag" runat="server" />
<asp:MultiView ID="mtvUserRoot" runat="server" ActiveViewIndex="0">
<asp:View ID="vueUserProps" runat="server">
<uc:PageTabs ID="pgtUserPropTabs" runat="server" OnTabClickedHandler="pgtUserPropTabs_TabClicked" />
<asp:MultiView ID="mtvUserProperties" runat="server" ActiveViewIndex="1">
<asp:View ID="vueMessage" runat="server">
<asp:Label ID="lblDelMainTitle" runat="server" />
<asp:HiddenField ID="hdfMsgSender" runat="server" />
<asp:HiddenField ID="hdfMsgArg" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnMsgOK" runat="server" OnClick="btnMsgOK_Click" />
</asp:View>
<asp:View ID="vueUserGeneral" runat="server">
<asp:Label ID="Label4" runat="server" />
<max:ImageLinkButton ID="btnUserGenSave" runat="server" OnClick="btnUserSave_Click" />
<max:ImageLinkButton ID="btnUserGenCancel" runat="server" OnClick="btnUserCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewUserGeneral" runat="server">
<asp:Label ID="lblNamePosition" runat="server" /><br />
<asp:Label ID="lblUserId" runat="server" /><br />
<asp:Label ID="lblMrMs" runat="server" /><br />
<asp:Label ID="lblFirstName" runat="server" /><br />
<asp:Label ID="lblInitial" runat="server" /><br />
<asp:Label ID="lblLastName" runat="server" /><br />
<asp:Label ID="lblSalution" runat="server" /><br />
<asp:TextBox ID="txtUserId" runat="server" /><br />
<asp:RequiredFieldValidator ID="vrfGeneralUserId" runat="server" ControlToValidate="txtUserId" Display="Dynamic" Text="*" /><br />
<asp:RegularExpressionValidator ID="vreGeneralUserId" runat="server" ControlToValidate="txtUserId" ValidationExpression=".*" Display="Dynamic" Text="*" /><br />
<asp:TextBox ID="txtMrMs" runat="server" /><br />
<asp:TextBox ID="txtFirstName" runat="server" /><br />
<asp:TextBox ID="txtInitial" runat="server" /><br />
<asp:TextBox ID="txtLastName" runat="server" /><br />
<asp:RequiredFieldValidator ID="vrfGeneralLastName" runat="server" ControlToValidate="txtLastName" Display="Dynamic" Text="*" /><br />
<asp:TextBox ID="txtSalution" runat="server" /><br />
<asp:Label ID="lblDisplayName" runat="server" /><br />
<asp:Label ID="lblPosition" runat="server" /><br />
<asp:Label ID="lblReportTo" runat="server" /><br />
<asp:TextBox ID="txtDisplayName" runat="server" /><br />
<asp:TextBox ID="txtPosition" runat="server" /><br />
<asp:DropDownList ID="ddlReportTo" runat="server" /><br />
<asp:Label ID="lblCompanyAddr" runat="server" /><br />
<asp:Label ID="lblCompany" runat="server" /><br />
<asp:TextBox ID="txtCompany" runat="server" /><br />
<asp:Label ID="lblDept" runat="server" /><br />
<asp:TextBox ID="txtDept" runat="server" /><br />
<asp:Label ID="lblDivision" runat="server" /><br />
<asp:TextBox ID="txtDivision" runat="server" /><br />
<asp:Label ID="lblAddr1" runat="server" /><br />
<asp:TextBox ID="txtAddr1" runat="server" /><br />
<asp:Label ID="lblAddr2" runat="server" /><br />
<asp:TextBox ID="txtAddr2" runat="server" /><br />
<asp:Label ID="lblCityTown" runat="server" /><br />
<asp:TextBox ID="txtCity" runat="server" /><br />
<asp:Label ID="lblStCoProv" runat="server" /><br />
<asp:TextBox ID="txtStCoProv" runat="server" /><br />
<asp:Label ID="lblZip" runat="server" /><br />
<asp:TextBox ID="txtZip" runat="server" /><br />
<asp:Label ID="lblCountry" runat="server" /><br />
<asp:TextBox ID="txtCountry" runat="server" /><br />
<asp:Label ID="lblInternet" runat="server" /><br />
<asp:Label ID="lblEmail" runat="server" /><br />
<asp:TextBox ID="txtEmail" runat="server" /><br />
<asp:Label ID="lblWebsite" runat="server" /><br />
<asp:TextBox ID="txtWebsite" runat="server" /><br />
<asp:Label ID="lblPhones" runat="server" /><br />
<asp:Label ID="lblPhone1" runat="server" /><br />
<asp:TextBox ID="txtPhone1" runat="server" /><br />
<asp:TextBox ID="txtPhoneExt1" runat="server" /><br />
<asp:Label ID="lblPhone2" runat="server" /><br />
<asp:TextBox ID="txtPhone2" runat="server" /><br />
<asp:TextBox ID="txtPhoneExt2" runat="server" /><br />
<asp:Label ID="lblPhone3" runat="server" /><br />
<asp:TextBox ID="txtPhone3" runat="server" /><br />
<asp:TextBox ID="txtPhoneExt3" runat="server" /><br />
<asp:Label ID="lblPhone4" runat="server" /><br />
<asp:TextBox ID="txtPhone4" runat="server" /><br />
<asp:TextBox ID="txtPhoneExt4" runat="server" /><br />
<asp:Label ID="lblSecurity" runat="server" /><br />
<asp:RadioButton ID="rdbPublic" runat="server" GroupName="Security" /><br />
<asp:RadioButton ID="rdbPrivate" runat="server" GroupName="Security" /><br />
<asp:Label ID="lblLogin" runat="server" /><br />
<asp:GridView ID="gdvLicModules" runat="server" AutoGenerateColumns="false" OnRowDataBound="gdvLicModules_RowDataBound">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:HiddenField ID="hdfLicModuleId" runat="server" Value='<%# Eval("ModuleId") %>' />
        <asp:HiddenField ID="hdfLicPrefix" runat="server" Value='<%# Eval("Prefix") %>' />
        <asp:HiddenField ID="hdfLicEnabled" runat="server" Value='<%# Eval("Enabled") %>' />
        <asp:HiddenField ID="hdfLicEditable" runat="server" Value='<%# Eval("Editable") %>' />
        <asp:Label ID="lblModuleName" runat="server" Text='<%# Eval("ModuleName") %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:DropDownList ID="ddlLicEnabled" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLicEnabled_SelectedIndexChanged">
          <asp:ListItem Value="1">Yes</asp:ListItem>
          <asp:ListItem Value="0">No</asp:ListItem>
        </asp:DropDownList>
      </ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:Panel ID="panUserGeneralTM" runat="server">
<asp:Label ID="lblGenTimeZone" runat="server" /><br />
<asp:Label ID="lblGenTMRegion" runat="server" /><br />
<asp:DropDownList ID="ddlGenTMRegion" runat="server" /><br />
<input type="checkbox" id="ckGenTMUseDST" runat="server" /><br />
<asp:Label ID="lblGenTMUseDST" runat="server" /><br />
<asp:Label ID="lblGenTMOffset" runat="server" /><br />
<asp:TextBox ID="txtGenTMOffsetMain" runat="server" /><br />
<asp:TextBox ID="txtGenTMOffsetMinor" runat="server" />
</asp:Panel>
<asp:ValidationSummary ID="vsmGeneral" runat="server" />
<asp:CustomValidator ID="vcmGeneral" runat="server" />
</asp:Panel>
</asp:View>
<asp:View ID="vueUserAccessRights" runat="server">
<asp:MultiView ID="mtvUserRights" runat="server" ActiveViewIndex="0">
<asp:View ID="vueUserRightsView" runat="server">
<asp:Label ID="Label5" runat="server" />
<max:ImageLinkButton ID="btnUserAR1Modify" runat="server" OnClick="btnUserRightModify_Click" CausesValidation="false" />
<max:ImageLinkButton ID="btnUserAR1Save" runat="server" OnClick="btnUserSave_Click" />
<max:ImageLinkButton ID="btnUserAR1Cancel" runat="server" OnClick="btnUserCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewUserRights" runat="server">
<uc:AccessRightsCtrl ID="ucUserRightsView" runat="server" />
</asp:Panel>
</asp:View>
<asp:View ID="vueUserRightsModify" runat="server">
<asp:Label ID="Label6" runat="server" />
<max:ImageLinkButton ID="ImageLinkButton1" runat="server" OnClick="btnUserRightSave_Click" CausesValidation="false" />
<max:ImageLinkButton ID="ImageLinkButton3" runat="server" OnClick="btnUserRightCancel_Click" CausesValidation="false" />
<uc:AccessRightsCtrl ID="ucUserRightsModify" runat="server" />
</asp:View>
</asp:MultiView>
</asp:View>
<asp:View ID="vueUserGroupsAndTeams" runat="server">
<asp:Label ID="Label3" runat="server" />
<max:ImageLinkButton ID="btnUserGTSave" runat="server" OnClick="btnUserSave_Click" />
<max:ImageLinkButton ID="btnUserGTCancel" runat="server" OnClick="btnUserCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewUserGroupsTeams" runat="server">
<table><tr>
<td valign="top"><asp:Label ID="lblAvailable" runat="server" /><asp:Panel ID="panAvailable" runat="server">
<asp:GridView ID="gdvGTAvailable" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGTAvailable_OnSorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:CheckBox ID="chkGTAvailItem" runat="server" />
        <asp:HiddenField ID="hdfGTAvailItemKey" runat="server" Value='<%# Eval("Key") %>' />
        <asp:HiddenField ID="hdfGTAvailItemType" runat="server" Value='<%# Eval("TypeCode") %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="Name">
      <ItemTemplate>
        <asp:LinkButton ID="lnbGTAvailItemName" runat="server" OnClick="lnbGTAvailItemName_Click" CausesValidation="false" Text='<%# Eval("Name") %>' />
        <asp:Label ID="lblGTAvailItemName" runat="server" Visible="false" Text='<%# Eval("Name") %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="Type" SortExpression="Type" />
  </Columns>
</asp:GridView>
</asp:Panel></td>
<td valign="top"><asp:Button ID="btnGroupTeamAdd" runat="server" OnClick="btnGroupTeamAdd_Click" CausesValidation="false" /><br /><asp:Button ID="btnGroupTeamRemove" runat="server" OnClick="btnGroupTeamRemove_Click" CausesValidation="false" /></td>
<td valign="top"><asp:Label ID="lblMemberOf" runat="server" /><asp:Panel ID="panMemberOf" runat="server">
<asp:GridView ID="gdvGTMemberOf" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGTMemberOf_OnSorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:CheckBox ID="chkGTMemberItem" runat="server" />
        <asp:HiddenField ID="hdfGTMemberItemKey" runat="server" Value='<%# Eval("Key") %>' />
        <asp:HiddenField ID="hdfGTMemberItemType" runat="server" Value='<%# Eval("TypeCode") %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="Name">
      <ItemTemplate>
        <asp:LinkButton ID="lnbGTMemberItemName" runat="server" OnClick="lnbGTMemberItemName_Click" CausesValidation="false" Text='<%# Eval("Name") %>' />
        <asp:Label ID="lblGTMemberItemName" runat="server" Visible="false" Text='<%# Eval("Name") %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="Type" SortExpression="Type" />
  </Columns>
</asp:GridView>
</asp:Panel></td>
</tr></table>
</asp:Panel>
</asp:View>
<asp:View ID="vueUserUdfs" runat="server">
<asp:Label ID="Label1" runat="server" />
<max:ImageLinkButton ID="btnUserUdfSave" runat="server" OnClick="btnUserSave_Click" />
<max:ImageLinkButton ID="btnUserUdfCancel" runat="server" OnClick="btnUserCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewUserUdfs" runat="server"></asp:Panel>
</asp:View>
<asp:View ID="vueUserWinAuth" runat="server">
<asp:Label ID="Label2" runat="server" />
<max:ImageLinkButton ID="btnUserWinSave" runat="server" OnClick="btnUserSave_Click" />
<max:ImageLinkButton ID="btnUserWinCancel" runat="server" OnClick="btnUserCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewUserWinAuth" runat="server"></asp:Panel>
</asp:View>
<asp:View ID="vueGroupProps" runat="server">
<asp:Label ID="Label7" runat="server" />
<max:ImageLinkButton ID="ImageLinkButton2" runat="server" OnClick="btnUserGroupSave_Click" CausesValidation="false" />
<max:ImageLinkButton ID="ImageLinkButton4" runat="server" OnClick="btnUserGroupCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewGroupProps" runat="server">
<asp:Label ID="lblUserGroupProp" runat="server" /><br />
<asp:HiddenField ID="hdfUserGroupKey" runat="server" /><br />
<asp:Label ID="lblUserGroupName" runat="server" /><br />
<asp:TextBox ID="txtUserGroupName" runat="server" /><br />
<asp:Label ID="lblUserGroupID" runat="server" /><br />
<asp:TextBox ID="txtUserGroupID" runat="server" /><br />
<uc:AccessRightsCtrl ID="ucUserGroupRights" runat="server" /><br />
<asp:Label ID="lblErrMsgGroup" runat="server" />
</asp:Panel>
</asp:View>
<asp:View ID="vueDistributions" runat="server">
<asp:Label ID="Label8" runat="server" />
<max:ImageLinkButton ID="btnUserDistSave" runat="server" OnClick="btnUserSave_Click" />
<max:ImageLinkButton ID="btnUserDistCancel" runat="server" OnClick="btnUserCancel_Click" CausesValidation="false" />
<asp:Panel ID="panViewUserDist" runat="server"></asp:Panel>
</asp:View>
</asp:MultiView>
</asp:View>
<asp:View ID="vueUserRootMessage" runat="server">
<asp:Label ID="lblUserRootMsg" runat="server" />
<asp:HiddenField ID="hdfMsgField" runat="server" />
<asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnMsgOk1" runat="server" />
</asp:View>
</asp:MultiView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
