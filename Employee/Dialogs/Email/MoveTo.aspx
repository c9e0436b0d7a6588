<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="Dart.PowerTCP.Mail" %>
<%@ Import Namespace="Valraria.Employee" %>
<script runat="server">
// The e-mail page's Move to folder: the folders of the session's mailbox other than the open one; OK moves the
// messages checked on the e-mail page (else its current message) there, as Delete moves them to the deleted items
// folder, and closes with window.returnValue '1'; Cancel closes with '0'.
RenvaZa.StrResourceMgr m_StrResMgr;

void Page_Load(object sender, EventArgs e)
{
    try { Valraria.Data.UserAccess.CheckLogin(this); }
    catch { ClientScript.RegisterStartupScript(GetType(), "close", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();")); return; }
    m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
    pageTitle.Text = lblFolder.Text = m_StrResMgr.GetString(-1, "MNU_EMAIL_MOVETO");
    btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
    btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
    Imap imap = ImapUtility.GetExistingImapConnection(this);
    if (IsPostBack || imap == null || imap.CurrentMailbox == null)
        return;
    imap.Mailboxes.Refresh();
    AddFolders(imap.Mailboxes, imap.CurrentMailbox.FullName);
}

void AddFolders(MailboxCollection boxes, string current)
{
    foreach (Mailbox box in boxes)
    {
        if (box.Selectable && string.Compare(box.FullName, current, true) != 0)
            lstFolders.Items.Add(new ListItem(string.Compare(box.FullName, "INBOX", true) == 0 ? "Inbox" : box.FullName, box.FullName));
        box.Mailboxes.Refresh();
        AddFolders(box.Mailboxes, current);
    }
}

void btnOk_Click(object sender, EventArgs e)
{
    Imap imap = ImapUtility.GetExistingImapConnection(this);
    if (imap == null || imap.CurrentMailbox == null || lstFolders.SelectedIndex < 0)
        return;
    Mailbox target = ImapUtility.FindMailbox(imap, lstFolders.SelectedValue, false);
    System.Collections.ArrayList msgs = new System.Collections.ArrayList();
    foreach (string key in hidKeys.Value.Split('|'))
    {
        ImapMessage msg = key.Length == 0 ? null : ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, key, this);
        if (msg != null && !msgs.Contains(msg))
            msgs.Add(msg);
    }
    if (target != null && 0 < msgs.Count)
    {
        foreach (ImapMessage msg in msgs)
        {
            msg.CopyTo(target);
            msg.Delete = true;
        }
        imap.CurrentMailbox.Purge();
    }
    ClientScript.RegisterStartupScript(GetType(), "close", SessionVars.ScriptEnclose("window.returnValue='1'; window.close();"));
}
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
  <form id="Form1" runat="server">
    <input type="hidden" id="hidKeys" runat="server" />
    <asp:Label id="lblFolder" runat="server" /><br />
    <asp:ListBox id="lstFolders" runat="server" Rows="8" Width="100%" /><br />
    <asp:Button id="btnOk" runat="server" OnClick="btnOk_Click" />
    <asp:Button id="btnCancel" runat="server" OnClientClick="window.returnValue='0'; window.close(); return false;" />
  </form>
  <script type="text/javascript">
  // The messages to move: those checked on the e-mail page that opened this dialog, else its current one.
  (function () {
    var page = window.opener && window.opener.document, keys = [];
    if (!page) return;
    var boxes = page.querySelectorAll('input[type=checkbox][name$="$sel"]');
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) keys.push(boxes[i].value);
    var current = page.querySelector('input[name$="$current"]');
    if (keys.length == 0 && current) keys.push(current.value);
    document.getElementById('hidKeys').value = keys.join('|');
  })();
  </script>
</body>
</html>
