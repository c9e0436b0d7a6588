<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_Users" %>
<%@ Register TagPrefix="uc" TagName="MaxGridViewPagger" Src="~/Controls/MaxGridViewPagger.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
  <asp:ScriptManager ID="ScriptManagerUsers" runat="server" OnAsyncPostBackError="ScriptManagerUsers_OnAsyncPostBackError" />
  <h2><asp:Label ID="SectionTitle" runat="server" /></h2>
  <h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
  <asp:MultiView ID="mtvRoot" runat="server" ActiveViewIndex="0">
    <asp:View ID="vueUsers" runat="server">
      <h4 id="lblUserList" runat="server"></h4>
      <asp:Label ID="lblSearch" runat="server" AssociatedControlID="txtSearch" />
      <asp:TextBox ID="txtSearch" runat="server" />
      <asp:RegularExpressionValidator ID="vreSearch" runat="server" ControlToValidate="txtSearch" Display="Dynamic" />
      <asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
      <asp:Button ID="btnSearchAll" runat="server" OnClick="btnSearchAll_Click" CausesValidation="false" />
      <div>
        <asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" CausesValidation="false" />
        <asp:Button ID="btnDel" runat="server" OnClick="btnDel_Click" CausesValidation="false" />
        <asp:Button ID="btnPwd" runat="server" OnClick="btnPwd_Click" CausesValidation="false" />
        <asp:Button ID="btnPref" runat="server" OnClick="btnPref_Click" CausesValidation="false" />
      </div>
      <asp:GridView ID="gdvUsers" runat="server" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true" DataKeyNames="Key"
          OnSorting="gdvUsers_Sorting" OnPageIndexChanging="gdvUsers_PageIndexChanging" OnRowDataBound="gdvUsers_RowDataBound"
          OnSelectedIndexChanged="gdvUsers_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField>
            <ItemTemplate>
              <asp:CheckBox ID="chkUser" runat="server" AutoPostBack="true" OnCheckedChanged="chkUser_CheckedChanged" />
              <asp:HiddenField ID="hdfUserKey" runat="server" Value='<%# Eval("Key") %>' />
            </ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="DATA0001" SortExpression="SORT0001" />
          <asp:TemplateField SortExpression="DisplayName">
            <ItemTemplate>
              <asp:HyperLink ID="lnkUser" runat="server" Visible='<%# (bool)Eval("IsLnkButton") %>' Text='<%# Server.HtmlEncode(Eval("DisplayName").ToString()) %>'
                  NavigateUrl='<%# "UserDetails.aspx?CID=user&Flag=0&Key=" + Eval("Key") %>' onclick="event.cancelBubble = true;" />
              <asp:Label ID="lblUser" runat="server" Visible='<%# !(bool)Eval("IsLnkButton") %>' Text='<%# Server.HtmlEncode(Eval("DisplayName").ToString()) %>' />
            </ItemTemplate>
          </asp:TemplateField>
      <asp:BoundField DataField="DATA0003" SortExpression="SORT0003" />
      <asp:BoundField DataField="DATA0004" SortExpression="SORT0004" />
      <asp:BoundField DataField="DATA0005" SortExpression="SORT0005" />
      <asp:BoundField DataField="DATA0006" SortExpression="SORT0006" />
      <asp:BoundField DataField="DATA0007" SortExpression="SORT0007" />
      <asp:BoundField DataField="DATA0008" SortExpression="SORT0008" />
      <asp:BoundField DataField="DATA0009" SortExpression="SORT0009" />
          <asp:TemplateField />
        </Columns>
        <PagerTemplate>
          <uc:MaxGridViewPagger ID="pagger" runat="server" OnPageSizeChanged="gdvUsers_PageSizeChanged" />
        </PagerTemplate>
      </asp:GridView>
    </asp:View>
    <asp:View ID="vuePassword" runat="server">
      <h4 id="lblChangePswd" runat="server"></h4>
      <asp:HiddenField ID="hdfPwdUserKey" runat="server" />
      <asp:Label ID="lblPwdUserIdTitle" runat="server" /> <asp:Label ID="lblPwdUserId" runat="server" /><br />
      <asp:Label ID="lblPwdOldPwd" runat="server" /> <asp:TextBox ID="txtPwdOldPwd" runat="server" TextMode="Password" /><br />
      <asp:Label ID="lblPwdNewPwd" runat="server" /> <asp:TextBox ID="txtPwdNewPwd" runat="server" TextMode="Password" /><br />
      <asp:Label ID="lblPwdConfirmPwd" runat="server" /> <asp:TextBox ID="txtPwdConfirmPwd" runat="server" TextMode="Password" /><br />
      <asp:Label ID="lblErrMsgPwd" runat="server" /><br />
      <asp:Button ID="btnPwdSave" runat="server" OnClick="btnPwdSave_Click" />
      <asp:Button ID="btnPwdCancel" runat="server" OnClick="btnPwdCancel_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="vueDelUser" runat="server">
      <h4><asp:Label ID="lblDelMainTitle" runat="server" /></h4>
      <asp:Label ID="lblDelSubTitle" runat="server" />
      <asp:HiddenField ID="hdfDelUserKey" runat="server" />
      <asp:HiddenField ID="hdfDelStepId" runat="server" />
      <asp:HiddenField ID="hdfDelTransNotesTo" runat="server" />
      <asp:HiddenField ID="hdfDelTransCasesTo" runat="server" />
      <asp:DropDownList ID="ddlDelTransferUserList" runat="server" />
      <asp:DropDownList ID="ddlDelTransferCasesUserList" runat="server" />
      <asp:Button ID="btnDelYes" runat="server" OnClick="btnDelYes_Click" />
      <asp:Button ID="btnDelNo" runat="server" OnClick="btnDelNo_Click" />
      <asp:Button ID="btnDelCancel" runat="server" OnClick="btnDelCancel_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="vueAddUser" runat="server">
      <h4 id="lblCopyUserProp" runat="server"></h4>
      <asp:HiddenField ID="hdfAddUserKey" runat="server" />
      <asp:Label ID="lblAddTitle" runat="server" />
      <asp:DropDownList ID="ddlAddCopyPropUsers" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddCopyPropUsers_SelectedIndexChanged" /><br />
      <asp:Label ID="lblAddSelProps" runat="server" /><br />
      <asp:CheckBox ID="chkAddCopyBasicInfo" runat="server" /><br />
      <asp:CheckBox ID="chkAddCopyUDFs" runat="server" /><br />
      <asp:CheckBox ID="chkAddCopyRights" runat="server" /><br />
      <asp:CheckBox ID="chkAddCopyGroupTeams" runat="server" /><br />
      <asp:CheckBox ID="chkAddCopyPrefs" runat="server" /><br />
      <asp:Button ID="btnAddOK" runat="server" OnClick="btnCopyPropOK_Click" />
      <asp:Button ID="btnAddCancel" runat="server" OnClick="btnCopyPropCancel_Click" CausesValidation="false" />
    </asp:View>
  </asp:MultiView>
</asp:Content>
