using System.Collections.Generic;
using System.Linq;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class UdfTests
    {
        readonly PortalFixture portal;
        public UdfTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AUdfIsDefined()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/UDFs.aspx?CID=UDFAB");
            browser.PostBack("AddAlphanumericButton");
            browser.PostBack("UdfAlphanumericSubmitButton", new Dictionary<string, string>
            {
                ["UdfAlphanumericName"] = "Hobby", ["UdfAlphanumericMaximumCharacters"] = "40", ["UdfAlphanumericAddedToCompany"] = "on",
            });

            UdfSetup hobby = portal.Master.CreateUdfAccess(portal.LoginString).ReadAbEntryUdfSetupList().Cast<UdfSetup>().Single(s => s.Name.Value == "Hobby");
            Assert.IsType<UdfSetupAlphanumeric>(hobby);
            Assert.True(hobby.ToCompany);
        }
    }
}
