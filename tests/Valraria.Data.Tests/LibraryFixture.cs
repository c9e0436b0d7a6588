using System;
using System.IO;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// A fresh data folder with one address book ("Test", database "test") whose administrator
    /// MASTER (password "secret") is logged in.
    /// </summary>
    public sealed class LibraryFixture : IDisposable
    {
        public const string BookName = "Test";
        public const string DbName = "test";
        public const string AdminId = "MASTER";
        public const string AdminPassword = "secret";

        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "valraria-lib-" + Guid.NewGuid().ToString("N"));
        public readonly AddressBookMaster Master = new AddressBookMaster();
        public readonly string LoginString;

        public LibraryFixture()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", DataFolder);
            AddressBookMaster.CreateAddressBookDB(BookName, DbName, "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", BookName, DbName, "(local)", AdminId, AdminPassword, false);
            LoginString = Master.Login(BookName, AdminId, AdminPassword, false);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("library")]
    public sealed class LibraryCollection : ICollectionFixture<LibraryFixture>
    {
    }
}
