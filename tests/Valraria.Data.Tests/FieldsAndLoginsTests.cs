using System.Data;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// What the column setups and field lists read of user-defined and system fields, and that each answer
    /// comes from the login (or record) it is asked for, not from another login of the process.
    /// </summary>
    [Collection("library")]
    public class FieldsAndLoginsTests
    {
        readonly LibraryFixture library;
        public FieldsAndLoginsTests(LibraryFixture library) { this.library = library; }

        [Fact]
        public void AColumnOfAUserDefinedFieldShowsTheEntrysValue()
        {
            UdfAccess udfs = library.Master.CreateUdfAccess(library.LoginString);
            UdfSetupAlphanumeric setup = new UdfSetupAlphanumeric { ForAbEntry = true };
            setup.Name.Value = "Shoe size";
            udfs.UdfSetupInsert(setup);
            Company company = new Company();
            company.CompanyName.Value = "Cobbler";
            library.Master.CreateAbEntryAccess(library.LoginString).Insert(company);
            udfs.Insert(new MxString { Key = setup.Key, Value = "44" }, company.Key);

            ColumnSetupAccess access = library.Master.CreateColumnSetupAccess(library.LoginString);
            Option offered = access.ReadAbEntryUdfColumnSetupMergeFields().Cast<Option>().Single(o => o.Key == setup.Key);
            ColumnSetup columns = new ColumnSetup { Name = { Value = "Sizes" }, ObjectType = { Value = (int)ColumnSetup.ObjectTypeType.ADDRESSBOOK } };
            access.Insert(columns);
            access.UpdateColumnList(columns.Key, new ColumnList { new Column { Text = { Value = "{" + offered.FieldValue + "}" } } });

            DataTable view = access.ReadAbEntryView(columns.Key, MxSearchString.MakeKEY(company.Key), 0, "en-US", null);
            Assert.Equal("44", view.Rows.Cast<DataRow>().Single()["DATA0"]);
        }

        [Fact]
        public void AnswersComeFromTheirOwnLoginNotTheLatest()
        {
            User user = new User();
            user.UserId.Value = "FIRSTBOOK";
            MxStore.ForDatabase(LibraryFixture.DbName).Insert(user);
            AddressBookMaster.CreateAddressBookDB("Second", "second", "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", "Second", "second", "(local)", "OTHER", "pw", false);
            new AddressBookMaster().Login("Second", "OTHER", "pw", false);

            Assert.Equal("FIRSTBOOK", OptionAccess.UserOrGroupKeyToId(user.Key));
            Assert.Throws<MxException>(() => new MxAbAccess().GetLoggedInUserKey());
        }
    }
}
