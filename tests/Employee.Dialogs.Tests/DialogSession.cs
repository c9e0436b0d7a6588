using System.IO;
using Employee.Tests;
using Xunit;

namespace Employee.Dialogs.Tests
{
    /// <summary>
    /// A session logged in through the Employee tests' TestLogin.aspx, with the rest of what the login page
    /// sets before the portal's pages open (the portal root, the preference defaults it gives the session), from a second test-only page written into the
    /// same test copy of the web root.
    /// </summary>
    static class DialogSession
    {
        const string Page = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
void Page_Load(object sender, EventArgs e)
{
    Session[""PortalRootName""] = Request.ApplicationPath.ToLower();
    Session[""_CookiesName""] = ""ValrariaEmployee"";
    Valraria.Employee.Preferences prefs = new Valraria.Employee.Preferences(this);
    prefs.Load((Valraria.Data.AddressBookMaster)Session[""maxAb""], (string)Session[""loginString""], (Valraria.Data.User)Session[""loggedInUser""], false);
    if (prefs.GetSetting(""SearchAllMulti"") == null)
        prefs.SetSetting(""SearchAllMulti"", ""No"");
    Response.Write(""OK"");
}
</script>
";

        public static PortalClient LoggedIn(PortalFixture portal)
        {
            string page = Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestLoginDialogs.aspx");
            if (!File.Exists(page))
                File.WriteAllText(page, Page);
            PortalClient client = portal.LoggedIn();
            string answer = client.Get("TestLoginDialogs.aspx").Trim();
            Assert.True(answer == "OK", answer);
            return client;
        }
    }
}
