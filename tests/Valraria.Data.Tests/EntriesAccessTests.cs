using System;
using System.Collections;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of address book entries: contacts under their company, searches, who may see and
    /// change an entry, what goes with a removed or moved entry, and the per-user settings.
    /// </summary>
    [Collection("library")]
    public class EntriesAccessTests : IDisposable
    {
        readonly LibraryFixture library;
        readonly MxStore store;
        readonly AbEntryAccess entries;

        public EntriesAccessTests(LibraryFixture library)
        {
            this.library = library;
            store = MxSession.Find(library.LoginString).Store;
            entries = library.Master.CreateAbEntryAccess(library.LoginString);
        }

        /// <summary>
        /// The tests log other users in; accesses made without a login string go on working for
        /// the administrator.
        /// </summary>
        public void Dispose()
        {
            library.Master.Login(LibraryFixture.BookName, LibraryFixture.AdminId, LibraryFixture.AdminPassword, false);
        }

        static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        Company NewCompany(AbEntryAccess access = null, string name = null)
        {
            Company company = new Company();
            company.CompanyName.Value = name ?? Unique("Acme");
            (access ?? entries).Insert(company);
            return company;
        }

        Contact NewContact(Company company, string lastName = null)
        {
            Contact contact = new Contact();
            contact.ParentKey.Value = company.Key;
            contact.FirstName.Value = "Ann";
            contact.LastName.Value = lastName ?? Unique("Lee");
            entries.Insert(contact);
            return contact;
        }

        /// <summary>
        /// A user with the entry rights, logged in; returns its access.
        /// </summary>
        AbEntryAccess LoginNewUser(out string userKey)
        {
            User user = new User();
            user.UserId.Value = "E" + Guid.NewGuid().ToString("N").Substring(0, 8);
            user.Rights.AbEntryRead.Value = user.Rights.AbEntryInsert.Value = user.Rights.AbEntryModify.Value = user.Rights.AbEntryDelete.Value = true;
            store.Insert(user);
            AddressBookMaster.SetPassword(store, user, "pw");
            userKey = user.Key;
            return library.Master.CreateAbEntryAccess(library.Master.Login(LibraryFixture.BookName, user.UserId.Value, "pw", false));
        }

        [Fact]
        public void A_company_and_its_contact_are_added_found_changed_and_removed()
        {
            Company company = NewCompany();
            Contact contact = NewContact(company);

            Assert.Equal(company.Key, store.ParentOf(contact.Key));
            Assert.Equal(company.ClientId.Value, contact.ClientId.Value);
            Assert.Equal(1, contact.ContactNumber.Value);
            Assert.Equal(company.CompanyName.Value, contact.CompanyName.Value);
            Assert.Equal(company.Key, entries.ReadCompanyOnlyList(MxSearchString.MakeEQ("CompanyName", company.CompanyName.Value), 0).Single().Key);
            Assert.Equal(contact.Key, entries.ReadContactOnlyList(entries.ComposeSearchStringForContactList(company.Key), 0).Single().Key);
            Assert.Equal(1, entries.ReadContactCount(company.Key));

            contact.Position.Value = "Buyer";
            entries.Update(contact);
            Assert.Equal("Buyer", ((Contact)entries.ReadList(MxSearchString.MakeKEY(contact.Key)).Single()).Position.Value);

            entries.Delete(company.Key);
            Assert.Empty(entries.ReadList(MxSearchString.MakeLIST(company.Key, contact.Key)));
        }

        [Fact]
        public void Entries_are_found_by_type_key_and_ids_and_default_entries_are_not_entries()
        {
            Company company = NewCompany();
            Contact contact = NewContact(company);
            entries.SetDefaultEntry(new DefaultEntry(), entries.GetLoggedInUserKey());

            AbEntryList companies = entries.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("AbEntryType", "Company"), MxSearchString.MakeEQ("ClientId", company.ClientId.Value)));
            Assert.Equal(company.Key, companies.Single().Key);
            Assert.IsType<Contact>(entries.ReadList(MxSearchString.MakeKEY(contact.Key)).Single());
            uint machine, seq;
            MxStore.SplitKey(contact.Key, out machine, out seq);
            Assert.Equal(contact.Key, entries.ReadAbEntryKeyFromIds(machine, seq));
            Assert.DoesNotContain(entries.ReadList(""), e => e is DefaultEntry);
            Assert.Throws<MxException>(() => entries.ReadAbEntryKeyFromIds(machine, seq + 100000));
        }

        [Fact]
        public void Unknown_or_expired_login_strings_get_an_MxException()
        {
            Assert.Throws<MxException>(() => library.Master.CreateAbEntryAccess("nothing@" + LibraryFixture.DbName));
            Assert.Throws<MxException>(() => library.Master.CreateAddressAccess(null));

            string login = library.Master.Login(LibraryFixture.BookName, LibraryFixture.AdminId, LibraryFixture.AdminPassword, false);
            using (SqliteConnection connection = store.Open())
                MxStore.Execute(connection, "UPDATE MxSessions SET LastUse = @p1 WHERE LoginString = @p0", login, DateTime.UtcNow.AddDays(-2).ToString("o"));
            MxException expired = Assert.Throws<MxException>(() => library.Master.CreateAbEntryAccess(login));
            Assert.Contains("expired", expired.ErrorMessage);
        }

        [Fact]
        public void Removing_an_entry_removes_its_contacts_addresses_notes_and_list_places()
        {
            Company company = NewCompany();
            Contact contact = NewContact(company);
            AddressAccess addresses = library.Master.CreateAddressAccess(library.LoginString);
            Address address = new Address(company.Key);
            address.City.Value = "Oslo";
            addresses.Insert(address);
            Note note = new Note();
            store.Insert(note, contact.Key);
            FavoriteList list = new FavoriteList();
            store.Insert(list);
            store.Link(MxAccess.FavoriteListLink, list.Key, contact.Key);

            entries.Delete(company.Key);

            Assert.Null(store.Read<Contact>(contact.Key));
            Assert.Null(store.Read<Address>(address.Key));
            Assert.Null(store.Read<Note>(note.Key));
            Assert.Empty(store.Linked(MxAccess.FavoriteListLink, list.Key, null));
            Assert.Throws<MxException>(() => entries.Delete(company.Key));
        }

        [Fact]
        public void Private_entries_are_hidden_and_only_their_owner_changes_them()
        {
            string userKey;
            AbEntryAccess other = LoginNewUser(out userKey);
            Company company = new Company();
            company.CompanyName.Value = Unique("Private");
            company.Owner.Value = entries.GetLoggedInUserKey();
            company.ReadAccess.Value = entries.GetLoggedInUserKey();
            entries.Insert(company);
            Company shared = new Company();
            shared.CompanyName.Value = Unique("Shared");
            shared.Owner.Value = entries.GetLoggedInUserKey();
            entries.Insert(shared);

            Assert.Empty(other.ReadList(MxSearchString.MakeKEY(company.Key)));
            Assert.Single(other.ReadList(MxSearchString.MakeKEY(shared.Key)));
            Assert.False(other.IsFullAccessGranted(shared.Key));
            Assert.True(entries.IsFullAccessGranted(shared.Key));
            shared.Phone1.Value = "555";
            Assert.Throws<MxException>(() => other.Update(shared));
            Assert.Throws<MxException>(() => other.Delete(shared.Key));
            entries.Update(shared);
        }

        [Fact]
        public void Duplicates_are_refused_when_the_address_book_forbids_them_except_to_administrators()
        {
            string userKey;
            AbEntryAccess other = LoginNewUser(out userKey);
            Company first = NewCompany(other);
            store.SetInfo("AllowDuplicateEntries", "0");
            try
            {
                Assert.False(other.IsAddingDuplicatesAllowedForLoggedInUser());
                Assert.Throws<MxException>(() => NewCompany(other, first.CompanyName.Value));
                NewCompany(entries, first.CompanyName.Value);
            }
            finally
            {
                store.SetInfo("AllowDuplicateEntries", null);
            }
            Assert.Throws<MxException>(() => entries.Insert(new Company()));
            Contact orphan = new Contact();
            orphan.LastName.Value = "Nobody";
            orphan.ParentKey.Value = "1-999999";
            Assert.Throws<MxException>(() => entries.Insert(orphan));
        }

        [Fact]
        public void Moving_a_contact_takes_its_notes_and_list_places_to_the_new_company()
        {
            Company from = NewCompany(), to = NewCompany();
            Contact contact = NewContact(from);
            Note note = new Note();
            note.Text.Value = "called";
            store.Insert(note, contact.Key);
            FavoriteList list = new FavoriteList();
            store.Insert(list);
            store.Link(MxAccess.FavoriteListLink, list.Key, contact.Key);

            string movedKey = entries.MoveContact(contact.Key, to.Key, true, true, "Moved: ", true, true, true, true, true);

            Contact moved = store.Read<Contact>(movedKey);
            Assert.Equal(to.Key, moved.ParentKey.Value);
            Assert.Equal(to.ClientId.Value, moved.ClientId.Value);
            Assert.Null(store.Read<Contact>(contact.Key));
            Assert.Equal("Moved: called", entries.ReadNoteList(movedKey).Single().Text.Value);
            Assert.Equal(new[] { movedKey }, store.Linked(MxAccess.FavoriteListLink, list.Key, null));
            Assert.Equal(new[] { movedKey }, store.Linked("RelatedEntry", from.Key, null));
            Assert.Throws<MxException>(() => entries.MoveContact(movedKey, movedKey, false, false, null, false, false, false, false, false));
        }

        [Fact]
        public void Copied_udf_values_replace_the_targets_but_empty_ones_only_when_asked()
        {
            Company source = NewCompany(), target = NewCompany();
            Func<string, string, string, UdfValue> value = (owner, setup, text) =>
            {
                UdfValue v = new UdfValue();
                v.SetupKey.Value = setup;
                v.Value.Value = text;
                store.Insert(v, owner);
                return v;
            };
            value(source.Key, "1-1", "gold");
            value(source.Key, "1-2", "");
            value(target.Key, "1-2", "kept");
            Func<string, string> valueOf = setup => store.ReadChildren<UdfValue>(target.Key).Single(v => v.SetupKey.Value == setup).Value.Value;

            entries.CopyUdfs(source.Key, target.Key, "H", false, false);
            Assert.Equal("gold", valueOf("1-1"));
            Assert.Equal("kept", valueOf("1-2"));
            entries.CopyUdfs(source.Key, target.Key, "H", true, true);
            Assert.Equal("", valueOf("1-2"));
            Assert.Empty(store.ReadChildren<UdfValue>(source.Key));
            Assert.Throws<MxException>(() => entries.CopyAddress(source.Key, target.Key, 0, false));
            Assert.Throws<MxException>(() => entries.CopyNotes(source.Key, source.Key, null, 0, null, false));
        }

        [Fact]
        public void Startup_settings_and_recent_entries_are_kept_per_user()
        {
            string userKey;
            AbEntryAccess other = LoginNewUser(out userKey);
            Company a = NewCompany(), b = NewCompany();
            Assert.False(other.DefaultStartupViewExists());
            Assert.Equal("", other.ReadDefaultStartupView());

            other.SetDefaultStartupViewEmptyList();
            Assert.Equal("EMPTYLIST", other.ReadDefaultStartupViewOption());
            Assert.Empty(other.ReadList(other.ReadDefaultStartupView()));
            other.SaveDefaultStartupViewListFromThisSession(new ArrayList { a.Key, "no-such", b.Key });
            Assert.Equal(new[] { a.Key, b.Key }, other.ReadList(other.ReadDefaultStartupView()).Select(e => e.Key));
            Assert.Equal(other.ReadDefaultStartupView(), other.GetListFromLastMESession());
            Assert.Throws<MxException>(() => other.SetDefaultStartupViewFavoriteList("1-999999"));
            other.ClearDefaultStartupView();
            Assert.False(other.DefaultStartupViewExists());

            other.AddToRecentEntryList(a.Key);
            other.AddToRecentEntryList(b.Key);
            other.AddToRecentEntryList(a.Key);
            Assert.Equal(new[] { a.Key, b.Key }, other.ReadRecentEntryList().Select(e => e.Key));
            Assert.DoesNotContain(entries.ReadRecentEntryList(), e => e.Key == b.Key);
            Assert.Throws<MxException>(() => other.SetDefaultEntry(new DefaultEntry(), entries.GetLoggedInUserKey()));
        }

        [Fact]
        public void The_portal_password_starts_as_the_pin_and_needs_the_old_one_to_change()
        {
            Company company = new Company();
            company.CompanyName.Value = Unique("Portal");
            company.PortalPin.Value = "1234";
            entries.Insert(company);

            Assert.Throws<MxChangePasswordOldPasswordCorrectException>(() => entries.ChangeExternalPassword(company.Key, "wrong", "new"));
            entries.ChangeExternalPassword(company.Key, "1234", "s3cret");
            Assert.Throws<MxChangePasswordOldPasswordCorrectException>(() => entries.ChangeExternalPassword(company.Key, "1234", "again"));
            Assert.Throws<MxException>(() => entries.ChangeExternalPassword(company.Key, "s3cret", ""));
            entries.ChangeExternalPassword(company.Key, "s3cret", "again");
        }
    }
}
