<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABNotes" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:PlaceHolder id="phCalendar" runat="server" />
<vw1:MaxGridBase id="notesGrid" runat="server" />
<asp:Panel id="panelView" runat="server" />
<asp:Panel id="panelEdit" runat="server">
  <asp:Label id="noteLabel" runat="server" />
  <asp:ImageButton id="PreviousNoteButton" runat="server" />
  <asp:ImageButton id="NextNoteButton" runat="server" />
  <asp:TextBox id="noteText" runat="server" TextMode="MultiLine" />
  <asp:Table id="bottomRightSection" runat="server">
    <asp:TableRow runat="server">
      <asp:TableCell id="tcProp" runat="server" />
      <asp:TableCell id="tcDate" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="noteDate" runat="server" /></asp:TableCell>
      <asp:TableCell id="tcTime" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="noteTime" runat="server" /></asp:TableCell>
      <asp:TableCell id="tcCreator" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="noteCreator" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow runat="server">
      <asp:TableCell id="tcDetails" runat="server" />
      <asp:TableCell id="tcFullAccess" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="noteOwner" runat="server" /></asp:TableCell>
      <asp:TableCell id="tcReadAccess" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="noteReadAccess" runat="server" /></asp:TableCell>
      <asp:TableCell id="noteCategoryCell" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="noteCategory" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Table id="Table1" runat="server" />
</asp:Panel>
<span id="winTabContent" runat="server"></span>
