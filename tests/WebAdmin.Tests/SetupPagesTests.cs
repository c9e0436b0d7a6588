using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace WebAdmin.Tests
{
    /// <summary>The user and group options are changed with time zones off; the UDF tree and the About page
    /// find their images, and the tree's alternate texts name nodes by their text.</summary>
    [Collection("portal")]
    public class SetupPagesTests
    {
        readonly PortalFixture portal;
        public SetupPagesTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void TheUserAndGroupOptionsAreChangedWithTimeZonesOff()
        {
            OptionAccess options = portal.Master.CreateOptionAccess(portal.LoginString);
            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=USERGROUPOPTIONS");
            browser.PostBack("ModifyUserGroupOptionsButton");
            try
            {
                browser.PostBack("SubmitUserGroupOptionsButton", new Dictionary<string, string> { ["ShowOnlyMemberUsersCheckBox2"] = "on" });
                Assert.True(options.IsUserAndGroupUniverseRestricted());
            }
            finally
            {
                options.SetUserAndGroupUniverseRestricted(false);
            }
        }

        [Fact]
        public void TheUdfTreeAndTheAboutPageFindTheirImages()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/UDFs.aspx?CID=UDFAB");
            browser.PostBack("AddDateButton");
            browser.PostBack("UdfDateSubmitButton", new Dictionary<string, string> { ["UdfDateName"] = "Birthday", ["UdfDateAddedToCompany"] = "on" });
            string tree = browser.Get("Content/UDFs.aspx?CID=UDFAB");
            string about = browser.Get("Dialogs/helpabout.aspx");

            var images = Regex.Matches(tree, "src=\"(\\.\\./images/[^\"]*)\"").Cast<Match>().Select(m => "Content/" + m.Groups[1].Value)
                .Concat(Regex.Matches(about, "<img[^>]*src=\"([^\"]*)\"").Cast<Match>().Select(m => "Dialogs/" + m.Groups[1].Value)).ToList();
            Assert.Contains(images, i => i.EndsWith("ICO_UDF_folder_16.gif"));
            Assert.Contains(images, i => i.EndsWith("ICO_UDF_date_16.gif"));
            Assert.Contains(images, i => i.EndsWith("ME_About.gif"));
            foreach (string image in images)
                Assert.True(200 == ServerFixture.Send(portal.BaseUrl + image, new CookieContainer()).Status, image);

            var alts = Regex.Matches(tree, "alt=\"([^\"]*)\"").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToList();
            Assert.Contains("Collapse [" + PortalFixture.Book + "]", alts);
            Assert.DoesNotContain(alts, a => a.Contains("<") || a.Contains("&"));
        }
    }
}
