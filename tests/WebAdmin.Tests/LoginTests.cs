using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class LoginTests
    {
        readonly PortalFixture portal;
        public LoginTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void LoginPageRefusesAndShowsTheTrialStatus()
        {
            var browser = new Browser(portal.BaseUrl);
            string html = browser.Get("default.aspx");
            Assert.EndsWith("/WebAdmin/TrialStatus.aspx", browser.Url);
            Assert.Contains("lblTrialInfo", html);
            Assert.DoesNotContain("btnContinue", html);     // the trial is over: no way on to the login form
        }

        [Fact]
        public void AContentPageWithoutALoginGoesToTheStartPage()
        {
            var browser = new Browser(portal.BaseUrl);
            browser.Get("Content/Teams.aspx?CID=team");
            Assert.EndsWith("/WebAdmin/TrialStatus.aspx", browser.Url);
        }
    }
}
