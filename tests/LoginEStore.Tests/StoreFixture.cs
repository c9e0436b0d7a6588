using System;
using System.IO;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace LoginEStore.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder holding one address book (made
    /// through the data library, in this process, with MASTER as the e-store's service user); stopped by ./run stop.</summary>
    public sealed class StoreFixture : IDisposable
    {
        readonly ServerFixture server = new ServerFixture("valraria-estore-", "LoginEStore", false);
        public string DataFolder => server.DataFolder;
        public string Book { get; } = "Store" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public string BaseUrl => server.BaseUrl + "LoginEStore/";

        public StoreFixture()
        {
            AddressBookMaster.CreateAddressBookDB(Book, Book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", Book, Book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            File.WriteAllText(Path.Combine(DataFolder, "Valraria.ini"), "[" + Book + "]\nWebServiceUserId=MASTER\n");
            server.Start("LoginEStore/Default.aspx");
        }

        /// <summary>A shopper's account made through the data library as createaccount.aspx makes it; returns the
        /// entry's key and MASTER's login string.</summary>
        public string NewAccount(string userId, string password, out string masterLogin)
        {
            AddressBookMaster master = new AddressBookMaster(Book);
            string key = "", login = "";
            master.EStoreLoginCreate("MA_CUSTOMER", "", "", false, userId, password, ref key, ref login);
            masterLogin = master.Login(Book, "MASTER", "secret", false);
            return key;
        }

        public void Dispose()
        {
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            server.Dispose();
        }
    }

    [CollectionDefinition("estore")]
    public class StoreCollection : ICollectionFixture<StoreFixture> { }
}
