using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    /// <summary>The Users list: a row click selects the user, a user's name leads to the details, and a user added
    /// through the list and its details page logs in with the password the page names.</summary>
    [Collection("portal")]
    public class UsersListTests
    {
        readonly PortalFixture portal;
        public UsersListTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void ARowClickSelectsTheUserAndItsNameLeadsToTheDetails()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/Users.aspx");
            string onclick = HttpUtility.HtmlDecode(Regex.Match(browser.Html, "<tr onclick=\"([^\"]*)\"").Groups[1].Value);
            Assert.Contains("Select$0", onclick);
            browser.PostBack("gdvUsers", argument: "Select$0");
            Assert.DoesNotContain("disabled", Regex.Match(browser.Html, "<input[^>]*name=\"[^\"]*btnPwd\"[^>]*>").Value);

            string details = HttpUtility.HtmlDecode(Regex.Match(browser.Html, "href=\"(UserDetails\\.aspx\\?[^\"]*)\">MASTER<").Groups[1].Value);
            browser.Get("Content/" + details);
            Assert.Equal(PortalFixture.AdminId, browser.ValueOf("txtUserId"));
        }

        [Fact]
        public void AUserAddedHereLogsInWithThePasswordThePageNames()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/Users.aspx");
            browser.PostBack("btnAdd");
            browser.PostBack("btnAddOK");
            browser.PostBack("btnUserGenSave", new Dictionary<string, string> { ["txtUserId"] = "NEWBIE", ["txtLastName"] = "Newbie" });
            Assert.Contains("VALRARIA", browser.Html);

            Assert.NotEmpty(new AddressBookMaster().Login(PortalFixture.Book, "NEWBIE", "VALRARIA", false));
        }

        [Fact]
        public void AUserIsAddedByClickingAndItsNamesPromptItsDisplayName()
        {
            var run = portal.Click(@"
                await page.goto(base + 'Content/Users.aspx');
                await page.click('[id$=btnAdd]');
                await Promise.all([page.waitForURL(/UserDetails/), page.click('[id$=btnAddOK]')]);
                await page.fill('[id$=txtUserId]', 'CLICKER');
                await page.fill('[id$=txtFirstName]', 'Cleo');
                await page.fill('[id$=txtLastName]', 'Clicker');
                await page.press('[id$=txtLastName]', 'Tab');
                await page.click('[id$=btnUserGenSave]');
                await page.waitForSelector('text=VALRARIA', { timeout: 10000 });");
            Assert.True(run.Errors.Count == 0, run.ToString());

            var master = new AddressBookMaster();
            Assert.Equal("Cleo Clicker", master.CreateUserAccess(master.Login(PortalFixture.Book, "CLICKER", "VALRARIA", false)).ReadLoggedInUser().AlternateDisplayName.Value);
        }

        [Fact]
        public void ANewAddressBooksAdministratorMayAddUsers()
        {
            AddressBookMaster.CreateAddressBookDB("Fresh", "fresh", "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", "Fresh", "fresh", "(local)", "BOSS", "secret", false);
            var browser = new Browser(portal.BaseUrl);
            browser.Get("default.aspx?testBook=Fresh&testUser=BOSS&testPassword=secret");
            browser.Get("Content/Users.aspx");
            Assert.DoesNotContain("disabled", Regex.Match(browser.Html, "<input[^>]*name=\"[^\"]*btnAdd\"[^>]*>").Value);
        }
    }
}
