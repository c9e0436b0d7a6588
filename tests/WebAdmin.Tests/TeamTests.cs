using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class TeamTests
    {
        readonly PortalFixture portal;
        public TeamTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void ATeamIsMadeWithAMember()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/Teams.aspx?CID=team");
            browser.PostBack("btnAdd_Header");                                   // to TeamDetails.aspx, adding
            Assert.Contains("TeamDetails.aspx", browser.Url);
            browser.PostBack("menuTabs", new Dictionary<string, string> { ["txtTeamName"] = "Sales East" }, "1");   // the Members tab
            string userBox = Regex.Match(browser.Html, "name=\"([^\"]*tvwUsers_cs_[^\"]*)\" type=\"checkbox\"").Groups[1].Value;
            Assert.NotEqual("", userBox);                                          // the administrator, not yet a member
            browser.PostBack("btnAdd", new Dictionary<string, string> { [userBox] = "on" });
            Assert.Contains("lblMemberName", browser.Html);
            browser.PostBack("btnViewMemSave");
            Assert.Contains("Teams.aspx", browser.Url);

            TeamAccess teams = portal.Master.CreateTeamAccess(portal.LoginString);
            Team team = teams.ReadList().Single(t => t.Name.Value == "Sales East");
            Assert.Equal(new[] { portal.AdminKey }, teams.GetTeamMemberList(team.Key).Cast<TeamMember>().Select(m => m.User));
        }
    }
}
