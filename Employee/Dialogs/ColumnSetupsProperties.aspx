<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.ColumnSetupProperties" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="Scripts/dialogs.js"></script></head>
<body>
  <form id="ColumnSetupsProperties" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="hidCurrentKey" runat="server" />
    <input type="hidden" id="hidSelectedValues" runat="server" />
    <input type="hidden" id="hidColListDirty" runat="server" />
    <asp:Label id="lblDetailView" runat="server" />
    <asp:Label id="lblName" runat="server" />
    <asp:TextBox id="txtName" runat="server" />
    <asp:Label id="lblDescription" runat="server" />
    <asp:TextBox id="txtDescription" runat="server" />
    <asp:Label id="lblSecurity" runat="server" />
    <asp:RadioButtonList id="rbSecurity" runat="server"><asp:ListItem Value="">Public</asp:ListItem><asp:ListItem Value="private">Private</asp:ListItem></asp:RadioButtonList>
    <asp:Label id="lblFullAccess" runat="server" />
    <asp:Label id="labelFullAccess" runat="server" />
    <asp:DropDownList id="fieldFullAccess" runat="server" />
    <asp:Label id="lblReadAccess" runat="server" />
    <asp:Label id="labelReadAccess" runat="server" />
    <asp:DropDownList id="fieldReadAccess" runat="server" />
    <asp:Table id="Table1" runat="server" />
    <asp:Label id="lblColumn" runat="server" />
    <asp:Button id="btnTabEdit" runat="server" />
    <asp:Button id="btnTabPreview" runat="server" />
    <asp:Label id="lblDefinedCol" runat="server" />
    <asp:ImageButton id="MoveUpButton" runat="server" />
    <asp:ImageButton id="MoveDownButton" runat="server" />
    <asp:Table id="Table11" runat="server" />
    <asp:ListBox id="cbColumnList" runat="server" />
    <asp:Button id="AddButton" runat="server" />
    <asp:Button id="DeleteButton" runat="server" />
    <asp:Label id="lblSelColDetails" runat="server" />
    <asp:Label id="lblContentTemp" runat="server" />
    <asp:Button id="MergeButton" runat="server" />
    <asp:TextBox id="txtTemplate" runat="server" />
    <asp:Label id="lblHeader" runat="server" />
    <asp:Label id="lblWidth" runat="server" />
    <asp:TextBox id="txtHeader" runat="server" />
    <asp:TextBox id="txtWidth" runat="server" />
    <asp:Table id="Table8" runat="server" />
    <asp:Table id="Table7" runat="server" />
    <asp:Panel id="panelEdit" runat="server" />
    <vw1:MaxGridBase id="previewGrid" runat="server" />
    <span id="gridframe" runat="server"></span>
    <asp:Panel id="panelPreview" runat="server" />
    <asp:Panel id="panelMain" runat="server" />
    <asp:Table id="Table6" runat="server" />
    <asp:Table id="Table5" runat="server" />
    <asp:Button id="OkButton" runat="server" />
    <asp:Button id="CancelButton" runat="server" />
    <asp:Table id="Table2" runat="server" />
    <asp:Table id="Table9" runat="server" />
    <asp:Table id="Table4" runat="server" />
    <asp:Table id="Table3" runat="server" />
  </form>
</body>
</html>
