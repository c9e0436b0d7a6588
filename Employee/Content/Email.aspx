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
    <asp:Panel id="panelMain" runat="server">
      <table><tr><td id="folderColumn" runat="server" valign="top"><asp:TreeView id="FolderTree" runat="server" /></td>
        <td valign="top"><mx:MaxGridBase id="emailGrid" runat="server" /><asp:PlaceHolder id="phPreviewPane" runat="server" /></td></tr></table>
    </asp:Panel>
    <asp:Panel id="panelLogin" runat="server">
      <asp:Label id="lblUsage" runat="server" /><br />
      <asp:Label id="lblUsage2" runat="server" />
      <asp:Panel id="panelIMAPLogin" runat="server">
        <asp:Label id="lblServer" runat="server" /> <asp:TextBox id="txtServer" runat="server" /><br />
        <asp:Label id="lblUserID" runat="server" /> <asp:TextBox id="txtUserId" runat="server" /><br />
        <asp:Label id="lblPassword" runat="server" /> <asp:TextBox id="txtPassword" runat="server" TextMode="Password" />
      </asp:Panel>
      <asp:Panel id="panelSMTPLogin" runat="server">
        <asp:Label id="lblSMTPServer" runat="server" /> <asp:TextBox id="txtSMTPServer" runat="server" /><br />
        <asp:Label id="lblSMTPUserID" runat="server" /> <asp:TextBox id="txtSMTPUserId" runat="server" /><br />
        <asp:Label id="lblSMTPPassword" runat="server" /> <asp:TextBox id="txtSMTPPassword" runat="server" TextMode="Password" />
      </asp:Panel>
      <asp:Button id="btnLogin" runat="server" />
    </asp:Panel>
    <div id="ddmenulist0" class="ddmenulist">
      <div id="EDIT_COMPOSE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_DELETE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_REPLY" runat="server" class="ddmenucmd" onclick="return emailMenu(this);"></div>
      <div id="EDIT_REPLYALL" runat="server" class="ddmenucmd" onclick="return emailMenu(this);"></div>
      <div id="EDIT_FORWARD" runat="server" class="ddmenucmd" onclick="return emailMenu(this);"></div>
      <div id="EDIT_MARKASREAD" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_MARKASUNREAD" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_MOVETO" runat="server" class="ddmenucmd" onclick="return emailMenu(this);"></div>
      <div id="EDIT_FLAGMESSAGE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_FLAGCOMPLETE" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_CLEARFLAG" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_OPENABENTRY" runat="server" class="ddmenucmd" onclick="return emailMenu(this);"></div>
      <div id="EDIT_SELECTALL" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_DESELECTALL" runat="server" class="ddmenucmd"></div>
      <div id="EDIT_INVERTSELECTION" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="PRINT_MESSAGE" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist2" class="ddmenulist">
      <div id="SAVE_SELEMAILMSG" runat="server" class="ddmenucmd"></div>
      <div id="SAVE_SELEMAILMSGTOCASE" runat="server" class="ddmenucmd"></div>
      <div id="SAVE_ASNEWABENTRY" runat="server" class="ddmenucmd"></div>
      <div id="CREATE_CASE_FROM_EMAIL" runat="server" class="ddmenucmd"></div>
      <div id="CREATE_APPT" runat="server" class="ddmenucmd"></div>
      <div id="CREATE_TASK" runat="server" class="ddmenucmd"></div>
      <div id="CREATE_PERSONALAPPT" runat="server" class="ddmenucmd"></div>
      <div id="CREATE_PERSONALTASK" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
    </div>
    <input type="hidden" id="hidTimerStarted" runat="server" />
    <input type="hidden" id="hidPreviousShowAbEntryFilter" runat="server" />
    <input type="hidden" id="hidFolderColumnWidth" runat="server" />
  </form>
</body>
</html>
