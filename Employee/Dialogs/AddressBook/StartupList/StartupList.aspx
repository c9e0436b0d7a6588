<%@ Page Language="C#" %>
<%-- The address book's startup list, asked for on the user's first visit (windowmode=4): the choice is kept as the user's default startup view. --%>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    Valraria.Data.AddressBookMaster master = Session["maxAb"] as Valraria.Data.AddressBookMaster;
    string loginString = Session["loginString"] as string;
    if (master == null || string.IsNullOrEmpty(loginString))
        throw new RenvaZa.SessionExpiredException();
    if (!IsPostBack)
    {
        foreach (Valraria.Data.SearchCatalog catalog in master.CreateSearchCatalogAccess(loginString).ReadList())
            catalogs.Items.Add(new ListItem(catalog.Name.Value, catalog.Key));
        choice.Items[1].Enabled = choice.Items[2].Enabled = catalogs.Items.Count > 0;
        return;
    }
    Valraria.Data.AbEntryAccess entries = master.CreateAbEntryAccess(loginString);
    try
    {
        if (choice.SelectedValue == "LASTSEARCHCATALOG")
            entries.SetDefaultStartupViewLastSearchCatalog();
        else if (choice.SelectedValue == "SEARCHCATALOG" && catalogs.SelectedValue.Length > 0)
            entries.SetDefaultStartupViewSearchCatalog(catalogs.SelectedValue);
        else
            entries.SetDefaultStartupViewEmptyList();
    }
    catch (Valraria.Data.MxException ex)
    {
        message.Text = Server.HtmlEncode(ex.ErrorMessage);
        return;
    }
    ClientScript.RegisterStartupScript(GetType(), "close", "window.close();", true);
}
</script>
<!DOCTYPE html>
<html>
<head><title>Address book startup list</title><link rel="stylesheet" type="text/css" href="../../../styles/portal.css" /></head>
<body>
  <form id="Form1" runat="server">
    <p>Which entries should the address book list when you open it?</p>
    <asp:RadioButtonList id="choice" runat="server">
      <asp:ListItem Value="EMPTYLIST" Selected="True">An empty list</asp:ListItem>
      <asp:ListItem Value="LASTSEARCHCATALOG">The search catalog I saved last</asp:ListItem>
      <asp:ListItem Value="SEARCHCATALOG">This search catalog:</asp:ListItem>
    </asp:RadioButtonList>
    <asp:DropDownList id="catalogs" runat="server" />
    <p><asp:Label id="message" runat="server" ForeColor="#a00000" /></p>
    <p><asp:Button id="btnOK" runat="server" Text="OK" /></p>
  </form>
</body>
</html>
