<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABNotes" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<vw1:MaxGridBase id="notesGrid" runat="server" />
<asp:Panel id="panelView" runat="server" />
<asp:Label id="noteLabel" runat="server" />
<asp:ImageButton id="PreviousNoteButton" runat="server" />
<asp:ImageButton id="NextNoteButton" runat="server" />
<asp:TextBox id="noteText" runat="server" />
<asp:TextBox id="noteDate" runat="server" />
<asp:TextBox id="noteTime" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="panelEdit" runat="server" />
<span id="winTabContent" runat="server"></span>
