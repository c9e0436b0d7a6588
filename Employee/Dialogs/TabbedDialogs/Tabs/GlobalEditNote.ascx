<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.GlobalEditNote" %>
<asp:Label id="noteLabel" runat="server" />
<asp:TextBox id="noteText" runat="server" />
<asp:DropDownList id="noteOwner" runat="server" />
<asp:DropDownList id="noteReadAccess" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell id="noteCategoryCell" runat="server" /></asp:TableRow></asp:Table>
<asp:DropDownList id="noteCategory" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="panelNoteEdit" runat="server" />
<span id="winTabContent" runat="server"></span>
