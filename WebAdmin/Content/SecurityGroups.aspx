<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/LeftPanelMenu.master" Inherits="Content_Groups" %>
<asp:Content ContentPlaceHolderID="MaxAdminContent" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Image ID="SectionImage" runat="server" ImageUrl="~/images/blank.gif" />
<asp:Label ID="SectionTitle" runat="server" />
<asp:Label ID="SectionSubTitle" runat="server" />
<span id="lblTeamList" runat="server"></span>
<asp:Panel ID="panHeader_Action" runat="server">
<max:ImageLinkButton ID="btnAdd" runat="server" OnClick="btnAdd_Click" />
<max:ImageLinkButton ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
</asp:Panel>
<asp:Panel ID="panHeader_Message" runat="server">
<asp:Label ID="lblDelMsg" runat="server" />
<max:ImageLinkButton ID="btnDelMsgYes" runat="server" OnClick="btnDelMsgYes_Click" />
<max:ImageLinkButton ID="btnDelMsgNo" runat="server" OnClick="btnDelMsgNo_Click" CausesValidation="false" />
</asp:Panel>
<asp:UpdatePanel ID="GroupList" runat="server" UpdateMode="Conditional"><ContentTemplate>
<asp:GridView ID="gdvGroups" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGroups_OnSorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkGroup_CheckedChanged" /><asp:HiddenField ID="hdfGroupKey" runat="server" Value='<%# ((Valraria.Data.Group)Container.DataItem).Key %>' /></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="Name">
      <ItemTemplate><asp:LinkButton ID="lnbName" runat="server" OnClick="lnbName_Click" Text='<%# ((Valraria.Data.Group)Container.DataItem).Name.Value %>' /></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:Label ID="lblErrMsg" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
