<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_TeamDetails" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserTreeCtrl" Src="~/Controls/UserTreeCtrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="GroupTeamListCtrl" Src="~/Controls/GroupTeamListCtrl.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
  <h2><asp:Label ID="SectionTitle" runat="server" /></h2>
  <h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
  <asp:Label ID="lblErrMsg" runat="server" />
  <asp:HiddenField ID="hdfOprCommand" runat="server" />
  <asp:HiddenField ID="hdfTeamKey" runat="server" />
  <asp:MultiView ID="mtvRoot" runat="server" ActiveViewIndex="0">
    <asp:View ID="vueTeamInfo" runat="server">
      <uc:PageTabs ID="pgtTabs" runat="server" OnTabClickedHandler="pgtTabs_TabClicked" />
      <asp:MultiView ID="mtvTeamInfo" runat="server" ActiveViewIndex="0">
        <asp:View ID="vueGeneral" runat="server">
          <asp:Panel ID="panViewGeneral" runat="server">
            <asp:Label ID="lblName" runat="server" AssociatedControlID="txtTeamName" />
            <asp:TextBox ID="txtTeamName" runat="server" />
            <asp:RequiredFieldValidator ID="rfvTeamName" runat="server" ControlToValidate="txtTeamName" Display="Dynamic" Text="*" />
            <br />
            <asp:Label ID="lblType" runat="server" AssociatedControlID="ddlTeamType" />
            <asp:DropDownList ID="ddlTeamType" runat="server" />
          </asp:Panel>
          <asp:Button ID="btnViewInfoSave" runat="server" OnClick="btnSave_Click" />
          <asp:Button ID="btnViewInfoCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
        </asp:View>
        <asp:View ID="vueMembers" runat="server">
          <asp:Panel ID="panViewMember" runat="server">
            <table><tr>
              <td valign="top"><asp:Label ID="lblUsers" runat="server" /><uc:UserTreeCtrl ID="utvUsers" runat="server" /></td>
              <td valign="top">
                <asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" CausesValidation="false" /><br />
                <asp:Button ID="btnAddAll" runat="server" OnClick="btnAddAll_Click" CausesValidation="false" /><br />
                <asp:Button ID="btnRemove" runat="server" OnClick="btnRemove_Click" CausesValidation="false" /><br />
                <asp:Button ID="btnRemoveAll" runat="server" OnClick="btnRemoveAll_Click" CausesValidation="false" /><br />
                <asp:Button ID="btnAddFrom" runat="server" OnClick="btnAddFrom_Click" CausesValidation="false" /><br />
                <asp:Button ID="btnRemoveFrom" runat="server" OnClick="btnRemoveFrom_Click" CausesValidation="false" />
              </td>
              <td valign="top">
                <asp:Label ID="lblMembers" runat="server" />
                <asp:GridView ID="gdvMembers" runat="server" AutoGenerateColumns="false" AllowSorting="true"
                    OnSorting="gdvMembers_Sorting" OnRowDataBound="gdvMembers_RowDataBound">
                  <Columns>
                    <asp:TemplateField>
                      <ItemTemplate>
                        <asp:CheckBox ID="chkMember" runat="server" />
                        <asp:HiddenField ID="hdfUserKey" runat="server" Value='<%# Eval("UserKey") %>' />
                        <asp:HiddenField ID="hdfMemberRight" runat="server" Value='<%# Eval("MemberRight") %>' />
                      </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField SortExpression="DisplayName">
                      <ItemTemplate><asp:Label ID="lblMemberName" runat="server" Text='<%# Eval("DisplayName") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                      <ItemTemplate>
                        <asp:DropDownList ID="ddlMemberRole" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMemberRole_SelectedIndexChanged">
                          <asp:ListItem Value="0">Member</asp:ListItem>
                          <asp:ListItem Value="1">Leader</asp:ListItem>
                        </asp:DropDownList>
                      </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                      <ItemTemplate>
                        <asp:DropDownList ID="ddlMemberRight" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMemberRight_SelectedIndexChanged">
                          <asp:ListItem Value="0">Full</asp:ListItem>
                          <asp:ListItem Value="1">Modify</asp:ListItem>
                          <asp:ListItem Value="2">Read</asp:ListItem>
                        </asp:DropDownList>
                      </ItemTemplate>
                    </asp:TemplateField>
                  </Columns>
                </asp:GridView>
                <asp:CustomValidator ID="vcmMember" runat="server" Display="Dynamic" />
              </td>
            </tr></table>
          </asp:Panel>
          <asp:Button ID="btnViewMemSave" runat="server" OnClick="btnSave_Click" />
          <asp:Button ID="btnViewMemCancel" runat="server" OnClick="btnCancel_Click" CausesValidation="false" />
        </asp:View>
      </asp:MultiView>
    </asp:View>
    <asp:View ID="vueGroupTeamList" runat="server">
      <uc:GroupTeamListCtrl ID="ucGroupTeamList" runat="server" />
      <asp:Button ID="btnListOK" runat="server" OnClick="btnListOK_Click" CausesValidation="false" />
      <asp:Button ID="btnListCancel" runat="server" OnClick="btnListCancel_Click" CausesValidation="false" />
    </asp:View>
  </asp:MultiView>
</asp:Content>
