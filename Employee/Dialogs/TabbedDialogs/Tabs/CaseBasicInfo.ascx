<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CaseBasicInfo" %>
<%@ Register TagPrefix="vw1" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:PlaceHolder id="ScriptPlaceHolder" runat="server" />
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="NewStatus" runat="server" />
<input type="hidden" id="SelectedContactKey" runat="server" />
<asp:Button id="btnSubTabBI" runat="server" />
<asp:Button id="btnResBil" runat="server" />
<asp:Button id="btnSubTabUDFs" runat="server" />
<asp:Button id="btnSubTabActivities" runat="server" />
<asp:Panel id="panelBasicInfo" runat="server">
  <asp:Panel id="panelViewBasicInfo" runat="server">
    <asp:Label id="labelCompany" runat="server" /> <asp:Label id="fieldCompany" runat="server" />
    <asp:Label id="labelContact" runat="server" /> <asp:Label id="fieldContact" runat="server" />
    <asp:Label id="labelNumber" runat="server" /> <asp:Label id="fieldNumber" runat="server" />
    <asp:Label id="labelElapsedTime" runat="server" /> <asp:Label id="fieldElapsedTime" runat="server" />
    <asp:Label id="labelProduct" runat="server" /> <asp:Label id="fieldProduct" runat="server" />
    <asp:Label id="labelCategory" runat="server" /> <asp:Label id="fieldCategory" runat="server" />
    <div><%= interfaceStringCaseDescription %></div>
    <asp:Label id="labelSubject" runat="server" /> <asp:Label id="fieldSubject" runat="server" />
    <asp:Label id="labelDescription" runat="server" /> <asp:Label id="fieldDescription" runat="server" />
    <asp:Label id="lblKeyFieldsLabel" runat="server" /> <asp:DropDownList id="ddKeyFields" runat="server" AutoPostBack="true" />
    <asp:Label id="labelKeyFields" runat="server" />
    <div><%= interfaceStringCaseDetails %></div>
    <asp:Label id="labelCaseDetails" runat="server" />
  </asp:Panel>
  <asp:Panel id="panelEditBasicInfo" runat="server">
    <asp:Label id="labelEditCompany" runat="server" /> <asp:Label id="fieldEditCompany" runat="server" />
    <asp:Label id="labelEditContact" runat="server" /> <asp:TextBox id="fieldEditContact" runat="server" />
    <asp:Button id="btnEditContact" runat="server" /> <asp:TextBox id="fieldContactKeyHidden" runat="server" />
    <asp:Label id="labelEditCaseNumber" runat="server" /> <asp:Label id="fieldEditCaseNumber" runat="server" />
    <asp:Label id="labelEditElapsedTime" runat="server" /> <asp:Label id="fieldEditElapsedTime" runat="server" />
    <asp:Label id="labelEditProduct" runat="server" /> <asp:TextBox id="fieldEditProduct" runat="server" />
    <asp:Button id="btnEditProduct" runat="server" />
    <asp:Label id="labelEditCategory" runat="server" /> <asp:TextBox id="fieldEditCategory" runat="server" />
    <asp:Button id="btnEditCategory" runat="server" />
    <div><%= interfaceStringCaseDescription %></div>
    <asp:Label id="labelEditSubject" runat="server" /> <asp:TextBox id="fieldEditSubject" runat="server" Visible="false" />
    <vw1:MaxComboBox id="fieldEditDefaultSubject" runat="server" />
    <asp:Label id="labelEditDescription" runat="server" /> <asp:TextBox id="fieldEditDescription" runat="server" TextMode="MultiLine" />
    <asp:Label id="lblEditKeyFieldsLabel" runat="server" /> <asp:DropDownList id="ddEditKeyFields" runat="server" AutoPostBack="true" />
    <asp:Panel id="panelKeyFieldsEdit" runat="server">
      <asp:Label id="kudfLabel0" runat="server" /> <asp:TextBox id="kudf0fld" runat="server" /> <asp:Button id="kudf0btn" runat="server" />
      <asp:Label id="kudfLabel1" runat="server" /> <asp:TextBox id="kudf1fld" runat="server" /> <asp:Button id="kudf1btn" runat="server" />
      <asp:Label id="kudfLabel2" runat="server" /> <asp:TextBox id="kudf2fld" runat="server" /> <asp:Button id="kudf2btn" runat="server" />
      <asp:Label id="kudfLabel3" runat="server" /> <asp:TextBox id="kudf3fld" runat="server" /> <asp:Button id="kudf3btn" runat="server" />
      <asp:Label id="kudfLabel4" runat="server" /> <asp:TextBox id="kudf4fld" runat="server" /> <asp:Button id="kudf4btn" runat="server" />
      <asp:Label id="kudfLabel5" runat="server" /> <asp:TextBox id="kudf5fld" runat="server" /> <asp:Button id="kudf5btn" runat="server" />
      <asp:Label id="kudfLabel6" runat="server" /> <asp:TextBox id="kudf6fld" runat="server" /> <asp:Button id="kudf6btn" runat="server" />
      <asp:Label id="kudfLabel7" runat="server" /> <asp:TextBox id="kudf7fld" runat="server" /> <asp:Button id="kudf7btn" runat="server" />
    </asp:Panel>
    <div><%= interfaceStringCaseDetails %></div>
    <asp:Label id="labelEditQueue" runat="server" /> <asp:DropDownList id="fieldEditQueue" runat="server" />
    <asp:Label id="labelEditType" runat="server" /> <asp:DropDownList id="fieldEditType" runat="server" />
    <asp:Label id="labelEditReason" runat="server" /> <asp:DropDownList id="fieldEditReason" runat="server" />
    <asp:Label id="labelEditOrigin" runat="server" /> <asp:DropDownList id="fieldEditOrigin" runat="server" />
    <asp:Label id="labelEditFollowUpBy" runat="server" /> <asp:TextBox id="fieldEditFollowUpBy" runat="server" />
    <asp:Label id="labelEditStatus" runat="server" /> <asp:DropDownList id="fieldEditStatus" runat="server" /> <asp:Label id="fieldReadOnlyStatus" runat="server" />
    <asp:Label id="labelEditOwner" runat="server" /> <asp:DropDownList id="fieldEditOwner" runat="server" />
    <asp:Label id="labelEditAssignedTo" runat="server" /> <asp:DropDownList id="fieldEditAssignedTo" runat="server" /> <asp:Label id="fieldReadOnlyAssignedTo" runat="server" />
    <asp:Label id="labelEditPriority" runat="server" /> <asp:DropDownList id="fieldEditPriority" runat="server" />
    <asp:Label id="labelEditSeverity" runat="server" /> <asp:DropDownList id="fieldEditSeverity" runat="server" />
  </asp:Panel>
</asp:Panel>
<asp:Panel id="panelViewUDFs" runat="server"><iframe id="ifrUDFs" style="width:100%;height:320px;border:0"></iframe></asp:Panel>
<asp:Panel id="panelActivities" runat="server"><iframe id="ifrActivs" style="width:100%;height:320px;border:0"></iframe></asp:Panel>
<asp:Panel id="panelResBil" runat="server">
  <asp:Panel id="panelViewResBil" runat="server">
    <div><%= interfaceStringCaseClosureInfo %></div>
    <asp:Label id="labelCloseDate" runat="server" /> <asp:Label id="fieldCloseDate" runat="server" />
    <asp:Label id="labelClosedBy" runat="server" /> <asp:Label id="fieldClosedBy" runat="server" />
    <div><%= interfaceStringSolutionNotes %></div>
    <asp:TextBox id="labelNotes" runat="server" TextMode="MultiLine" />
    <div id="headerKB" runat="server"><%= interfaceStringRelatedKBArt %></div>
    <table id="tblKB" runat="server">
      <tr><td><asp:Label id="labelArticleNumber" runat="server" /></td><td><asp:Label id="fieldArticleNumber" runat="server" /></td></tr>
      <tr><td><asp:Label id="labelArticleTitle" runat="server" /></td><td><asp:Label id="fieldArticleTitle" runat="server" /></td></tr>
    </table>
    <div><%= interfaceStringBilling %></div>
    <asp:Label id="labelBillingType" runat="server" /> <asp:Label id="fieldBillingType" runat="server" />
    <asp:Label id="labelBillableTime" runat="server" /> <asp:Label id="fieldBillableTime" runat="server" />
    <asp:Label id="labelBillingRate" runat="server" /> <asp:Label id="fieldBillingRate" runat="server" />
    <asp:Label id="labelCaseFee" runat="server" /> <asp:Label id="fieldCaseFee" runat="server" />
  </asp:Panel>
  <asp:Panel id="panelEditResBil" runat="server">
    <div><%= interfaceStringCaseClosureInfo %></div>
    <asp:Label id="labelEditCloseDate" runat="server" /> <asp:TextBox id="fieldEditCloseDate" runat="server" />
    <span id="spanCloseDateCalendarButton" runat="server"></span> <asp:TextBox id="fieldEditCloseTime" runat="server" />
    <asp:Label id="labelEditClosedBy" runat="server" /> <asp:TextBox id="fieldEditClosedBy" runat="server" />
    <div><%= interfaceStringSolutionNotes %></div>
    <asp:TextBox id="fieldEditSolutionNotes" runat="server" TextMode="MultiLine" />
    <asp:Label id="labelEditArticleNumber" runat="server" /> <asp:TextBox id="fieldEditArticleNumber" runat="server" />
    <asp:Label id="labelEditArticleTitle" runat="server" /> <asp:TextBox id="fieldEditArticleTitle" runat="server" />
    <asp:Button id="btnBrowse" runat="server" /> <asp:Button id="btnDetails" runat="server" />
    <div><%= interfaceStringBilling %></div>
    <asp:Label id="labelEditBillingType" runat="server" /> <asp:DropDownList id="fieldEditBillingType" runat="server" />
    <asp:Label id="labelEditBillableTime" runat="server" /> <asp:TextBox id="fieldEditBillableTime" runat="server" />
    <asp:Label id="labelEditBillingRate" runat="server" /> <asp:TextBox id="fieldEditBillingRate" runat="server" />
    <asp:Label id="labelEditCaseFee" runat="server" /> <asp:TextBox id="fieldEditCaseFee" runat="server" />
  </asp:Panel>
</asp:Panel>
