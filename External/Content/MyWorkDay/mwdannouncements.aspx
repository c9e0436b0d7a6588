<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.MyWorkDay.mwdAnnouncements" %>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Label id="lblNews" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:ImageButton id="PrevAnnouncement" runat="server" ImageUrl="~/images/buttons/btnPrev.gif" AlternateText="Previous" ToolTip="Previous" />
<asp:ImageButton id="NextAnnouncement" runat="server" ImageUrl="~/images/buttons/btnNext.gif" AlternateText="Next" ToolTip="Next" />
<asp:DropDownList id="AnnouncementList" runat="server" />
<asp:CheckBox id="ckShowAll" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="Tablecell1" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="annText" runat="server" /></asp:TableRow></asp:Table>
<asp:Table id="Table1" runat="server" />
</form>
</body>
</html>
