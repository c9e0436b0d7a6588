<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Header" %>
<script runat="server">
// The portal's style sheet, the texts of its scripts and the scripts (javascript/portal.js, shortcuts.js,
// switchmodule.js) go into the page's head, before any script of the page calls them.
void Page_Init(object sender, EventArgs e)
{
    if (Page.Header == null || Page.Items["__portalScripts"] != null)
        return;
    Page.Items["__portalScripts"] = true;
    Page.Header.Controls.Add(new LiteralControl("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + ResolveUrl("~/styles/portal.css") + "\" />\n"));
    // The texts portal.js shows, from the string tables.
    Page.Header.Controls.Add(new LiteralControl(new JSStringBuilder(new string[,] { { "JSS_MsgPleaseWait", "GEN_LOADING_WAIT" } })
        .GetGeneratedString(Session["StringResourceManager"] as RenvaZa.StrResourceMgr, true)));
    foreach (string script in new string[] { "portal", "shortcuts", "switchmodule" })
        Page.Header.Controls.Add(new LiteralControl("<script type=\"text/javascript\" src=\"" + ResolveUrl("~/javascript/" + script + ".js") + "\"></" + "script>\n"));
}

// The page adds its menus (AddMenu) in its own OnInit, which runs after its controls' init: the header
// is built once the page's init is complete.
protected override void OnInit(EventArgs e)
{
    Page.InitComplete += BuildHeader;
}

void BuildHeader(object sender, EventArgs e)
{
    base.OnInit(e);
}

// The header's images ("../images/…") are the application's, from a page at any depth (My Work Day's is two deep).
protected override void Render(HtmlTextWriter writer)
{
    System.IO.StringWriter html = new System.IO.StringWriter();
    base.Render(new HtmlTextWriter(html));
    string images = ResolveUrl("~/images/");
    writer.Write(html.ToString().Replace("\"../images/", "\"" + images).Replace("\"..\\images\\", "\"" + images)
        .Replace("'../images/", "'" + images));
}
</script>
<asp:PlaceHolder id="placeholder" runat="server" />
    <input type="hidden" id="pageHref" runat="server" />
    <input type="hidden" id="pageId" runat="server" />
    <input type="hidden" id="pageModuleId" runat="server" />
    <%-- The dialogs the page opens copy its selection from here (the column setup properties). --%>
    <input type="hidden" id="hidSelectedValues" />
    <asp:ImageButton id="hiddenSubmit" runat="server" ImageUrl="~/images/spacer.gif" AlternateText="" />
