using System;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of the store, the address books and the logins.
    /// </summary>
    [Collection("library")]
    public class StoreTests
    {
        readonly LibraryFixture library;
        readonly MxStore store;

        public StoreTests(LibraryFixture library)
        {
            this.library = library;
            store = MxSession.Find(library.LoginString).Store;
        }

        [Fact]
        public void Objects_keep_their_fields_nested_fields_and_plain_values_and_are_read_by_base_type()
        {
            Company company = new Company();
            company.CompanyName.Value = "Acme";
            company.CreationDate.Value = "2026-01-02 03:04:05";
            company.CurrentAddress.City.Value = "Oslo";
            company.IsPartnerFieldMandatory = true;
            string key = store.Insert(company);

            Company read = store.Read<Company>(key);
            Assert.Equal("Acme", read.CompanyName.Value);
            Assert.Equal("2026-01-02", read.CreationDate.DateValue);
            Assert.Equal("Oslo", read.CurrentAddress.City.Value);
            Assert.True(read.IsPartnerFieldMandatory);
            Assert.Contains(store.ReadAll<AbEntry>(), e => e.Key == key && e is Company);
            Assert.Null(store.Read<Contact>(key));

            read.CreationDate.DateValue = "2026-02-03";     // a date changed by its parts after it was read
            store.Update(read);
            Assert.Equal("2026-02-03 03:04:05", store.Read<Company>(key).CreationDate.Value);
        }

        [Fact]
        public void Deleting_an_object_removes_its_children_and_memberships()
        {
            string parent = store.Insert(new Company());
            string child = store.Insert(new Note(), parent);
            string grandchild = store.Insert(new Note(), child);
            store.Link(MxAccess.FavoriteListLink, "list", parent);

            store.Delete(parent);

            Assert.Null(store.Read<Note>(child));
            Assert.Null(store.Read<Note>(grandchild));
            Assert.Empty(store.Linked(MxAccess.FavoriteListLink, "list", null));
            Assert.Throws<MxException>(() => store.Delete(parent));
        }

        [Fact]
        public void Keys_are_a_data_machine_id_and_a_sequence_number()
        {
            string first = store.Insert(new Note()), second = store.Insert(new Note());
            MxStore.SplitKey(first, out uint machine1, out uint seq1);
            MxStore.SplitKey(second, out uint machine2, out uint seq2);
            Assert.Equal(machine1, machine2);
            Assert.Equal(seq1 + 1, seq2);
            Assert.Throws<MxException>(() => MxStore.SplitKey("not-a-key", out machine1, out seq1));
        }

        [Fact]
        public void Logins_need_the_right_password_and_lapse_unused()
        {
            Assert.Throws<MxException>(() => library.Master.Login(LibraryFixture.BookName, LibraryFixture.AdminId, "wrong", false));
            Assert.Throws<MxException>(() => library.Master.Login("No such book", LibraryFixture.AdminId, LibraryFixture.AdminPassword, false));
            Assert.Throws<MxException>(() => MxSession.Find("unknown@" + LibraryFixture.DbName));

            string login = library.Master.Login(LibraryFixture.BookName, LibraryFixture.AdminId, LibraryFixture.AdminPassword, false);
            using (SqliteConnection connection = store.Open())
                MxStore.Execute(connection, "UPDATE MxSessions SET LastUse = @p1 WHERE LoginString = @p0", login,
                    DateTime.UtcNow.AddMinutes(-MxSession.TimeoutMinutes - 1).ToString("o"));
            MxException expired = Assert.Throws<MxException>(() => MxSession.Find(login));
            Assert.Contains("expired", expired.ErrorMessage);
        }

        [Fact]
        public void Address_books_are_made_once_and_removed_by_their_administrators_only()
        {
            AddressBookMaster.CreateAddressBookDB("Spare", "spare", "(local)", "", "", "");
            Assert.Throws<MxException>(() => AddressBookMaster.CreateAddressBookDB("Spare", "spare2", "(local)", "", "", ""));
            Assert.Throws<MxException>(() => AddressBookMaster.CreateAddressBookDB("Other", "spare", "(local)", "", "", ""));
            AddressBookMaster.InitializeAddressBook("", "Spare", "spare", "(local)", "ADMIN", "pw", false);
            Assert.Contains(new GlobalAccess().ReadAddressBookList(), b => b.Key == "Spare");

            Assert.Throws<MxException>(() => AddressBookMaster.RemoveAddressBook("spare", "ADMIN", "bad"));
            AddressBookMaster.RemoveAddressBook("spare", "ADMIN", "pw");
            Assert.DoesNotContain(new GlobalAccess().ReadAddressBookList(), b => b.Key == "Spare");
        }

        [Fact]
        public void The_licence_refuses_and_gives_no_expiry_date()
        {
            MxException refused = Assert.Throws<MxException>(() => new GlobalAccess().CheckValrariaEnabled());
            Assert.Contains("licence", refused.ErrorMessage);
            Assert.Equal(string.Empty, new GlobalAccess().GetValrariaExpiryString());
        }
    }
}
