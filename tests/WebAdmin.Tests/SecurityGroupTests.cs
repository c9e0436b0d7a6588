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
