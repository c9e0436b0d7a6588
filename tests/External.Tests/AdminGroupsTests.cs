using System.Linq;
using Valraria.Data;
using Xunit;

namespace External.Tests
{
    /// <summary>The portal's administrator group (of the partner context the fixture serves) opens the news manager.</summary>
    [Collection("portal")]
    public class AdminGroupsTests
    {
        readonly PortalFixture portal;
        public AdminGroupsTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AdminMainShowsTheNewsManagerToThePortalsAdministrators()
        {
            AddressBookMaster.InitializeAddressBook("", PortalFixture.Book, PortalFixture.Book.ToLowerInvariant(), "(local)", "PADMIN", "secret", true);
            GroupAccess groups = portal.Master.CreateGroupAccess(portal.LoginString);
            Group admins = groups.GetSystemGroupList().Cast<Group>().Single(g => g.InternalGroupId.Value == ".P_ADM.00");
            groups.AddGroupMember(admins.Key, portal.Master.CreateUserAccess(portal.LoginString).ReadList("EQ(UserId,\"PADMIN\")")[0].Key);

            var main = portal.LoggedIn("PADMIN", "secret", true).Get("Admin/AdminMain.aspx");
            Assert.True(main.Status == 200, main.ToString());
            Assert.Contains("btnNewsMgr", main.Body);
            Assert.DoesNotContain("btnConfigs", main.Body);
        }
    }
}
