<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="Dart.PowerTCP.Mail" %>
<%@ Import Namespace="Valraria.Employee" %>
<%@ Import Namespace="System.Text" %>
<script runat="server">
// The e-mail page's preview pane: the message (its UID in key) of the session's open mailbox (the folder the
// e-mail page shows), its sender, recipients, subject and date, and its text.
RenvaZa.StrResourceMgr m_StrResMgr;

void Page_Load(object sender, EventArgs e)
{
    try { Valraria.Data.UserAccess.CheckLogin(this); }
    catch { return; }
    m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
    Imap imap = ImapUtility.GetExistingImapConnection(this);
    string key = Request.QueryString["key"] ?? "";
    if (imap == null || imap.CurrentMailbox == null || key.Length == 0)
        return;
    ImapMessage found = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, key, this);
    if (found == null)
        return;
    MessageStream message = found.Get().Message;
    litHeader.Text = Line("FLD_SEARCH_DOC_FROM", message.Header.Get("From")) + Line("FLD_EMAIL_TO", message.Header.Get("To"))
        + Line("FLD_EMAIL_CC", message.Header.Get("Cc")) + Line("FLD_EMAIL_SUBJECT", message.Subject)
        + Line("MNU_EMAIL_FILTER_DATE", message.Header.Get("Date"));
    litBody.Text = HttpUtility.HtmlEncode(Text(message)).Replace("\n", "<br />");
}

string Line(string label, string value)
{
    if (value.Length == 0)
        return "";
    return "<b>" + HttpUtility.HtmlEncode(m_StrResMgr.GetString(-1, label)) + ":</b> " + HttpUtility.HtmlEncode(value) + "<br />";
}

// The message's plain text part (else its HTML part without the markup), decoded (also the text a reply quotes).
public static string Text(MessageStream message)
{
    MessagePartStream html = null;
    foreach (MessagePartStream part in message.Parts.Simple)
    {
        if (part is AttachmentStream)
            continue;
        if (part.ContentType == "text/plain")
            return Decode(part);
        if (part.ContentType == "text/html" && html == null)
            html = part;
    }
    return html == null ? "" : HttpUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(Decode(html), "<[^>]*>", ""));
}

static string Decode(MessagePartStream part)
{
    string content = part.Content;
    string charset = "";
    foreach (string piece in part.Header.Get("Content-Type").Split(';'))
        if (piece.Trim().StartsWith("charset=", StringComparison.OrdinalIgnoreCase))
            charset = piece.Trim().Substring(8).Trim('"');
    Encoding encoding;
    try { encoding = charset.Length > 0 ? Encoding.GetEncoding(charset) : Encoding.UTF8; }
    catch (ArgumentException) { encoding = Encoding.UTF8; }
    string transfer = part.ContentEncoding.ToLowerInvariant();
    if (transfer == "base64")
    {
        try { return encoding.GetString(Convert.FromBase64String(content)); }
        catch (FormatException) { return content; }
    }
    if (transfer == "quoted-printable")
    {
        System.IO.MemoryStream bytes = new System.IO.MemoryStream();
        content = content.Replace("=\r\n", "");
        for (int i = 0; i < content.Length; i++)
        {
            int value;
            if (content[i] == '=' && i + 2 < content.Length && int.TryParse(content.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out value))
            {
                bytes.WriteByte((byte)value);
                i += 2;
            }
            else
                bytes.WriteByte((byte)content[i]);
        }
        return encoding.GetString(bytes.ToArray());
    }
    return encoding.GetString(Encoding.GetEncoding(28591).GetBytes(content));
}
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body style="font-family: arial; font-size: 12px;">
  <asp:Literal id="litHeader" runat="server" /><hr />
  <asp:Literal id="litBody" runat="server" />
</body>
</html>
