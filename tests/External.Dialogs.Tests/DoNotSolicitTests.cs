using External.Tests;
using Xunit;

namespace External.Dialogs.Tests
{
    [Collection("dialogs")]
    public class DoNotSolicitTests
    {
        readonly PortalFixture portal;
        public DoNotSolicitTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>Personalize finds the visitor's "Do Not Solicit By" field by its name and links its editor to it. The
        /// button shows only when the portal's settings allow the edit (the test login doesn't), so its link is read from
        /// the page's view state.</summary>
        [Fact]
        public void PersonalizeLinksTheDoNotSolicitByField()
        {
            var page = portal.Visiting().Get("Dialogs/Preferences/Personalize.aspx?refmode=0");
            string state = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(Browser.Value(page, "__VIEWSTATE")));
            string key = portal.Master.CreateUdfAccess(portal.LoginString).ReadAbEntryDoNotSolicitByUdfSetup().Key;
            Assert.True(page.Status == 200 && state.Contains("dlgcontext=7&defkey=" + key + "\""), page.ToString());
        }
    }
}
