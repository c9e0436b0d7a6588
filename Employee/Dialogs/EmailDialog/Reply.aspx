<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Reference Page="~/Dialogs/Email/PreviewPane.aspx" %>
<%@ Import Namespace="Dart.PowerTCP.Mail" %>
<%@ Import Namespace="Valraria.Employee" %>
<script runat="server">
// The e-mail page's reply (mode 1), reply to all (2) and forward (3) of a message (its UID in key) of the session's
// open mailbox: the send e-mail dialog, handed its boxes in the session under the id in reply (SendEmail.aspx fills
// them): a reply goes to the sender (its Reply-To when it names one), a reply to all also to the message's other
// recipients (To, Cc) less the user's own address; a forward names no recipient. The subject is prefixed, the
// message's header lines and text quoted below.
void Page_Load(object sender, EventArgs e)
{
    string mode = Request.QueryString["mode"] ?? "";
    Imap imap = ImapUtility.GetExistingImapConnection(this);
    ImapMessage found = imap == null || imap.CurrentMailbox == null ? null
        : ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, Request.QueryString["key"] ?? "", this);
    if (found == null || (mode != "1" && mode != "2" && mode != "3"))
    {
        Response.Redirect("SendEmail.aspx");
        return;
    }
    MessageStream message = found.Get().Message;
    RenvaZa.StrResourceMgr strings = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
    string own = ((Valraria.Data.User)Session["loggedInUser"]).Details.EmailAddress.Value;
    string replyTo = new MailAddress(message.Header.Get("Reply-To")).Address;
    string to = mode == "3" ? "" : replyTo.Length > 0 ? replyTo : message.From.Address, cc = "";
    if (mode == "2")
    {
        to = Others(to, "", message.To, own);
        cc = Others("", to, message.Cc, own);
    }
    string quoted = "";
    string[,] lines = { { "From", "FLD_SEARCH_DOC_FROM" }, { "To", "FLD_EMAIL_TO" }, { "Cc", "FLD_EMAIL_CC" }, { "Subject", "FLD_EMAIL_SUBJECT" }, { "Date", "MNU_EMAIL_FILTER_DATE" } };
    for (int i = 0; i < lines.GetLength(0); i++)
        if (message.Header.Get(lines[i, 0]).Length > 0)
            quoted += "<br>&gt; " + HttpUtility.HtmlEncode(strings.GetString(-1, lines[i, 1]) + ": " + message.Header.Get(lines[i, 0]));
    foreach (string line in ASP.dialogs_email_previewpane_aspx.Text(message).Replace("\r\n", "\n").Split('\n'))
        quoted += "<br>&gt; " + HttpUtility.HtmlEncode(line);
    string id = ImapUtility.GetNewMessageId();
    Session["EmailReply-" + id] = new string[] { to, cc,
        string.Format(strings.GetString(-1, mode == "3" ? "GEN_EMAIL_FORWARD_SUBJECT" : "GEN_EMAIL_REPLY_SUBJECT"), message.Subject), "<br>" + quoted };
    Response.Redirect("SendEmail.aspx?reply=" + id);
}

// The addresses of the list added to those of recipients, but for the user's own and those already in recipients or taken.
static string Others(string recipients, string taken, MailAddressCollection list, string own)
{
    foreach (MailAddress address in list)
        if (!address.Address.Equals(own, StringComparison.OrdinalIgnoreCase)
            && (";" + taken + ";" + recipients + ";").IndexOf(";" + address.Address + ";", StringComparison.OrdinalIgnoreCase) < 0)
            recipients += (recipients.Length > 0 ? ";" : "") + address.Address;
    return recipients;
}
</script>
