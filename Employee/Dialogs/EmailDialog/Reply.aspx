<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="Dart.PowerTCP.Mail" %>
<%@ Import Namespace="Valraria.Employee" %>
<script runat="server">
// The e-mail page's reply (mode 1), reply to all (2) and forward (3) of a message (its UID in key) of the session's
// open mailbox: the send e-mail dialog, given what it takes (SendEmail.aspx?e=<address>&k=<entry>, one address of an
// address book entry): a reply and a reply to all go to the sender (its Reply-To when it names one) when an entry has
// that address; a forward names no recipient.
void Page_Load(object sender, EventArgs e)
{
    string mode = Request.QueryString["mode"] ?? "";
    Imap imap = ImapUtility.GetExistingImapConnection(this);
    ImapMessage found = imap == null || imap.CurrentMailbox == null ? null
        : ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, Request.QueryString["key"] ?? "", this);
    if (found == null || (mode != "1" && mode != "2"))
    {
        Response.Redirect("SendEmail.aspx");
        return;
    }
    MessageStream message = found.Get().Message;
    string replyTo = new MailAddress(message.Header.Get("Reply-To")).Address;
    string to = replyTo.Length > 0 ? replyTo : message.From.Address;
    string entry = "";
    try
    {
        Valraria.Data.AddressBookMaster master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
        Valraria.Data.AbEntryList entries = master.CreateAbEntryAccess(Valraria.Data.UserAccess.CheckLogin(this))
            .ReadList("LIKE(EmailAddresses,\"" + to.Replace("\"", "") + "\")", 1);
        if (0 < entries.Count)
            entry = entries[0].Key;
    }
    catch (Exception) { }
    Response.Redirect(entry.Length == 0 ? "SendEmail.aspx"
        : "SendEmail.aspx?e=" + HttpUtility.UrlEncode(to) + "&k=" + HttpUtility.UrlEncode(entry));
}
</script>
