using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Mono.Data.Sqlite;

namespace Valraria.Data
{
    /// <summary>
    /// Creates, employs, initializes and removes address books, logs users in to them and hands out
    /// the access objects for a login string.
    /// </summary>
    public partial class AddressBookMaster
    {
        internal const string NameInfo = "AddressBookName";
        internal const string ServerInfo = "Server";
        internal const string SchemaInfo = "SchemaVersion";
        internal const string SchemaVersion = "1";

        private string currentAddressBookName;
        private static string latestLogin;

        public AddressBookMaster()
        {
        }

        #region Address books

        /// <summary>
        /// Makes the database dbName with the schema and names its address book; returns the name.
        /// The database needs no server login, so dbUser and password are not asked for.
        /// </summary>
        public static string CreateAddressBookDB(string addressBookName, string dbName, string dbServer, string dbCollation, string dbUser, string password)
        {
            MxStore store = MxStore.ForDatabase(dbName);
            if (store.Exists)
                throw new MxException("The database already exists.", "A database named '" + dbName + "' is in the data folder.");
            if (FindStore(addressBookName) != null)
                throw new MxException("The address book already exists.", "An address book named '" + addressBookName + "' exists.");
            store.CreateSchema();
            store.SetInfo(SchemaInfo, SchemaVersion);
            store.SetInfo(NameInfo, addressBookName);
            store.SetInfo(ServerInfo, dbServer);
            return addressBookName;
        }

        /// <summary>
        /// Takes an existing database as the address book addressBookName; returns the name.
        /// </summary>
        public static string EmployAddressBookDB(string addressBookName, string dbName, string dbServer, string dbUser, string password)
        {
            MxStore store = ExistingStore(dbName);
            MxStore named = FindStore(addressBookName);
            if (named != null && named.FilePath != store.FilePath)
                throw new MxException("The address book already exists.", "An address book named '" + addressBookName + "' exists.");
            store.SetInfo(NameInfo, addressBookName);
            store.SetInfo(ServerInfo, dbServer);
            return addressBookName;
        }

        /// <summary>
        /// Gives the address book its starting state and its administrator resetUser with the
        /// password resetPwd. A full reset removes every record first; a partial one keeps them.
        /// </summary>
        public static void InitializeAddressBook(string dsnName, string addrBookName, string dbName, string dbServer, string resetUser, string resetPwd, bool isPartialReset)
        {
            if (string.IsNullOrWhiteSpace(resetUser))
                throw new MxException("A user ID is required.", "InitializeAddressBook needs the administrator's user ID.");
            MxStore store = ExistingStore(dbName);
            store.CreateSchema();
            store.SetInfo(SchemaInfo, SchemaVersion);
            if (!string.IsNullOrEmpty(addrBookName))
                store.SetInfo(NameInfo, addrBookName);
            using (SqliteConnection connection = store.Open())
            {
                if (!isPartialReset)
                {
                    MxStore.Execute(connection, "DELETE FROM MxSessions");
                    MxStore.Execute(connection, "DELETE FROM MxLogins");
                    MxStore.Execute(connection, "DELETE FROM MxObjects");
                }
            }
            User admin = FindUser(store, resetUser);
            if (admin == null)
            {
                admin = new User();
                admin.UserId.Value = resetUser;
                admin.DisplayName = resetUser;
                store.Insert(admin);
            }
            admin.Rights.Administrator.Value = true;
            admin.Rights.AllowValrariaLogin.Value = true;
            admin.Rights.AllowPortalLogin.Value = true;
            admin.Rights.AllowWirelessLogin.Value = true;
            store.Update(admin);
            SetPassword(store, admin, resetPwd);
        }

        /// <summary>
        /// Removes the database dbName, for one of its administrators only.
        /// </summary>
        public static void RemoveAddressBook(string dbName, string user, string password)
        {
            MxStore store = ExistingStore(dbName);
            bool isAdmin = false;
            if (!ValidateCredential(dbName, null, user, password, ref isAdmin) || !isAdmin)
                throw new MxException("You are not allowed to remove this address book.", "'" + user + "' is not an administrator of '" + dbName + "' or the password is wrong.");
            SqliteConnection.ClearAllPools();
            File.Delete(store.FilePath);
        }

        /// <summary>
        /// Whether dbName is a database of this library.
        /// </summary>
        public static bool IsValrariaDB(string dbServer, string dbName, string dbUser, string dbPwd)
        {
            MxStore store = MxStore.ForDatabase(dbName);
            return store.HasSchema() && store.GetInfo(SchemaInfo) != null;
        }

        /// <summary>
        /// Whether loginName with password is a user of dbName; isAdmin tells if an administrator.
        /// </summary>
        public static bool ValidateCredential(string dbName, string dbServer, string loginName, string password, ref bool isAdmin)
        {
            MxStore store = ExistingStore(dbName);
            User user = CheckPassword(store, loginName, password);
            isAdmin = user != null && user.Rights.Administrator.Value;
            return user != null;
        }

        public string GetCurrentAddressBookName()
        {
            return currentAddressBookName;
        }

        public string GetConnectionAddressBookName(string loginString)
        {
            return MxSession.Find(loginString).Store.GetInfo(NameInfo);
        }

        #endregion

        #region Logins

        /// <summary>
        /// Logs sUserId in to the address book sAddressBookKey (its name) and returns the login
        /// string. Administrative authentication admits administrators only.
        /// </summary>
        public string Login(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication)
        {
            MxStore store = FindStore(sAddressBookKey);
            if (store == null)
                throw new MxException("The address book was not found.", "No address book is named '" + sAddressBookKey + "'.");
            User user = CheckPassword(store, sUserId, sPassword);
            if (user == null)
                throw new MxException("The user ID or password is not correct.", "Login to '" + sAddressBookKey + "' failed for '" + sUserId + "'.");
            if (bAdminAuthentication && !user.Rights.Administrator.Value)
                throw new MxException("You need administrator rights for this.", "'" + sUserId + "' is not an administrator.");
            currentAddressBookName = store.GetInfo(NameInfo);
            MxSession session = MxSession.Open(store, user.Key, user.UserId.Value, bAdminAuthentication);
            latestLogin = session.LoginString;
            return session.LoginString;
        }

        /// <summary>
        /// The desktop login: users that may log in to Valraria only.
        /// </summary>
        public string LoginValraria(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication)
        {
            string loginString = Login(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
            MxSession session = MxSession.Find(loginString);
            if (!session.Store.Read<User>(session.UserKey).Rights.AllowValrariaLogin.Value)
                throw new MxException("You are not allowed to log in to Valraria.", "'" + sUserId + "' lacks the Valraria login right.");
            return loginString;
        }

        #endregion

        #region Helpers

        internal static MxStore FindStore(string addressBookName)
        {
            if (string.IsNullOrEmpty(addressBookName))
                return null;
            foreach (MxStore store in MxStore.All())
                if (store.HasSchema() && string.Equals(store.GetInfo(NameInfo), addressBookName, StringComparison.OrdinalIgnoreCase))
                    return store;
            return null;
        }

        private static MxStore ExistingStore(string dbName)
        {
            MxStore store = MxStore.ForDatabase(dbName);
            if (!store.HasSchema())
                throw new MxException("The database was not found.", "No address book database is named '" + dbName + "'.");
            return store;
        }

        internal static User FindUser(MxStore store, string userId)
        {
            return store.ReadAll<User>().FirstOrDefault(u => string.Equals(u.UserId.Value, userId, StringComparison.OrdinalIgnoreCase));
        }

        internal static void SetPassword(MxStore store, User user, string password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            using (SqliteConnection connection = store.Open())
                MxStore.Execute(connection, "INSERT OR REPLACE INTO MxLogins (UserId, UserKey, Salt, PasswordHash) VALUES (@p0, @p1, @p2, @p3)",
                    user.UserId.Value, user.Key, Convert.ToBase64String(salt), Hash(password, salt));
        }

        /// <summary>
        /// The user whose id and password these are; null when either is wrong.
        /// </summary>
        private static User CheckPassword(MxStore store, string userId, string password)
        {
            string userKey, salt, hash;
            using (SqliteConnection connection = store.Open())
            using (SqliteCommand command = MxStore.Command(connection, "SELECT UserKey, Salt, PasswordHash FROM MxLogins WHERE UserId = @p0", userId ?? ""))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                userKey = reader.GetString(0);
                salt = reader.GetString(1);
                hash = reader.GetString(2);
            }
            if (Hash(password, Convert.FromBase64String(salt)) != hash)
                return null;
            return store.Read<User>(userKey);
        }

        private static string Hash(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password ?? "", salt, 10000))
                return Convert.ToBase64String(derive.GetBytes(32));
        }

        /// <summary>
        /// The session of this process's latest login, for access objects made without a login
        /// string; MxException when there is none or it has lapsed.
        /// </summary>
        internal static MxSession LatestSession()
        {
            return MxSession.Find(latestLogin);
        }

        /// <summary>
        /// The session of a login string, for the Create…Access factories.
        /// </summary>
        internal static MxSession Session(string loginString)
        {
            return MxSession.Find(loginString);
        }

        #endregion
    }
}
