<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EmailDialog.SendEmail" %>
<%@ Register TagPrefix="ue" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls.UltimateSpell" %>
<%@ Register TagPrefix="us" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls.UltimateSpell" %>
<script runat="server">
// A reply or a forward (Reply.aspx) leaves the boxes' text (To, Cc, Subject, the quoted message) in the session under
// the id in reply: they are filled once the form is prepared (the first postback), the quote below what it holds.
protected override void OnLoadComplete(EventArgs e)
{
    base.OnLoadComplete(e);
    string[] reply = Session["EmailReply-" + Request.QueryString["reply"]] as string[];
    if (reply == null || Request.Form["fakePostback"] != "postback")
        return;
    Session.Remove("EmailReply-" + Request.QueryString["reply"]);
    fieldTo.Text = reply[0];
    fieldCc.Text = reply[1];
    fieldSubject.Text = reply[2];
    UltimateEditor1.EditorHtml += reply[3];
}
</script>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
function openDialog(url, name) { return window.open(url, name, 'width=560,height=480,resizable=yes'); }
// The editor's toolbar: a template, the files to attach, a link, the priority, a merge field.
// A dialog whose answer (window.returnValue) done gets when it closes with one.
function openDialogFor(url, name, done) {
  var w = openDialog(url, name);
  var t = setInterval(function () { if (!w || w.closed) { clearInterval(t); var v = w && w.returnValue; if (v && v != 'canceled' && v != 'sessionexpired') done(v); } }, 300);
}
// The editor's text: a retrieved template replaces it; a link goes in at the caret.
function editorBox() { return GBI('UltimateEditor1_Editor'); }
function TemplateAfterClick() { openDialogFor('../Email/EmailTemplates.aspx?templateType=1', 'emailtemplates', function (v) { editorBox().value = v.replace(/H1a2c3k4I5t/g, '\r\n'); }); }
function AttachFileAfterClick() { openDialog('../Email/Attachments.aspx?messageFolderPath=' + encodeURIComponent(GBI('hidMessageFolderPath').value), 'attachments'); }
function CreateLinkAfterClick() {
  var box = editorBox(), from = box.selectionStart, to = box.selectionEnd;
  openDialogFor('../Email/CreateLink.aspx', 'createlink', function (v) { box.value = box.value.substring(0, from) + v + box.value.substring(to); });
}
function HighPriorityAfterClick() { GBI('hidPriority').value = GBI('hidPriority').value == 'HIGH' ? '' : 'HIGH'; }
function LowPriorityAfterClick() { GBI('hidPriority').value = GBI('hidPriority').value == 'LOW' ? '' : 'LOW'; }
function callMergeFieldDlg(mode, key) { openDialog('../SelectMergeFieldsDlg.aspx?ownertype=' + mode + '&abentrykey=' + encodeURIComponent(key), 'mergefields'); }
// The logging details (for each entry among the recipients: log a note, save in documents) are chosen in their dialog.
function ShowLoggingDetailsDialog() { openDialog('LoggingDetails.aspx?id=' + encodeURIComponent(GBI('hidLoggingDetailTempSessionId').value), 'loggingdetails'); }
function refresh(cmd) { GBI('hidRefreshCmd').value = cmd; document.forms[0].submit(); }
function SwitchFromSeparatelyToOneEmail(hasMergeFields) {
  if (!hasMergeFields) refresh('SwitchToOneEmailNoMergeField');
  else if (confirm(JSS_MsgSwitchConfirmationSepToOne)) refresh('SwitchToOneEmail');
  else GBI('ddlSendOption').selectedIndex = 1;
}
function SwitchFromOneEmailToSeparately() {
  if (confirm(JSS_MsgSwitchConfirmationOneToSep)) refresh('SwitchToSeparately');
  else GBI('ddlSendOption').selectedIndex = 0;
}
function RemoveMergeFieldsConfirmation() { if (confirm(JSS_MsgMergeFldConfirmation)) refresh('RemoveMergeFieldsAndSend'); }
</script>
</head>
<body>
  <form id="SendEmailForm" runat="server">
    <span id="pageTitle" runat="server"></span>
    <input type="hidden" id="mid" runat="server" />
    <input type="hidden" id="hidLoggingDetailSessionId" runat="server" />
    <input type="hidden" id="hidLoggingDetailTempSessionId" runat="server" />
    <input type="hidden" id="hidLoggingDetails" runat="server" />
    <input type="hidden" id="hidSelectedValues" runat="server" />
    <input type="hidden" id="hidSelectedAttachmentKeys" runat="server" />
    <input type="hidden" id="hidCurrentKey" runat="server" />
    <input type="hidden" id="fakePostback" runat="server" />
    <input type="hidden" id="hidRefreshCmd" runat="server" />
    <input type="hidden" id="hidCaretPosition" runat="server" />
    <input type="hidden" id="hidNoEmailMessageShown" runat="server" />
    <input type="hidden" id="hidContent" runat="server" />
    <input type="hidden" id="hidLoadEmailAddress" runat="server" />
    <input type="hidden" id="hidMessageFolderPath" runat="server" />
    <input type="hidden" id="hidAttachments" runat="server" />
    <input type="hidden" id="hidCompanyLibraryAttachmentsLoaded" runat="server" />
    <input type="hidden" id="hidPriority" runat="server" />
    <input type="hidden" id="hidToKey" runat="server" />
    <asp:Panel id="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
    <asp:Panel id="SendEmailPanel" runat="server">
      <asp:Table id="Table1" runat="server" Width="100%">
        <asp:TableRow runat="server">
          <asp:TableCell runat="server"><asp:Button id="btnTo" runat="server" OnClientClick="return false;" />
            <div id="ddAbEntryChooserTo" runat="server"></div><div id="ddUserChooserTo" runat="server"></div></asp:TableCell>
          <asp:TableCell runat="server"><asp:TextBox id="fieldTo" runat="server" Width="100%" /></asp:TableCell>
        </asp:TableRow>
        <asp:TableRow runat="server">
          <asp:TableCell runat="server"><asp:Button id="btnCc" runat="server" OnClientClick="return false;" />
            <div id="ddAbEntryChooserCc" runat="server"></div><div id="ddUserChooserCc" runat="server"></div></asp:TableCell>
          <asp:TableCell runat="server"><asp:TextBox id="fieldCc" runat="server" Width="100%" /></asp:TableCell>
        </asp:TableRow>
        <asp:TableRow runat="server">
          <asp:TableCell runat="server"><asp:Button id="btnBcc" runat="server" OnClientClick="return false;" />
            <div id="ddAbEntryChooserBcc" runat="server"></div><div id="ddUserChooserBcc" runat="server"></div></asp:TableCell>
          <asp:TableCell runat="server"><asp:TextBox id="fieldBcc" runat="server" Width="100%" /></asp:TableCell>
        </asp:TableRow>
        <asp:TableRow runat="server">
          <asp:TableCell runat="server"><%= interfaceStringSubject %></asp:TableCell>
          <asp:TableCell runat="server"><asp:TextBox id="fieldSubject" runat="server" Width="100%" /></asp:TableCell>
        </asp:TableRow>
        <asp:TableRow runat="server">
          <asp:TableCell runat="server"><asp:Button id="btnAttachments" runat="server" /></asp:TableCell>
          <asp:TableCell runat="server"><asp:TextBox id="txtAttachments" runat="server" ReadOnly="true" Width="100%" /></asp:TableCell>
        </asp:TableRow>
      </asp:Table>
      <asp:DropDownList id="ddlSendOption" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sendingOption_SelectedIndexChanged" />
      <asp:DropDownList id="ddlFormat" runat="server" OnSelectedIndexChanged="ddlFormat_SelectedIndexChanged">
        <asp:ListItem Value="HTML">HTML</asp:ListItem>
        <asp:ListItem Value="TEXT">Text</asp:ListItem>
      </asp:DropDownList>
      <us:UltimateSpell id="UltimateSpell" runat="server" />
      <ue:UltimateEditor id="UltimateEditor1" runat="server" EditorSource="SendEmailHtml.xml" OnToolbarItemRender="UltimateEditor1_ToolbarItemRender" />
      <div id="additionalControls" runat="server">
        <fieldset><legend><%= interfaceStringLogging %></legend>
          <%= interfaceStringTextForNote %> <asp:TextBox id="fieldNote" runat="server" TextMode="MultiLine" Width="100%" />
          <asp:CheckBox id="cbIncludeBody" runat="server" />
          <asp:CheckBox id="cbSaveInDocs" runat="server" />
          <asp:Button id="btnLoggingDetails" runat="server" OnClick="btnLoggingDetails_OnClick" />
        </fieldset>
      </div>
      <asp:Button id="btnSend" runat="server" OnClick="btnSend_Click" OnClientClick="return checkInput();" />
    </asp:Panel>
  </form>
</body>
</html>
