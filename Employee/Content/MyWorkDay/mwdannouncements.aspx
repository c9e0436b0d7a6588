<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdAnnouncements" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<link rel="stylesheet" type="text/css" href="../../styles/portal.css" />
<script type="text/javascript" src="../../javascript/portal.js"></script>
</head>
<body>
  <form id="Form1" runat="server">
    <asp:Label id="Label1" runat="server" CssClass="mwd_title" />
    <asp:Table id="Table1" runat="server">
      <asp:TableRow id="ControlsTableRow" runat="server">
        <asp:TableCell>
          <asp:ImageButton id="PrevAnnouncement" runat="server" ImageUrl="../../images/btn_prev.gif" AlternateText="&lt;" />
          <asp:DropDownList id="AnnouncementList" runat="server" AutoPostBack="true" />
          <asp:ImageButton id="NextAnnouncement" runat="server" ImageUrl="../../images/btn_next.gif" AlternateText="&gt;" />
        </asp:TableCell>
      </asp:TableRow>
      <asp:TableRow id="DateTableRow" runat="server">
        <asp:TableCell><asp:Label id="lblDate" runat="server" /></asp:TableCell>
        <asp:TableCell id="Tablecell1" runat="server"><asp:Label id="AnnouncementDate" runat="server" /></asp:TableCell>
      </asp:TableRow>
      <asp:TableRow id="SubjectTableRow" runat="server">
        <asp:TableCell><asp:Label id="lblSubject" runat="server" /></asp:TableCell>
        <asp:TableCell><asp:Label id="AnnouncementSubject" runat="server" /></asp:TableCell>
      </asp:TableRow>
      <asp:TableRow>
        <asp:TableCell id="annText" runat="server" ColumnSpan="2" />
      </asp:TableRow>
    </asp:Table>
  </form>
</body>
</html>
