using System.Collections;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of favourite lists, column setups and search catalogs: FLIST over a list's
    /// links, who sees and changes a record, what bad keys and values get.
    /// </summary>
    [Collection("library")]
    public class ListSetupsAccessTests
    {
        private readonly LibraryFixture fixture;

        public ListSetupsAccessTests(LibraryFixture fixture)
        {
            this.fixture = fixture;
        }

        private FavoriteListAccess Lists(string login = null)
        {
            return fixture.Master.CreateFavoriteListAccess(login ?? fixture.LoginString);
        }

        private string NewCompany(MxAccess access, string name)
        {
            Company company = new Company();
            company.CompanyName.Value = name;
            return access.InsertObject(company);
        }

        private string NewList(FavoriteListAccess access, string name, string readAccess = null)
        {
            FavoriteList list = new FavoriteList();
            list.Name.Value = name;
            list.ReadAccess.Value = readAccess;
            access.Insert(list);
            return list.Key;
        }

        /// <summary>
        /// Another user's login: a user made in the store with a password.
        /// </summary>
        private string OtherLogin(string userId)
        {
            MxStore store = AddressBookMaster.Session(fixture.LoginString).Store;
            User user = AddressBookMaster.FindUser(store, userId);
            if (user == null)
            {
                user = new User();
                user.UserId.Value = userId;
                user.DisplayName = userId;
                store.Insert(user);
                AddressBookMaster.SetPassword(store, user, "pw");
            }
            return fixture.Master.Login(LibraryFixture.BookName, userId, "pw", false);
        }

        [Fact]
        public void Flist_finds_the_members_of_a_favourite_list()
        {
            FavoriteListAccess access = Lists();
            string a = NewCompany(access, "Flist A"), b = NewCompany(access, "Flist B"), c = NewCompany(access, "Flist C");
            string list = NewList(access, "Flist customers");
            access.AddEntriesToFavoriteList(list, new ArrayList { a, c, a });

            string flist = MxSearchString.MakeFLIST(list);
            Assert.Equal(new[] { a, c }, access.ReadObjects<Company>(flist).Select(o => o.Key).OrderBy(k => k));
            Assert.Equal(2, access.GetNumberOfVisibleAbEntries(list));
            Assert.Equal(0, access.GetNumberOfVisibleOpportunities(list));

            access.RemoveEntriesFromFavoriteList(list, new ArrayList { c });
            Assert.Equal(new[] { a }, access.ReadObjects<Company>(flist).Select(o => o.Key));
            Assert.Equal(new ArrayList { a }, access.ReadListOfDbIdSeqNo(new ArrayList { list }));

            access.RemoveAllEntriesFromFavoriteList(list);
            Assert.Empty(access.ReadObjects<Company>(MxSearchString.MakeAND(flist, MxSearchString.MakeLIKE("CompanyName", "Flist%"))));
            Assert.NotNull(access.ReadObject<Company>(b));
        }

        [Fact]
        public void Bad_keys_get_an_MxException_and_change_nothing()
        {
            FavoriteListAccess access = Lists();
            string company = NewCompany(access, "Bad key Co");
            string list = NewList(access, "Bad key list");

            Assert.Throws<MxException>(() => access.AddEntriesToFavoriteList(list, new ArrayList { company, "123-999999" }));
            Assert.Throws<MxException>(() => access.AddEntriesToFavoriteList(list, new ArrayList { company, 42 }));
            Assert.Throws<MxException>(() => access.AddEntriesToFavoriteList(list, new ArrayList { list }));
            Assert.Equal(0, access.GetNumberOfVisibleEntries(list));
            Assert.Throws<MxException>(() => access.AddEntriesToFavoriteList("123-999999", new ArrayList { company }));

            uint machine = 0, sequence = 0;
            access.GetDataMachineIdSequenceNumber(company, ref machine, ref sequence);
            Assert.Equal(company, machine + "-" + sequence);
            MxException bad = Assert.Throws<MxException>(() => access.GetDataMachineIdSequenceNumber("not a key", ref machine, ref sequence));
            Assert.Equal("Invalid key.", bad.ErrorMessage);

            SearchCatalogAccess catalogs = fixture.Master.CreateSearchCatalogAccess(fixture.LoginString);
            Assert.Throws<MxException>(() => catalogs.ReadSearchString(list));
            Assert.Throws<MxException>(() => fixture.Master.CreateColumnSetupAccess(fixture.LoginString).ReadColumnList("123-999999"));
        }

        [Fact]
        public void A_private_list_is_hidden_from_other_users_and_only_its_owner_changes_it()
        {
            FavoriteListAccess mine = Lists();
            string adminKey = mine.GetLoggedInUserKey();
            string privateList = NewList(mine, "Private", adminKey);
            string publicList = NewList(mine, "Public");

            FavoriteListAccess theirs = Lists(OtherLogin("SALLY"));
            string[] seen = theirs.ReadList(null, 0).Select(l => l.Key).ToArray();
            Assert.Contains(publicList, seen);
            Assert.DoesNotContain(privateList, seen);
            Assert.Throws<MxException>(() => theirs.GetDescription(privateList));
            Assert.Throws<MxException>(() => theirs.Delete(publicList));

            FavoriteList renamed = new FavoriteList();
            renamed.ResetKey(publicList);
            renamed.Name.Value = "Public, renamed";
            mine.Update(renamed);
            Assert.Equal(adminKey, renamed.Owner.Value);
            Assert.Equal("Public, renamed", theirs.ReadList(MxSearchString.MakeKEY(publicList), 0).Single().DisplayName);

            FavoriteList nameless = new FavoriteList();
            Assert.Throws<MxException>(() => mine.Insert(nameless));
            nameless.Name.Value = "Owned by nobody";
            nameless.Owner.Value = publicList;
            Assert.Throws<MxException>(() => mine.Insert(nameless));
        }

        [Fact]
        public void Recent_entries_come_latest_first_without_repeats()
        {
            FavoriteListAccess access = Lists(OtherLogin("RECENT"));
            access.ClearRecentEntryList();
            string a = NewCompany(access, "Recent A"), b = NewCompany(access, "Recent B");
            access.AddToRecentEntryList(a);
            access.AddToRecentEntryList(b);
            access.AddToRecentEntryList(a);
            FavoriteListList recent = access.ReadRecentEntryList();
            Assert.Equal(new[] { a, b }, recent.Select(r => r.Key));
            Assert.Equal("Recent A", recent[0].DisplayName);

            for (int i = 0; i < FavoriteListAccess.RecentEntryLimit; i++)
                access.AddToRecentEntryList(NewCompany(access, "Recent " + i));
            Assert.Equal(FavoriteListAccess.RecentEntryLimit, access.ReadRecentEntryList().Count);
            Assert.DoesNotContain(a, access.ReadRecentEntryList().Select(r => r.Key));
        }

        [Fact]
        public void Column_lists_are_saved_in_order_and_problem_columns_stripped()
        {
            ColumnSetupAccess access = fixture.Master.CreateColumnSetupAccess(fixture.LoginString);
            ColumnSetup setup = new ColumnSetup();
            setup.Name.Value = "Phone list";
            setup.ObjectType.Value = (int)ColumnSetup.ObjectTypeType.ADDRESSBOOK;
            access.Insert(setup);
            Assert.True(setup.ColumnSetupId.Value > 0);

            ColumnList columns = new ColumnList();
            foreach (string text in new[] { "{CompanyName}", "{Phone1} x{Phone1Extension}", "{NoSuchField}" })
            {
                Column column = new Column();
                column.Header.Value = text;
                column.Text.Value = text;
                column.Width.Value = 100;
                columns.Add(column);
            }
            access.UpdateColumnList(setup.Key, columns);

            Assert.Equal(new[] { 1, 2, 3 }, access.ReadColumnList(setup.Key, false).Select(c => c.ColumnId.Value));
            Assert.Equal(new[] { "{CompanyName}", "{Phone1} x{Phone1Extension}" }, access.ReadColumnList(setup.Key, true).Select(c => c.Text.Value));
            Assert.All(access.ReadColumnList(setup.Key, false), c => Assert.Equal(setup.ColumnSetupId.Value, c.ColumnSetupId.Value));
            Assert.Contains(setup.Key, access.ReadAbEntryColumnSetupList().Select(s => s.Key));
            Assert.DoesNotContain(setup.Key, access.ReadTaskColumnSetupList().Select(s => s.Key));

            ColumnSetup unknown = new ColumnSetup();
            unknown.Name.Value = "No such list";
            unknown.ObjectType.Value = 99;
            Assert.Throws<MxException>(() => access.Insert(unknown));
        }

        [Fact]
        public void A_search_catalog_keeps_only_search_strings_the_evaluator_reads()
        {
            SearchCatalogAccess access = fixture.Master.CreateSearchCatalogAccess(fixture.LoginString);
            SearchCatalog catalog = new SearchCatalog();
            catalog.Name.Value = "Acme search";
            string search = MxSearchString.MakeLIKE("CompanyName", "Acme%");
            access.SetSearchString(catalog, search);
            Assert.False(string.IsNullOrEmpty(catalog.Key));
            Assert.Equal(search, access.ReadSearchString(catalog.Key));

            Assert.Throws<MxException>(() => access.SetSearchString(catalog, "EQ(CompanyName"));
            Assert.Equal(search, access.ReadSearchString(catalog.Key));

            access.SetDescription(catalog.Key, "Companies named Acme");
            Assert.Equal("Companies named Acme", access.GetDescription(catalog.Key));
            Assert.Equal("Acme search", access.ReadList(MxSearchString.MakeKEY(catalog.Key), 0).Single().Name.Value);
        }

        private string NewUdf(DetailFieldAccess access, UdfSetup setup, string name, UdfSetupFor kind)
        {
            setup.Name.Value = name;
            setup.ForAbEntry = kind == UdfSetupFor.AbEntry;
            setup.ForOpportunity = kind == UdfSetupFor.Opportunity;
            access.UdfSetupInsert(setup);
            return setup.Key;
        }

        [Fact]
        public void Field_values_are_set_by_number_as_GetFieldValue_gives_them()
        {
            DetailFieldAccess access = fixture.Master.CreateDetailFieldAccess(fixture.LoginString);
            UdfSetupTable colours = new UdfSetupTable();
            foreach (string name in new[] { "Red", "Green", "Blue" })
            {
                UdfSetupTableItem item = new UdfSetupTableItem();
                item.Name.Value = name;
                colours.Items.Add(item);
            }
            int colour = UdfAccess.CodeOf(NewUdf(access, colours, "Colours " + System.Guid.NewGuid().ToString("N"), UdfSetupFor.AbEntry));
            UdfSetupNumeric sizes = new UdfSetupNumeric();
            sizes.DecimalPlaces.Value = 1;
            int size = UdfAccess.CodeOf(NewUdf(access, sizes, "Size " + System.Guid.NewGuid().ToString("N"), UdfSetupFor.AbEntry));
            string company = NewCompany(access, "Values Co");

            access.SetFieldValue(colour, company, "Blue; Red", "; ");
            Assert.Equal("Red, Blue", access.GetFieldValue(colour, company, ", "));
            access.SetFieldValue(size, company, "12.5", null);
            Assert.Equal("12.5", access.GetFieldValue(size, company, null));

            Assert.Throws<MxException>(() => access.SetFieldValue(size, company, "twelve", null));
            Assert.Throws<MxException>(() => access.SetFieldValue(colour, company, "Purple", ", "));
            Assert.Equal("12.5", access.GetFieldValue(size, company, null));
            access.SetFieldValue(size, company, "", null);
            Assert.DoesNotContain(access.ReadUdfDefinitionAndUdfList(company, false), d => d.CodeId == size);
        }

        [Fact]
        public void A_key_field_list_holds_fields_of_its_own_kind_of_entry_in_order()
        {
            DetailFieldAccess access = fixture.Master.CreateDetailFieldAccess(fixture.LoginString);
            string phone = NewUdf(access, new UdfSetupAlphanumeric(), "Mobile " + System.Guid.NewGuid().ToString("N"), UdfSetupFor.AbEntry);
            string since = NewUdf(access, new UdfSetupDate(), "Since " + System.Guid.NewGuid().ToString("N"), UdfSetupFor.AbEntry);
            string budget = NewUdf(access, new UdfSetupNumeric(), "Budget " + System.Guid.NewGuid().ToString("N"), UdfSetupFor.Opportunity);
            System.Func<string[], UdfDefinitionList> assigned = keys =>
            {
                UdfDefinitionList list = new UdfDefinitionList();
                foreach (string key in keys)
                    list.Add(new UdfDefinition { Key = key });
                return list;
            };

            KeyFieldDefinitionList keyFields = new KeyFieldDefinitionList();
            keyFields.Name.Value = "Call list " + System.Guid.NewGuid().ToString("N");
            Assert.Throws<MxException>(() => access.ModifyKeyFieldDefinitionList(keyFields, (int)UdfSetupFor.AbEntry, assigned(new[] { phone, budget })));
            Assert.Throws<MxException>(() => access.ModifyKeyFieldDefinitionList(keyFields, (int)UdfSetupFor.AbEntry, assigned(new[] { phone, phone })));
            access.ModifyKeyFieldDefinitionList(keyFields, (int)UdfSetupFor.AbEntry, assigned(new[] { since, phone }));

            Assert.Equal(new[] { since, phone }, access.ReadKeyFieldList(keyFields.Key).Select(d => d.Key));
            Assert.Equal(keyFields.Name.Value, access.ReadKeyFieldDefinitionList(keyFields.Key, (int)UdfSetupFor.AbEntry).DisplayName);
            Assert.Throws<MxException>(() => access.ReadKeyFieldDefinitionList(keyFields.Key, (int)UdfSetupFor.Opportunity));
            access.SetKeyFieldDefinitionListDescription(keyFields, "Fields to ask on a call");
            Assert.Equal("Fields to ask on a call", ((UdfAccess)access).GetKeyFieldDefinitionListDescription(keyFields.Key));
        }
    }
}
