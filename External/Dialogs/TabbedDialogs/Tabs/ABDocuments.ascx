<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABDocuments" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<vw1:MaxGridBase id="docsGrid" runat="server" />
<asp:Panel id="panelView" runat="server" />
<asp:Label id="docLabel" runat="server" />
<asp:TextBox id="docName" runat="server" />
<asp:TextBox id="docDesc" runat="server" />
<asp:Table id="Table2" runat="server" />
<asp:TextBox id="docDate" runat="server" />
<asp:TextBox id="docTime" runat="server" />
<asp:Table id="Table3" runat="server" />
<asp:Label id="UploadReplaceLabel" runat="server" />
<input type="file" id="fieldAttachment" runat="server" />
<asp:Table id="Table5" runat="server" />
<asp:Table runat="server"><asp:TableRow id="rowUpload" runat="server" /></asp:Table>
<asp:Label id="NoteLabel" runat="server" />
<asp:Table id="Table6" runat="server" />
<asp:Table id="Table1" runat="server" />
<asp:Panel id="panelEdit" runat="server" />
<span id="winTabContent" runat="server"></span>
