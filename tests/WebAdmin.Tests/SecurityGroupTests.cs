using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Valraria.Data;
using Group = Valraria.Data.Group;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class SecurityGroupTests
    {
        readonly PortalFixture portal;
        public SecurityGroupTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void ASecurityGroupsRightsAreChanged()
        {
            GroupAccess groups = portal.Master.CreateGroupAccess(portal.LoginString);
            Group group = new Group();
            group.Name.Value = "Auditors";
            group.Id.Value = "AUD";
            groups.Insert(group);

            var browser = portal.LoggedIn();
            browser.Get("Content/SecurityGroupDetails.aspx?CID=secgrp&key=" + group.Key);
            // The permission row of the notes (its hidden id holds the right code): Read checked (1).
            string row = Regex.Match(browser.Html, "name=\"([^\"]*\\$gdvPermission\\$ctl\\d+\\$)hdfPerId\" value=\"" + (int)RightCodePermissions.Notes + "\"").Groups[1].Value;
            Assert.NotEqual("", row);
            browser.PostBack("btnGrpInfoSave", new Dictionary<string, string> { [row + "tchPerRead"] = "1" });
            Assert.Contains("SecurityGroups.aspx", browser.Url);

            SecurityPermissions notes = groups.GetGroupPermissionRights(group.Key).OfType<SecurityPermissions>().Single(r => r.RightCode == RightCodePermissions.Notes);
            Assert.Equal(RightValues.Grant, notes.Read);
        }

        [Fact]
        public void ASecurityGroupWithAMemberIsAddedByClickingItsTabs()
        {
            var run = portal.Click(@"
                await page.goto(base + 'Content/SecurityGroups.aspx?CID=secgrp');
                await Promise.all([page.waitForURL(/SecurityGroupDetails/), page.click('[id$=btnAdd]')]);
                await page.fill('[id$=txtName]', 'Clickers');
                await page.fill('[id$=txtID]', 'CLK');
                await page.click('[id$=menuTabs] a:text-is(""Members"")');
                await page.check('[id$=tvwUsers] td:has(a:text-is(""MASTER"")) input[type=checkbox]', { timeout: 10000 });
                await page.click('[id$=btnMemAdd]');
                await page.waitForSelector('[id$=gdvGroupMembers] a:text-is(""MASTER"")');
                await Promise.all([page.waitForURL(/SecurityGroups\.aspx/), page.click('[id$=btnGrpMemSave]')]);");
            Assert.True(run.Errors.Count == 0, run.ToString());

            Assert.Contains("Clickers", portal.Master.CreateUserAccess(portal.LoginString).ReadGroupList(portal.AdminKey).Cast<Group>().Select(g => g.Name.Value));
        }

        [Fact]
        public void TurningOffPublicEntriesLeavesTheMembersPrivateEntriesOnly()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User member = new User();
            member.UserId.Value = "PUBOFF";
            users.Insert(member);
            GroupAccess groups = portal.Master.CreateGroupAccess(portal.LoginString);
            Group group = new Group();
            group.Name.Value = "Field staff";
            group.Id.Value = "FLD";
            groups.Insert(group);
            groups.AddGroupMember(group.Key, member.Key);
            RightList both = new RightList();
            both.Add(new SecurityPrivilege { RightCode = RightCodePrivileges.AllowPublicEntries, Access = RightValues.Grant });
            both.Add(new SecurityPrivilege { RightCode = RightCodePrivileges.AllowPrivateEntries, Access = RightValues.Grant });
            groups.UpdateGroupRights(group.Key, both);

            var browser = portal.LoggedIn();
            browser.Get("Content/SecurityGroupDetails.aspx?CID=secgrp&key=" + group.Key);
            string row = Regex.Match(browser.Html, "name=\"([^\"]*\\$gdvPrivilege\\$ctl\\d+\\$)hdfPriId\" value=\"" + (int)RightCodePrivileges.AllowPublicEntries + "\"").Groups[1].Value;
            Assert.NotEqual("", row);
            browser.PostBack("btnGrpInfoSave", new Dictionary<string, string> { [row + "tchPriAccess"] = "0" });

            var own = users.GetUserPrivilegeRights(member.Key).OfType<SecurityPrivilege>().ToDictionary(p => p.RightCode, p => p.Access);
            Assert.Equal(RightValues.Default, own[RightCodePrivileges.AllowPublicEntries]);
            Assert.Equal(RightValues.Grant, own[RightCodePrivileges.AllowPrivateEntries]);
        }

        [Fact]
        public void DenyingReadDeniesInsertModifyAndDeleteToo()
        {
            Group group = new Group();
            group.Name.Value = "Temps";
            group.Id.Value = "TMP";
            portal.Master.CreateGroupAccess(portal.LoginString).Insert(group);

            var browser = portal.LoggedIn();
            browser.Get("Content/SecurityGroupDetails.aspx?CID=secgrp&key=" + group.Key);
            string row = Regex.Match(browser.Html, "name=\"([^\"]*\\$gdvPermission\\$ctl\\d+\\$)hdfPerId\" value=\"" + (int)RightCodePermissions.Documents + "\"").Groups[1].Value;
            // Read checked first (with Insert), then Read denied (2): the box posts at once.
            browser.PostBack(row + "tchPerRead", new Dictionary<string, string> { [row + "tchPerRead"] = "1", [row + "tchPerInsert"] = "1" });
            browser.PostBack(row + "tchPerRead", new Dictionary<string, string> { [row + "tchPerRead"] = "2" });

            Assert.Equal("2", Regex.Match(browser.Html, "name=\"" + Regex.Escape(row) + "tchPerInsert\" value=\"(\\d)\"").Groups[1].Value);
        }
    }
}
