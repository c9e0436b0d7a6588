<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFTableItems" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title><script type="text/javascript" src="../../../Scripts/dialogs.js"></script></head>
<body>
  <form id="UdfDialogForm" runat="server">
    <asp:ScriptManager id="scriptManager" runat="server" />
    <input type="hidden" id="hdnScrollTop" runat="server" />
    <asp:HiddenField id="ModifyAccess" runat="server" />
    <asp:HiddenField id="CurrentUdfKey" runat="server" />
    <asp:HiddenField id="CurrentItemKey" runat="server" />
    <asp:HiddenField id="DeleteMessage" runat="server" />
    <asp:Label id="HeaderTitleLabel" runat="server" />
    <asp:Label id="FieldNameLabel" runat="server" />
    <vw1:ImageLinkButton id="imgLinkAddItem" runat="server" OnClick="AddItem" />
    <vw1:ImageLinkButton id="imgLinkDelete" runat="server" OnClick="DeleteItem" />
    <vw1:ImageLinkButton id="imgLinkMoveUp" runat="server" OnClick="MoveItemUp" />
    <vw1:ImageLinkButton id="imgLinkMoveDown" runat="server" OnClick="MoveItemDown" />
    <vw1:ImageLinkButton id="imgLinkClose" runat="server" />
    <asp:UpdatePanel id="UdfTableItemsUpdatePanel" runat="server">
      <ContentTemplate>
        <asp:GridView id="ItemsGrid" runat="server" AutoGenerateColumns="false"
            OnSelectedIndexChanged="ItemsGrid_OnSelectedIndexChanged" OnRowEditing="ItemsGrid_OnRowEditing" OnRowDataBound="ItemsGrid_OnRowDataBound">
          <Columns>
            <asp:BoundField DataField="ItemName" HtmlEncode="false" />
            <asp:BoundField DataField="RequestedBy" />
            <asp:BoundField DataField="CreateDateTime" />
            <asp:BoundField DataField="Creator" HtmlEncode="false" />
          </Columns>
        </asp:GridView>
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
