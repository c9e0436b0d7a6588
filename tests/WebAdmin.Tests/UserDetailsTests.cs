using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Valraria.Data;
using Group = Valraria.Data.Group;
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

        [Fact]
        public void TurningOffPublicEntriesInAGroupOpenedFromAUserAdjustsThatUserNotTheAdministrator()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User member = new User();
            member.UserId.Value = "GRPEDIT";
            users.Insert(member);
            GroupAccess groups = portal.Master.CreateGroupAccess(portal.LoginString);
            Group group = new Group();
            group.Name.Value = "Reporters";
            group.Id.Value = "REP";
            groups.Insert(group);
            groups.AddGroupMember(group.Key, member.Key);
            RightList publicOn = new RightList();
            publicOn.Add(new SecurityPrivilege { RightCode = RightCodePrivileges.AllowPublicEntries, Access = RightValues.Grant });
            groups.UpdateGroupRights(group.Key, publicOn);

            var browser = portal.LoggedIn();
            browser.Get("Content/UserDetails.aspx?CID=user&Flag=0&Key=" + member.Key);
            browser.PostBack("menuTabs", null, "2");    // the groups and teams tab
            browser.PostBack("lnbGTMemberItemName");
            string row = Regex.Match(browser.Html, "name=\"([^\"]*\\$gdvPrivilege\\$ctl\\d+\\$)hdfPriId\" value=\"" + (int)RightCodePrivileges.AllowPublicEntries + "\"").Groups[1].Value;
            Assert.NotEqual("", row);
            browser.PostBack("ImageLinkButton2", new Dictionary<string, string> { [row + "tchPriAccess"] = "0" });

            SecurityPrivilege Own(string userKey, RightCodePrivileges code) => users.GetUserPrivilegeRights(userKey).OfType<SecurityPrivilege>().Single(p => p.RightCode == code);
            Assert.Equal(RightValues.Grant, Own(portal.AdminKey, RightCodePrivileges.AllowPublicEntries).Access);
            Assert.Equal(RightValues.Grant, Own(member.Key, RightCodePrivileges.AllowPrivateEntries).Access);
        }
    }
}
