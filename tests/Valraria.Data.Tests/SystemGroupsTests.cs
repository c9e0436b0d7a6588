using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The system groups: an address book has each of them once, with the internal group id that pages look
    /// for, and a partial reset of it makes none again.
    /// </summary>
    [Collection("library")]
    public class SystemGroupsTests
    {
        readonly LibraryFixture library;
        public SystemGroupsTests(LibraryFixture library) { this.library = library; }

        [Fact]
        public void TheAddressBookHasEachSystemGroupOnce()
        {
            AddressBookMaster.InitializeAddressBook("", LibraryFixture.BookName, LibraryFixture.DbName, "(local)",
                LibraryFixture.AdminId, LibraryFixture.AdminPassword, true);
            GroupList groups = library.Master.CreateGroupAccess(library.LoginString).GetSystemGroupList();
            foreach (string id in new[] { ".KEYIND00", ".EMPADM00", ".C_ADM.00", ".P_ADM.00", ".C_CFG.00", ".P_CFG.00" })
                Assert.Single(groups.Cast<Group>(), g => g.InternalGroupId.Value == id);
            Assert.Equal("KEYIND", groups.Cast<Group>().Single(g => g.InternalGroupId.Value == ".KEYIND00").Id.Value);
        }
    }
}
