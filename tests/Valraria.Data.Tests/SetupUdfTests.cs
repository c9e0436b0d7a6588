using System;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>Reading a record's user-defined fields, as the UDFs tab does, needs no setup right.</summary>
    [Collection("library")]
    public class SetupUdfTests
    {
        readonly LibraryFixture library;
        public SetupUdfTests(LibraryFixture library) { this.library = library; }

        [Fact]
        public void A_reader_without_the_setup_right_sees_a_field_of_an_inactive_folder_but_cannot_make_a_folder_inactive()
        {
            MxStore store = MxSession.Find(library.LoginString).Store;
            UdfAccess admin = library.Master.CreateUdfAccess(library.LoginString);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var folder = new UdfSetupFolder { Name = { Value = "Old" + tag }, ForAbEntry = true, ParentFolder = { Value = "" } };
            admin.UdfSetupInsert(folder);
            var field = new UdfSetupAlphanumeric { Name = { Value = "Hobby" + tag }, ForAbEntry = true, ParentFolder = { Value = folder.Key } };
            admin.UdfSetupInsert(field);
            var open = new UdfSetupFolder { Name = { Value = "Open" + tag }, ForAbEntry = true, ParentFolder = { Value = "" } };
            admin.UdfSetupInsert(open);
            Company company = new Company();
            company.CompanyName.Value = "Co" + tag;
            store.Insert(company);
            admin.Insert(new MxString { Key = field.Key, Value = "Chess" }, company.Key);
            folder.Inactive.Value = true;
            admin.UdfSetupUpdate(folder);

            User user = new User();
            user.UserId.Value = "R" + tag;
            user.Rights.AbEntryRead.Value = true;
            store.Insert(user);
            AddressBookMaster.SetPassword(store, user, "pw");
            UdfAccess reader = library.Master.CreateUdfAccess(library.Master.Login(LibraryFixture.BookName, user.UserId.Value, "pw", false));

            UdfDefinitionList list = reader.ReadUdfDefinitionAndUdfList(company.Key, true);
            reader.PropagateInactiveFolders(list);
            UdfDefinition hobby = list.Cast<UdfDefinition>().Single(d => d.Key == field.Key);
            Assert.True(hobby.InInactiveFolder);
            Assert.Equal("Chess", hobby.Field.StoredValue);

            UdfDefinitionList inactivate = new UdfDefinitionList { new UdfDefinition { Tag = open.Key, Inactive = true } };
            Assert.Throws<MxException>(() => reader.PropagateInactiveFolders(inactivate));
            Assert.False(admin.ReadSetup(open.Key).Inactive.Value);
        }
    }
}
