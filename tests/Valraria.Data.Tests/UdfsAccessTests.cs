using System;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of user-defined fields (setups, table items, values on records, key-field lists),
    /// options, configuration settings, currencies, customizations and custom records.
    /// </summary>
    [Collection("library")]
    public class UdfsAccessTests
    {
        readonly LibraryFixture library;
        readonly MxStore store;
        readonly UdfAccess udfs;

        public UdfsAccessTests(LibraryFixture library)
        {
            this.library = library;
            store = MxSession.Find(library.LoginString).Store;
            udfs = library.Master.CreateUdfAccess(library.LoginString);
        }

        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        T NewSetup<T>(string folderKey = "", Action<T> init = null) where T : UdfSetup, new()
        {
            T setup = new T();
            setup.Name.Value = Unique(typeof(T).Name);
            setup.ForAbEntry = true;
            setup.ParentFolder.Value = folderKey;
            if (init != null)
                init(setup);
            udfs.UdfSetupInsert(setup);
            return setup;
        }

        UdfSetupTable NewTable(bool singleSelection, params string[] items)
        {
            return NewSetup<UdfSetupTable>("", t =>
            {
                t.SingleSelection.Value = singleSelection;
                foreach (string item in items)
                    t.Items.Add(new UdfSetupTableItem { Name = { Value = item } });
            });
        }

        string NewCompany()
        {
            Company company = new Company();
            company.CompanyName.Value = Unique("Co");
            return store.Insert(company);
        }

        static MxTable Choice(UdfSetup table, params UdfSetupTableItem[] items)
        {
            MxTable field = new MxTable { Key = table.Key };
            foreach (UdfSetupTableItem item in items)
                field.Items.Add(new Option { Key = item.Key });
            return field;
        }

        string NewUserLogin()
        {
            User user = new User();
            user.UserId.Value = Unique("U");
            store.Insert(user);
            AddressBookMaster.SetPassword(store, user, "pw");
            return library.Master.Login(LibraryFixture.BookName, user.UserId.Value, "pw", false);
        }

        [Fact]
        public void A_table_fields_choice_is_kept_per_record_within_its_items_and_single_selection()
        {
            UdfSetupTable table = NewTable(true, "Red", "Blue");
            Assert.Equal(new[] { "Red", "Blue" }, table.Items.Select(i => i.Name.Value));
            string company = NewCompany(), other = NewCompany();

            udfs.Insert(Choice(table, table.Items[1]), company);
            UdfDefinition read = udfs.ReadUdfDefinitionAndUdfList(company, false).Single(d => d.Key == table.Key);
            Assert.Equal(UdfDefinition.dtTABLE, read.DataType);
            Assert.Equal(new[] { "Blue" }, ((MxTable)read.Field).Items.Select(o => o.DisplayValue));
            Assert.Equal(2, read.Items.Count);
            Assert.DoesNotContain(udfs.ReadUdfDefinitionAndUdfList(other, false), d => d.Key == table.Key);
            Assert.Contains(udfs.ReadUdfDefinitionAndUdfList(other, true), d => d.Key == table.Key);

            Assert.Throws<MxException>(() => udfs.Insert(Choice(table, table.Items[0]), company));
            Assert.Throws<MxException>(() => udfs.Update(Choice(table, table.Items[0], table.Items[1]), company));
            UdfSetupTable foreign = NewTable(false, "X");
            Assert.Throws<MxException>(() => udfs.Update(Choice(table, foreign.Items[0]), company));

            udfs.UdfSetupTableItemDelete(table.Items[1].Key);
            Assert.DoesNotContain(udfs.ReadUdfDefinitionAndUdfList(company, false), d => d.Key == table.Key);
        }

        [Fact]
        public void Values_follow_their_fields_kind_length_mandatory_flag_and_record_kind()
        {
            UdfSetupAlphanumeric text = NewSetup<UdfSetupAlphanumeric>("", s => s.MaximumCharacters.Value = 5);
            UdfSetupNumeric number = NewSetup<UdfSetupNumeric>("", s => { s.DecimalPlaces.Value = 1; s.Mandatory.Value = true; });
            UdfSetupDate opportunityDate = NewSetup<UdfSetupDate>("", s => { s.ForAbEntry = false; s.ForOpportunity = true; });
            string company = NewCompany();

            Assert.Throws<MxException>(() => udfs.Insert(new MxString { Key = text.Key, Value = "too long" }, company));
            Assert.Throws<MxException>(() => udfs.Insert(new MxDouble { Key = text.Key, Value = 1 }, company));
            Assert.Throws<MxException>(() => udfs.Insert(new MxDateTime { Key = opportunityDate.Key, DateValue = "2020-01-01" }, company));
            udfs.Insert(new MxString { Key = text.Key, Value = "short" }, company);
            udfs.Insert(new MxDouble { Key = number.Key, Value = 2.25 }, company);
            Assert.Equal("short", udfs.GetFieldValue(UdfAccess.CodeOf(text.Key), company, ","));
            Assert.Equal(2.2, ((MxDouble)udfs.ReadUdfList(company, number.Key).Single()).Value, 3);

            Assert.Throws<MxException>(() => udfs.Delete(new MxDouble { Key = number.Key }, company));
            udfs.Update(new MxString { Key = text.Key, Value = "" }, company);
            Assert.Equal("", udfs.GetFieldValue(UdfAccess.CodeOf(text.Key), company, ","));
            Assert.Throws<MxException>(() => udfs.ReadUdf(new UdfDefinition(), company));
            Assert.Equal(2.2, ((MxDouble)udfs.ReadUdf(new UdfDefinition { Tag = number.Key }, company)).Value, 3);
        }

        [Fact]
        public void Setups_keep_their_place_and_unique_names_in_a_folder_and_folders_clone_and_deactivate_with_their_contents()
        {
            UdfSetupFolder folder = NewSetup<UdfSetupFolder>();
            UdfSetupAlphanumeric a = NewSetup<UdfSetupAlphanumeric>(folder.Key);
            UdfSetupTable b = NewSetup<UdfSetupTable>(folder.Key, t => t.Items.Add(new UdfSetupTableItem { Name = { Value = "One" } }));
            Assert.True(udfs.IsAbEntryUdfSetupNameTakenInFolder(folder.Key, a.Name.Value.ToUpperInvariant(), null));
            Assert.False(udfs.IsAbEntryUdfSetupNameTakenInFolder(folder.Key, a.Name.Value, a.Key));
            Assert.False(udfs.IsOpportunityUdfSetupNameTakenInFolder(folder.Key, a.Name.Value, null));
            Assert.Throws<MxException>(() => NewSetup<UdfSetupNumeric>(folder.Key, s => s.Name.Value = a.Name.Value));

            udfs.UdfSetupMoveUp(b.Key);
            udfs.UdfSetupMoveUp(b.Key);
            Assert.Equal(new[] { b.Key, a.Key }, udfs.Siblings(UdfSetupFor.AbEntry, folder.Key).Select(s => s.Key));

            UdfSetupFolder copy = NewSetup<UdfSetupFolder>();
            udfs.UdfSetupCloneAbEntryFolderContents(copy.Key, folder.Key);
            UdfSetupTable cloned = udfs.Siblings(UdfSetupFor.AbEntry, copy.Key).OfType<UdfSetupTable>().Single();
            Assert.NotEqual(b.Key, cloned.Key);
            Assert.Equal(new[] { "One" }, udfs.ItemsOf(cloned.Key).Select(i => i.Name.Value));
            Assert.Throws<MxException>(() => udfs.UdfSetupCloneAbEntryFolderContents(folder.Key, folder.Key));
            Assert.Throws<MxException>(() => udfs.UdfSetupCloneOpportunityFolderContents(copy.Key, folder.Key));

            folder.Inactive.Value = true;
            udfs.UdfSetupUpdate(folder);
            Assert.Contains(udfs.ReadInactiveFolders(), d => d.Key == a.Key);
            UdfDefinitionList list = new UdfDefinitionList { new UdfDefinition { Tag = folder.Key } };
            udfs.PropagateInactiveFolders(list);
            Assert.Equal(folder.Key, list[0].Key);
            Assert.True(udfs.ReadSetup(a.Key).Inactive.Value);

            udfs.UdfSetupDelete(folder.Key);
            Assert.Null(store.Read<UdfSetup>(b.Key));
        }

        [Fact]
        public void Key_field_lists_hold_fields_of_their_kind_of_entry_in_order()
        {
            UdfSetupAlphanumeric first = NewSetup<UdfSetupAlphanumeric>(), second = NewSetup<UdfSetupAlphanumeric>();
            UdfSetupAlphanumeric opportunityField = NewSetup<UdfSetupAlphanumeric>("", s => { s.ForAbEntry = false; s.ForOpportunity = true; });
            KeyFieldDefinitionList keyList = new KeyFieldDefinitionList { Name = { Value = Unique("Keys") } };
            UdfDefinitionList assigned = new UdfDefinitionList { new UdfDefinition { Tag = second.Key }, new UdfDefinition { Tag = first.Key } };
            udfs.ModifyKeyFieldDefinitionList(keyList, (int)UdfSetupFor.AbEntry, assigned);
            Assert.Equal(second.Name.Value, assigned[0].FieldName);
            Assert.Equal(new[] { second.Key, first.Key }, udfs.ReadKeyFieldList(keyList.Key).Select(d => d.Key));
            Assert.Throws<MxException>(() => udfs.ModifyKeyFieldDefinitionList(keyList, (int)UdfSetupFor.AbEntry,
                new UdfDefinitionList { new UdfDefinition { Tag = opportunityField.Key } }));
            Assert.Throws<MxException>(() => udfs.ReadKeyFieldDefinitionList(keyList.Key, (int)UdfSetupFor.Opportunity));

            UdfDefinitionList moved = udfs.MoveUdfDefinitionInKeyFieldsList(udfs.ReadKeyFieldList(keyList.Key), first.Key, true);
            Assert.Equal(new[] { first.Key, second.Key }, moved.Select(d => d.Key));
            Assert.Equal("1", ((KeyFieldDefinition)moved[0]).KeyFieldSortValue);
            Assert.Equal(new[] { first.Key, second.Key }, udfs.MoveUdfDefinitionInKeyFieldsList(moved, first.Key, true).Select(d => d.Key));

            OptionAccess options = library.Master.CreateOptionAccess(library.LoginString);
            Assert.Contains(options.ReadAllKeyFieldListLists(), o => o.Key == keyList.Key);
            Assert.Equal(UdfAccess.CodeOf(keyList.Key), options.KeyFieldListKeyToInt(keyList.Key));
        }

        [Fact]
        public void Option_lists_of_tables_leave_inactive_items_out_for_new_records_and_user_lists_follow_the_universe_restriction()
        {
            UdfSetupTable table = NewTable(false, "Active", "Old");
            UdfSetupTableItem old = table.Items[1];
            old.IsInactive.Value = true;
            udfs.UdfSetupTableItemUpdate(table.Key, ref old);
            OptionAccess options = library.Master.CreateOptionAccess(library.LoginString);
            int listId = UdfAccess.CodeOf(table.Key);
            Assert.Equal(new[] { "Active" }, options.ReadList(listId, "", "", 0, true).Select(o => o.DisplayValue));
            Assert.Equal(new[] { "Active", "Old" }, options.ReadList(listId, "", old.Key, 0, false).Select(o => o.DisplayValue));
            Assert.Throws<MxException>(() => options.ReadList(0, "NoSuchField", "", 0, true));

            string login = NewUserLogin();
            OptionAccess theirs = library.Master.CreateOptionAccess(login);
            Assert.Throws<MxException>(() => theirs.SetUserAndGroupUniverseRestricted(true));
            options.SetUserAndGroupUniverseRestricted(true);
            try
            {
                Assert.Equal(new[] { theirs.GetLoggedInUserKey() }, theirs.GetSortedUsersFiltered().Cast<OptionListUser>().Select(u => u.sUserKey));
                Assert.True(options.GetSortedUsersFiltered().Count > 1);
            }
            finally
            {
                options.SetUserAndGroupUniverseRestricted(false);
            }
        }

        [Fact]
        public void Config_settings_are_unique_by_their_names_and_users_set_only_their_own()
        {
            ConfigSettingAccess settings = library.Master.CreateConfigSettingAccess(library.LoginString);
            string app = Unique("App");
            ConfigSetting setting = new ConfigSetting { ApplicationCode = { Value = app }, KeyCode = { Value = "K" }, KeyName = { Value = "Size" }, IntegerValue = { Value = 3 } };
            settings.Insert(setting);
            Assert.Equal(UdfAccess.CodeOf(setting.Key), setting.RecordId.Value);
            Assert.Throws<MxException>(() => settings.Insert(new ConfigSetting { ApplicationCode = { Value = app }, KeyCode = { Value = "k" }, KeyName = { Value = "size" } }));
            Assert.Equal(3, settings.ReadList("AND(EQ(ApplicationCode,\"" + app + "\"),EQ(KeyCode,\"K\"))", 0).Single().IntegerValue.Value);
            settings.Insert(new ConfigSetting { TaskCode = { Value = app }, KeyCode = { Value = "K" }, IntegerValue = { Value = 5 } });     // as the preferences dialog stores a user's number
            Assert.Equal(5, settings.ReadList("AND(EQ(TaskCode,\"" + app + "\"),EQ(KeyCode,\"K\"))", 0).Single().IntegerValue.Value);

            string me = settings.GetLoggedInUserKey();
            Assert.True(settings.GetMyWorkDayShowDashboards(me));
            settings.SetMyWorkDayShowDashboards(me, false);
            Assert.False(settings.GetMyWorkDayShowDashboards(me));
            ConfigSettingAccess theirs = library.Master.CreateConfigSettingAccess(NewUserLogin());
            Assert.Throws<MxException>(() => theirs.SetMyWorkDayForceStartup(me, true));
            theirs.SetMyWorkDayForceStartup(theirs.GetLoggedInUserKey(), true);
            Assert.True(settings.GetMyWorkDayForceStartup(theirs.GetLoggedInUserKey()));
        }

        [Fact]
        public void The_first_currency_is_the_corporate_one_and_others_convert_to_it()
        {
            CurrencyAccess currencies = library.Master.CreateCurrencyAccess(library.LoginString);
            foreach (Currency existing in currencies.ReadDefList().Where(c => !c.IsCorporateCurrency))
                currencies.Delete(existing.Key);
            foreach (Currency existing in currencies.ReadDefList())
                currencies.Delete(existing.Key);
            Currency home = new Currency { ShortName = { Value = "CAD" }, Name = { Value = "Dollar" } };
            currencies.Insert(home, 5, new DateTime(2020, 1, 1));
            Currency euro = new Currency { ShortName = { Value = "EUR" }, Name = { Value = "Euro" } };
            currencies.Insert(euro, 1.5, new DateTime(2020, 1, 1));
            Assert.True(home.IsCorporateCurrency);
            Assert.Equal(1, home.CurrentRate.Value);
            Assert.Equal(home.Key, currencies.ReadCorporateCurrencyKey());
            Assert.Equal(15, currencies.CalculateCorporateCurrencyEquivalent(euro.Key, 10, "2021-01-01"), 6);
            Assert.Throws<MxException>(() => currencies.CalculateCorporateCurrencyEquivalent(euro.Key, 10, "2019-01-01"));
            Assert.Throws<MxException>(() => currencies.Insert(new Currency { ShortName = { Value = "eur" }, Name = { Value = "Again" } }, 1, DateTime.Today));
            Assert.Throws<MxException>(() => currencies.Update(euro, 0, DateTime.Today));
            Assert.Throws<MxException>(() => currencies.Delete(home.Key));
            currencies.Delete(euro.Key);
            currencies.Delete(home.Key);
            Assert.Equal("", currencies.ReadCorporateCurrencyKey());
        }

        [Fact]
        public void Customizations_export_to_xml_and_import_by_reset_overwrite_or_merge()
        {
            CustomizationAccess access = library.Master.CreateCustomizationAccess(library.LoginString);
            Customization source = new Customization { Description = "Source" };
            access.InsertCustomization(source);
            access.InsertCustomizationStr(new CustomizationString { CustomizationId = source.CustomizationId, CustomizationType = "PortalShared", ResourceId = "HELLO", Value = "Hi", ResourceType = CustomizationResType.String });
            Assert.Throws<MxException>(() => access.InsertCustomizationStr(new CustomizationString { CustomizationId = source.CustomizationId, CustomizationType = "portalshared", ResourceId = "hello" }));
            string xml = library.Master.ExportToXMLFromDb(source.CustomizationId, library.LoginString);
            Assert.Contains("<" + Customization.XmlTag_Custom_Value + ">Hi<", xml);

            Customization target = new Customization { Description = "Target" };
            access.InsertCustomization(target);
            access.InsertCustomizationStr(new CustomizationString { CustomizationId = target.CustomizationId, CustomizationType = "PortalShared", ResourceId = "HELLO", Value = "Mine" });
            access.InsertCustomizationStr(new CustomizationString { CustomizationId = target.CustomizationId, CustomizationType = "PortalShared", ResourceId = "OTHER", Value = "Kept" });
            int id = target.CustomizationId;
            library.Master.ImportXmlToDb(ref id, xml, CustomizationAction.Merge, library.LoginString);
            Assert.Equal("Mine", access.GetCustomizationStr(id, "HELLO").Value);
            library.Master.ImportXmlToDb(ref id, xml, CustomizationAction.Overwrite, library.LoginString);
            Assert.Equal("Hi", access.GetCustomizationStr(id, "HELLO").Value);
            Assert.Equal(2, access.ReadCustomizationStrList(id, "PortalShared").Count);
            library.Master.ImportXmlToDb(ref id, xml, CustomizationAction.Reset, library.LoginString);
            Assert.Equal(new[] { "HELLO" }, access.ReadCustomizationStrList(id, null).Select(s => s.ResourceId));
            Assert.Equal(CustomizationResType.String, access.GetCustomizationStr(id, "HELLO").ResourceType);

            int fresh = 0;
            Assert.Throws<MxException>(() => library.Master.ImportXmlToDb(ref fresh, "<Other/>", CustomizationAction.Merge, library.LoginString));
            Assert.Throws<MxException>(() => library.Master.CreateCustomizationAccess(NewUserLogin()).InsertCustomization(new Customization()));
        }

        [Fact]
        public void Custom_child_records_need_a_parent_and_go_with_it()
        {
            CustomAccess custom = library.Master.CreateCustomAccess(library.LoginString);
            Assert.Throws<MxException>(() => custom.Insert(new CustomChild("1-999999")));
            string company = NewCompany();
            CustomChild child = new CustomChild(company);
            child.Name.Value = "Note";
            custom.Insert(child);
            Assert.Equal(UdfAccess.CodeOf(child.Key), child.CustomNumber.Value);
            Assert.Equal(child.Key, custom.ReadChildList(MxSearchString.MakeEQ("ParentKey", company), 0).Single().Key);
            store.Delete(company);
            Assert.Empty(custom.ReadChildList(MxSearchString.MakeEQ("ParentKey", company), 0));
            Assert.Throws<MxException>(() => custom.Delete(company));
        }
    }
}
