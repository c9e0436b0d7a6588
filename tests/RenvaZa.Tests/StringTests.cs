using System;
using System.IO;
using Valraria.Data;
using Xunit;

namespace RenvaZa.Tests
{
    /// <summary>
    /// A fresh data folder with one address book whose administrator MASTER is logged in, and one
    /// customization that renames "Cancel" for the Employee portal.
    /// </summary>
    public sealed class AddressBookFixture : IDisposable
    {
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "valraria-renvaza-" + Guid.NewGuid().ToString("N"));
        public readonly AddressBookMaster Master = new AddressBookMaster();
        public readonly string LoginString;

        public AddressBookFixture()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
            AddressBookMaster.CreateAddressBookDB("Test", "test", "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", "Test", "test", "(local)", "MASTER", "secret", false);
            LoginString = Master.Login("Test", "MASTER", "secret", false);

            CustomizationAccess access = Master.CreateCustomizationAccess(LoginString);
            Customization customization = new Customization();
            customization.Description = "Renamed buttons";
            access.InsertCustomization(customization);
            CustomizationString s = new CustomizationString();
            s.CustomizationId = customization.CustomizationId;
            s.CustomizationType = CustomizationModuleType.Employee.ToString();
            s.ResourceId = "GEN_Cancel";
            s.Value = "Discard";
            access.InsertCustomizationStr(s);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }

    public class StringTests : IClassFixture<AddressBookFixture>
    {
        private readonly AddressBookFixture f;

        public StringTests(AddressBookFixture fixture)
        {
            f = fixture;
        }

        // As the Employee login page makes it.
        private StrResourceMgr Manager(CustomizationModuleType module)
        {
            StrResourceMgr mgr = new StrResourceMgr(module, Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, null);
            mgr.InitAddressBookCustomizedStrings(f.Master, f.LoginString);
            return mgr;
        }

        [Fact]
        public void CustomizedStringComesFirst()
        {
            Assert.Equal("Discard", Manager(CustomizationModuleType.Employee).GetString(-1, "GEN_Cancel"));
        }

        [Fact]
        public void OtherModulesCustomizationIsNotUsed()
        {
            Assert.Equal(Resources.PortalShared.GEN_Cancel, Manager(CustomizationModuleType.Calendar).GetString(StrResourceMgr.NA_ID, "GEN_Cancel"));
        }

        [Fact]
        public void TableEntryWithoutCustomization()
        {
            StrResourceMgr mgr = Manager(CustomizationModuleType.Employee);
            Assert.Equal("OK", mgr.GetString(-1, "GEN_DIALOG_OK"));
            Assert.Equal("Save", mgr.GetString("GEN_Save"));
        }

        [Fact]
        public void UnknownKeyGivesTheKey()
        {
            Assert.Equal("GEN_NO_SUCH_STRING", Manager(CustomizationModuleType.Employee).GetString(-1, "GEN_NO_SUCH_STRING"));
        }
    }
}
