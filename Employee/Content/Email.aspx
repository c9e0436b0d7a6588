<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Email" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <input type="hidden" id="hidPreviewFlag" runat="server" />
    <input type="hidden" id="hidIsDeletedItemsSelected" runat="server" />
    <input type="hidden" id="hidDeleteMessageAfterSave" runat="server" />
    <asp:TreeView id="FolderTree" runat="server" />
    <table><tr><td id="folderColumn" runat="server"></td></tr></table>
    <mx:MaxGridBase id="emailGrid" runat="server" />
    <asp:PlaceHolder id="phPreviewPane" runat="server" />
    <asp:Panel id="panelMain" runat="server" />
    <asp:Label id="lblUsage" runat="server" />
    <asp:Label id="lblUsage2" runat="server" />
    <asp:Label id="lblServer" runat="server" />
    <asp:TextBox id="txtServer" runat="server" />
    <asp:Label id="lblUserID" runat="server" />
    <asp:TextBox id="txtUserId" runat="server" />
    <asp:Label id="lblPassword" runat="server" />
    <asp:TextBox id="txtPassword" runat="server" />
    <asp:Panel id="panelIMAPLogin" runat="server" />
    <asp:Label id="lblSMTPServer" runat="server" />
    <asp:TextBox id="txtSMTPServer" runat="server" />
    <asp:Label id="lblSMTPUserID" runat="server" />
    <asp:TextBox id="txtSMTPUserId" runat="server" />
    <asp:Label id="lblSMTPPassword" runat="server" />
    <asp:TextBox id="txtSMTPPassword" runat="server" />
    <asp:Panel id="panelSMTPLogin" runat="server" />
    <asp:Button id="btnLogin" runat="server" />
    <asp:Panel id="panelLogin" runat="server" />
    <div id="EDIT_COMPOSE" runat="server"></div>
    <div id="EDIT_DELETE" runat="server"></div>
    <div id="EDIT_REPLY" runat="server"></div>
    <div id="EDIT_REPLYALL" runat="server"></div>
    <div id="EDIT_FORWARD" runat="server"></div>
    <div id="EDIT_MARKASREAD" runat="server"></div>
    <div id="EDIT_MARKASUNREAD" runat="server"></div>
    <div id="EDIT_MOVETO" runat="server"></div>
    <div id="EDIT_FLAGMESSAGE" runat="server"></div>
    <div id="EDIT_FLAGCOMPLETE" runat="server"></div>
    <div id="EDIT_CLEARFLAG" runat="server"></div>
    <div id="EDIT_OPENABENTRY" runat="server"></div>
    <div id="EDIT_SELECTALL" runat="server"></div>
    <div id="EDIT_DESELECTALL" runat="server"></div>
    <div id="EDIT_INVERTSELECTION" runat="server"></div>
    <div id="PRINT_MESSAGE" runat="server"></div>
    <div id="SAVE_SELEMAILMSG" runat="server"></div>
    <div id="SAVE_SELEMAILMSGTOCASE" runat="server"></div>
    <div id="SAVE_ASNEWABENTRY" runat="server"></div>
    <div id="CREATE_CASE_FROM_EMAIL" runat="server"></div>
    <div id="CREATE_APPT" runat="server"></div>
    <div id="CREATE_TASK" runat="server"></div>
    <div id="CREATE_PERSONALAPPT" runat="server"></div>
    <div id="CREATE_PERSONALTASK" runat="server"></div>
    <div id="ACTION_TIMETASK" runat="server"></div>
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidPreviousShowAbEntryFilter" runat="server" />
    <input type="hidden" id="hidFolderColumnWidth" runat="server" />
  </form>
</body>
</html>
