using System;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>Portal logins: a sub-context's login ids are its own, a required category lets in only the entries
    /// that hold it, and a new e-store account gets the new-account categories.</summary>
    [Collection("library")]
    public class PortalLoginTests
    {
        private readonly LibraryFixture fixture;
        public PortalLoginTests(LibraryFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void Portal_logins_honour_the_sub_context_and_the_required_category()
        {
            string category = "Gold " + Guid.NewGuid().ToString("N");
            UdfSetupTable levels = new UdfSetupTable();
            levels.Name.Value = "Levels " + Guid.NewGuid().ToString("N");
            levels.ForAbEntry = true;
            levels.Items.Add(new UdfSetupTableItem { Name = { Value = category } });
            fixture.Master.CreateDetailFieldAccess(fixture.LoginString).UdfSetupInsert(levels);
            AddressBookMaster master = new AddressBookMaster(LibraryFixture.BookName);
            string gold = "", plain = "", login = "", key = "";
            master.EStoreLoginCreate("MA_CUSTOMER", "", category, false, "gold", "pw", ref gold, ref login);
            master.EStoreLoginCreate("MA_CUSTOMER", "", "", false, "plain", "pw", ref plain, ref login);

            Assert.NotEmpty(master.ExternalLogin("MA_CUSTOMER", "", category, "gold", "pw", ref key));
            Assert.Equal(gold, key);
            Assert.Throws<MxLoginException>(() => master.ExternalLogin("MA_CUSTOMER", "", category, "plain", "pw", ref key));
            Assert.Throws<MxLoginException>(() => master.ExternalLogin("MA_CUSTOMER", "EAST", "", "plain", "pw", ref key));
            Assert.Throws<MxException>(() => master.EStoreLoginCreate("MA_CUSTOMER", "", "No such category", false, "other", "pw", ref key, ref login));
        }
    }
}
