<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABDocuments" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<span id="winTabContent" runat="server">
<asp:Panel id="panelView" runat="server">
  <vw1:MaxGridBase id="docsGrid" runat="server" />
</asp:Panel>
<asp:Panel id="panelEdit" runat="server">
  <asp:Label id="docLabel" runat="server" />
  <asp:Table id="Table1" runat="server">
    <asp:TableRow runat="server"><asp:TableCell id="tcNameAndDescription" runat="server" /></asp:TableRow>
  </asp:Table>
  <asp:Table id="Table2" runat="server">
    <asp:TableRow runat="server"><asp:TableCell id="tcName" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="docName" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell id="tcCategory" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="docCategory" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell id="tcDescription" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="docDesc" runat="server" TextMode="MultiLine" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table id="Table3" runat="server">
    <asp:TableRow runat="server"><asp:TableCell id="tcProperties" runat="server" /></asp:TableRow>
    <asp:TableRow runat="server">
      <asp:TableCell id="tcDate" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="docDate" runat="server" /><asp:PlaceHolder id="phCalendar" runat="server" /></asp:TableCell>
      <asp:TableCell id="tcTime" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="docTime" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Table id="detailSection" runat="server">
    <asp:TableRow runat="server"><asp:TableCell id="tcDetails" runat="server" /></asp:TableRow>
    <asp:TableRow runat="server">
      <asp:TableCell id="tcOwner" runat="server" /><asp:TableCell runat="server"><asp:DropDownList id="docOwner" runat="server" /></asp:TableCell>
      <asp:TableCell id="tcCreator" runat="server" /><asp:TableCell runat="server"><asp:TextBox id="docCreator" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Label id="UploadReplaceLabel" runat="server" />
  <asp:Table id="Table5" runat="server">
    <asp:TableRow runat="server"><asp:TableCell id="tcName1" runat="server" /><asp:TableCell runat="server"><asp:FileUpload id="fileAttachment" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell id="tcUploadLimit" runat="server" /></asp:TableRow>
  </asp:Table>
  <asp:Table id="Table6" runat="server">
    <asp:TableRow runat="server"><asp:TableCell id="tcName2" runat="server" /><asp:TableCell runat="server"><asp:Label id="NoteLabel" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
</asp:Panel>
</span>
