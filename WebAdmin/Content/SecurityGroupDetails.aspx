<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_SecurityGroupDetails" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<%@ Register TagPrefix="uc" TagName="AccessRightsCtrl" Src="~/Controls/AccessRightsCtrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserTreeCtrl" Src="~/Controls/UserTreeCtrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="GroupTeamListCtrl" Src="~/Controls/GroupTeamListCtrl.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="mtvRoot" runat="server" ActiveViewIndex="0">
<asp:View ID="vueGroup" runat="server">
<asp:MultiView ID="mtvGroup" runat="server" ActiveViewIndex="0">
<asp:View ID="vueGroupInfo" runat="server">
<asp:Panel ID="panViewGroupInfo" runat="server">
<asp:Image ID="SectionImage" runat="server" ImageUrl="~/images/blank.gif" />
<asp:Label ID="SectionTitle" runat="server" />
<asp:Label ID="SectionSubTitle" runat="server" />
<uc:PageTabs ID="pgtGroupTabs" runat="server" OnTabClickedHandler="pgtGroupTabs_TabClicked" />
<asp:Label ID="Label2" runat="server" />
<max:ImageLinkButton ID="btnGrpInfoSave" runat="server" OnClick="btnGroupSave_Click" />
<max:ImageLinkButton ID="btnGrpInfoCancel" runat="server" OnClick="btnGroupCancel_Click" CausesValidation="false" />
<asp:Label ID="lblTitleGroupAndId" runat="server" />
<asp:HiddenField ID="hdfGroupKey" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Display="Dynamic" Text="*" />
<asp:Label ID="lblID" runat="server" />
<asp:TextBox ID="txtID" runat="server" />
<asp:RequiredFieldValidator ID="rfvID" runat="server" ControlToValidate="txtID" Display="Dynamic" Text="*" />
<asp:RegularExpressionValidator ID="revID" runat="server" ControlToValidate="txtID" Display="Dynamic" Text="*" />
<asp:Label ID="lblTitleRights" runat="server" />
<uc:AccessRightsCtrl ID="ucGroupRights" runat="server" />
<asp:ValidationSummary ID="vdsGroupMsg" runat="server" />
<asp:CustomValidator ID="vcmGeneral" runat="server" />
</asp:Panel>
</asp:View>
<asp:View ID="vueGroupMember" runat="server">
<asp:Panel ID="panUserTree" runat="server">
<asp:Label ID="Label1" runat="server" />
<max:ImageLinkButton ID="btnGrpMemSave" runat="server" OnClick="btnGroupSave_Click" />
<max:ImageLinkButton ID="btnGrpMemCancel" runat="server" OnClick="btnGroupCancel_Click" CausesValidation="false" />
<asp:Label ID="lblAvailableUsers" runat="server" />
<asp:Label ID="lblMembers" runat="server" />
<uc:UserTreeCtrl ID="ucUserTree" runat="server" OnUserNodeClicked="ucUserTree_UserNodeClicked" />
</asp:Panel>
<asp:Panel ID="panMembers" runat="server">
<asp:Button ID="btnMemAdd" runat="server" CausesValidation="false" OnClick="btnMemAdd_Click" />
<asp:Button ID="btnMemAddAll" runat="server" CausesValidation="false" OnClick="btnMemAddAll_Click" />
<asp:Button ID="btnMemRemove" runat="server" CausesValidation="false" OnClick="btnMemRemove_Click" />
<asp:Button ID="btnMemRemoveAll" runat="server" CausesValidation="false" OnClick="btnMemRemoveAll_Click" />
<asp:Button ID="btnMemAddFrom" runat="server" CausesValidation="false" OnClick="btnMemAddFrom_Click" />
<asp:Button ID="btnMemRemoveFrom" runat="server" CausesValidation="false" OnClick="btnMemRemoveFrom_Click" />
<asp:GridView ID="gdvGroupMembers" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGroupMembers_OnSorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate><asp:CheckBox ID="chkGrpMember" runat="server" /><asp:HiddenField ID="hdfMemberUserKey" runat="server" Value='<%# Eval("UserKey") %>' /></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="DisplayName">
      <ItemTemplate><asp:LinkButton ID="lnbMemberName" runat="server" OnClick="lnbMemberName_Click" CausesValidation="false" Text='<%# Eval("DisplayName") %>' /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="Department" SortExpression="Department" />
  </Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="panViewGroupMember" runat="server">

</asp:Panel>
</asp:View>
</asp:MultiView>
</asp:View>
<asp:View ID="vueUsrRights" runat="server">
<asp:Label ID="Label4" runat="server" />
<max:ImageLinkButton ID="btnUserRightModifySave" runat="server" OnClick="btnUserRightModifySave_Click" />
<max:ImageLinkButton ID="btnUserRightCancel" runat="server" OnClick="btnUserRightCancel_Click" CausesValidation="false" />
<asp:Label ID="lblTitleRightUser" runat="server" />
<asp:Label ID="lblUserNameOfRights" runat="server" />
<asp:HiddenField ID="hdfUserKeyOfRights" runat="server" />
<uc:AccessRightsCtrl ID="ucUserRights" runat="server" />
<asp:ValidationSummary ID="vsmUserRights" runat="server" />
<asp:CustomValidator ID="vcmUserRights" runat="server" />
</asp:View>
<asp:View ID="vueTeamAndGroupList" runat="server">
<asp:Panel ID="panGroupTeamList" runat="server">
<asp:Label ID="Label3" runat="server" />
<max:ImageLinkButton ID="btnListOK" runat="server" OnClick="btnListOK_Click" />
<max:ImageLinkButton ID="btnListCancel" runat="server" OnClick="btnListCancel_Click" CausesValidation="false" />
<asp:HiddenField ID="hdfOprCommand" runat="server" />
<uc:GroupTeamListCtrl ID="ucGroupTeamList" runat="server" />
</asp:Panel>
</asp:View>
<asp:View ID="vueMessage" runat="server">
<asp:Label ID="lblDelMainTitle" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnMsgOK" runat="server" OnClick="btnGroupCancel_Click" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<asp:UpdatePanel ID="GroupList" runat="server" UpdateMode="Conditional"><ContentTemplate>

</ContentTemplate></asp:UpdatePanel>
</asp:Content>
