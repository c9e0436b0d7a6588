<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.CompanyLibrary" %>
<%@ Register TagPrefix="uc" TagName="Header" Src="../Header.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="Form1" runat="server">
    <uc:Header id="header" runat="server" />
    <asp:PlaceHolder id="WarningPanel" runat="server" />
    <asp:TreeView id="TreeViewControl" runat="server" />
    <input type="hidden" id="DocKeyToDownload" runat="server" />
    <input type="hidden" id="DocFileNameToDownload" runat="server" />
    <input type="hidden" id="CurrentFolderKey" runat="server" />
    <div id="lblSearchDocs" runat="server"></div>
    <select id="SelectedDocList" runat="server"></select>
    <input type="button" id="DownloadBtn" runat="server" />
    <div id="ddmenulist0" class="ddmenulist">
      <div id="ddCompLibSearchFilename" runat="server" class="ddmenucmd"></div>
      <div id="ddCompLibSearchAuthor" runat="server" class="ddmenucmd"></div>
      <div id="ddCompLibSearchCreationDate" runat="server" class="ddmenucmd"></div>
      <div id="ddCompLibSearchLastModifiedDate" runat="server" class="ddmenucmd"></div>
      <div id="ddCompLibClearSearch" runat="server" class="ddmenucmd"></div>
    </div>
    <div id="ddmenulist1" class="ddmenulist">
      <div id="ddActions_Download" runat="server" class="ddmenucmd"></div>
      <div id="ACTION_TIMETASK" runat="server" class="ddmenucmd"></div>
      <div id="ddActions_Email" runat="server" class="ddmenucmd"></div>
    </div>
    <input type="hidden" id="hidTimerStarted" runat="server" />
  </form>
</body>
</html>
