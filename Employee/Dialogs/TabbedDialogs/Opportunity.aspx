<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.OpportunityTabDlg" %>
<%@ Register TagPrefix="empd" Namespace="Valraria.Employee.Dialogs" Assembly="Employee" %>
<!DOCTYPE html>
<html>
<head><title></title><script type="text/javascript" src="../Scripts/dialogs.js"></script><empd:DialogString Name="JSS_MsgCloseConfirm" Key="MSG_DLG_CLOSE_WITHOUT_SAVING" runat="server" /></head>
<body>
  <form id="Form1" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="hidDialogKey" runat="server" />
    <asp:PlaceHolder id="Toolbar" runat="server" />
    <asp:Panel id="ScriptHolder" runat="server" />
    <asp:Panel id="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
    <asp:Panel id="panelNothingSelected" runat="server" Visible="false"><%= interfaceStringUnableCreateOppt %> <%= interfaceStringCreateOpptRequire %></asp:Panel>
    <asp:Panel id="SavedNoteTextPanel" runat="server" Visible="false"><%= interfaceStringNoteNotSaved %> <%= interfaceStringNoteSaveHint %>
      <asp:TextBox id="notetext" runat="server" TextMode="MultiLine" />
    </asp:Panel>
  </form>
</body>
</html>
