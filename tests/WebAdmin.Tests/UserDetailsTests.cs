using System.Collections.Generic;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class UserDetailsTests
    {
        readonly PortalFixture portal;
        public UserDetailsTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AUsersDetailsAreSavedAndReadBack()
        {
            var browser = portal.LoggedIn();
            string page = "Content/UserDetails.aspx?CID=user&Flag=0&Key=" + portal.AdminKey;
            browser.Get(page);
            browser.PostBack("btnUserGenSave", new Dictionary<string, string> { ["txtFirstName"] = "Ada", ["txtDept"] = "Research" });

            browser.Get(page);
            Assert.Equal("Ada", browser.ValueOf("txtFirstName"));
            Assert.Equal("Research", browser.ValueOf("txtDept"));
        }
    }
}
