using Valraria.Tests;
using Xunit;

namespace External.Tests
{
    /// <summary>The licence stand-in refuses, so both login pages send a new visitor to the error page,
    /// which says the portal is not enabled.</summary>
    [Collection("portal")]
    public class LoginTests
    {
        readonly PortalFixture portal;
        public LoginTests(PortalFixture portal) { this.portal = portal; }

        static string NotEnabled => new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.Customer,
            Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, null).GetString(-1, "MSG_LoginErrorPortalNotEnabled");

        [Fact]
        public void LoginPageSaysThePortalIsNotEnabled()
        {
            var b = new Browser(portal.BaseUrl);
            var login = b.Get("Default.aspx");
            Assert.Equal(302, login.Status);
            Assert.EndsWith("/External/Admin/Error.aspx", login.Location);
            var error = b.Get("Admin/Error.aspx");
            Assert.Contains(NotEnabled, error.Body);
            Assert.Contains("again later", error.Body);
        }

        /// <summary>The pages are written in UTF-8 and say so, so a browser shows "§" and "¤" as they are.</summary>
        [Fact]
        public void TheBrowserReadsThePagesAsUtf8()
        {
            var run = Chromium.Steps(portal.BaseUrl, "await page.goto(base + 'Admin/Error.aspx'); return await page.evaluate(() => document.characterSet);");
            Assert.Equal("UTF-8", run.Result);
        }

        [Fact]
        public void AdminLoginPageSaysThePortalIsNotEnabled()
        {
            var b = new Browser(portal.BaseUrl);
            var login = b.Get("Admin/Default.aspx");
            Assert.Equal(302, login.Status);
            Assert.EndsWith("/External/Admin/Error.aspx", login.Location);
            Assert.Contains(NotEnabled, b.Get("Admin/Error.aspx").Body);
        }
    }
}
