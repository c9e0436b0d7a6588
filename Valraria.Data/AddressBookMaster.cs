using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Resources;
using System.Web;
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
        internal const string WindowsAuthenticationInfo = "WindowsAuthentication";
        internal const string MaxSyncInfo = "MaxSyncEnabled";
        internal const string CredentialInfo = "LoginCredential:";

        internal static ResourceManager FieldStrings;
        internal static ResourceManager CommonStrings;
        internal static ResourceManager ExceptionStrings;

        private string currentAddressBookName;

        public AddressBookMaster()
        {
        }

        /// <summary>
        /// A master bound to one address book (its key, the name): the logins that name none use it.
        /// </summary>
        public AddressBookMaster(string addressBookKey)
        {
            if (FindStore(addressBookKey) == null)
                throw new MxException("The address book was not found.", "No address book is named '" + addressBookKey + "'.");
            currentAddressBookName = addressBookKey;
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
            foreach (System.Reflection.FieldInfo right in typeof(User.RightsClass).GetFields())    // a new book's administrator has every right
                if (!isPartialReset && right.FieldType == typeof(MxBoolean))
                    ((MxBoolean)right.GetValue(admin.Rights)).Value = true;
            store.Update(admin);
            SetPassword(store, admin, resetPwd);
            StoreSystemGroups(store);
            StoreSystemStatuses(store, admin.Key);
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
        /// The databases of the data folder: address books in userDBCol, the folder's other
        /// databases in sysDBCol. A file database needs no server login.
        /// </summary>
        public static void GetDBList(string dbServer, string dbUser, string dbPwd, ref StringCollection sysDBCol, ref StringCollection userDBCol)
        {
            sysDBCol = new StringCollection();
            userDBCol = new StringCollection();
            foreach (MxStore store in MxStore.All())
                (store.HasSchema() ? userDBCol : sysDBCol).Add(store.DbName);
        }

        /// <summary>
        /// The collations a new address book's database can have.
        /// </summary>
        public static StringCollection GetSupportedDBCollations()
        {
            StringCollection collations = new StringCollection();
            collations.AddRange(new[] { "BINARY", "NOCASE", "RTRIM" });
            return collations;
        }

        // The …Auth variants sign in to the database with the caller's Windows identity instead of
        // a user and password; a file database asks for neither.

        public static string CreateAddressBookDBAuth(string addressBookName, string dbName, string dbServer, string dbCollation)
        {
            return CreateAddressBookDB(addressBookName, dbName, dbServer, dbCollation, null, null);
        }

        public static string EmployAddressBookDBAuth(string addressBookName, string dbName, string dbServer)
        {
            return EmployAddressBookDB(addressBookName, dbName, dbServer, null, null);
        }

        public static void InitializeAddressBookAuth(string dsnName, string addrBookName, string dbName, string dbServer, string resetUser, string resetPwd, bool isPartialReset)
        {
            InitializeAddressBook(dsnName, addrBookName, dbName, dbServer, resetUser, resetPwd, isPartialReset);
        }

        public static bool IsValrariaDBAuth(string dbServer, string dbName)
        {
            return IsValrariaDB(dbServer, dbName, null, null);
        }

        public static void GetDBListAuth(string dbServer, ref StringCollection sysDBCol, ref StringCollection userDBCol)
        {
            GetDBList(dbServer, null, null, ref sysDBCol, ref userDBCol);
        }

        /// <summary>
        /// Removes the database dbName, for a Windows identity that is one of its administrators.
        /// </summary>
        public static void RemoveAddressBookAuth(string dbName)
        {
            MxStore store = ExistingStore(dbName);
            User user = FindUser(store, WindowsIdentityName());
            if (user == null || !user.Rights.Administrator.Value)
                throw new MxException("You are not allowed to remove this address book.", "The Windows identity is not an administrator of '" + dbName + "'.");
            SqliteConnection.ClearAllPools();
            File.Delete(store.FilePath);
        }

        /// <summary>
        /// Whether the caller's Windows identity is a user of dbName.
        /// </summary>
        public static bool ValidateCredentialAuth(string dbName, string dbServer, ref bool isAdmin)
        {
            User user = FindUser(ExistingStore(dbName), WindowsIdentityName());
            isAdmin = user != null && user.Rights.Administrator.Value;
            return user != null;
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

        public string GetCurrentSqlDatabaseName()
        {
            return CurrentStore().DbName;
        }

        public string GetConnectionSqlDatabaseName(string loginString)
        {
            return MxSession.Find(loginString).Store.DbName;
        }

        /// <summary>
        /// Whether the current address book signs its users in with their Windows identity.
        /// </summary>
        public bool GetCurrentRequiresAuthentication()
        {
            return CurrentStore().GetInfo(WindowsAuthenticationInfo) == "1";
        }

        /// <summary>
        /// A single-file database, which has the limits of the express edition.
        /// </summary>
        public DatabaseType GetDatabaseType(string loginString)
        {
            MxSession.Find(loginString);
            return DatabaseType.MSSQLExpress;
        }

        /// <summary>
        /// The size of the login's database, in kilobytes.
        /// </summary>
        public int GetDatabaseUsedSize(string loginString)
        {
            return (int)(new FileInfo(MxSession.Find(loginString).Store.FilePath).Length / 1024);
        }

        public bool IsMaxSyncEnabled(string loginString)
        {
            return MxSession.Find(loginString).Store.GetInfo(MaxSyncInfo) == "1";
        }

        /// <summary>
        /// Text is always kept as Unicode here, so there is no other mode to leave.
        /// </summary>
        public void ForceUnicodeMode()
        {
        }

        /// <summary>
        /// The password of the login string source, encrypted by the web encryption component
        /// (WebPCrypLib) when the user logged in; a login made without a password has none.
        /// </summary>
        public string AnalyzeString(string source)
        {
            string encrypted = MxSession.Find(source).Store.GetInfo(CredentialInfo + source);
            if (encrypted == null)
                throw new MxException("The string can't be analyzed.", "The login was made without a password.");
            return encrypted;
        }

        /// <summary>
        /// Resource managers whose strings replace the library's own field labels, common strings
        /// and exception messages.
        /// </summary>
        public void SetAlternateFieldStringsResourceManager(ResourceManager rm)
        {
            FieldStrings = rm;
        }

        public void SetAlternateCommonStringsResourceManager(ResourceManager rm)
        {
            CommonStrings = rm;
        }

        public void SetAlternateExceptionStringsMessagesResourceManager(ResourceManager rm)
        {
            ExceptionStrings = rm;
        }

        #endregion

        #region Logins

        /// <summary>
        /// Logs sUserId in to the address book sAddressBookKey (its name) and returns the login
        /// string. Administrative authentication admits administrators only.
        /// </summary>
        public string Login(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication)
        {
            MxStore store = StoreNamed(sAddressBookKey);
            User user = CheckPassword(store, sUserId, sPassword);
            if (user == null)
                throw new MxException("The user ID or password is not correct.", "Login to '" + sAddressBookKey + "' failed for '" + sUserId + "'.");
            string login = Open(store, user, bAdminAuthentication);
            store.SetInfo(CredentialInfo + login, new WebPCrypLib.CryptAxFoClass().MxEncrypt(sPassword).ToString());
            using (SqliteConnection connection = store.Open())     // the credentials of ended logins go
                MxStore.Execute(connection, "DELETE FROM MxInfo WHERE Name LIKE @p0 AND substr(Name, @p1) NOT IN (SELECT LoginString FROM MxSessions)",
                    CredentialInfo + "%", CredentialInfo.Length + 1);
            return login;
        }

        /// <summary>
        /// The desktop login: users that may log in to Valraria only.
        /// </summary>
        public string LoginValraria(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication)
        {
            return CheckRight(Login(sAddressBookKey, sUserId, sPassword, bAdminAuthentication), u => u.Rights.AllowValrariaLogin.Value, "Valraria");
        }

        /// <summary>
        /// Logs the caller's Windows identity in to the address book, without a password.
        /// </summary>
        public string LoginAuth(string sAddressBookKey, bool bAdminAuthentication)
        {
            MxStore store = StoreNamed(sAddressBookKey);
            string userId = WindowsIdentityName();
            User user = FindUser(store, userId);
            if (user == null)
                throw new MxException("You are not a user of this address book.", "The Windows identity '" + userId + "' is not a user of '" + sAddressBookKey + "'.");
            return Open(store, user, bAdminAuthentication);
        }

        /// <summary>
        /// The login to an address book that takes Windows identities, with a user and password
        /// instead; without an address book key, to the current one.
        /// </summary>
        public string LoginAuthSetup(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication)
        {
            return Login(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
        }

        public string LoginAuthSetup(string sUserId, string sPassword)
        {
            return Login(currentAddressBookName, sUserId, sPassword, false);
        }

        public string LoginValrariaAuth(string sAddressBookKey, bool bAdminAuthentication)
        {
            return CheckRight(LoginAuth(sAddressBookKey, bAdminAuthentication), u => u.Rights.AllowValrariaLogin.Value, "Valraria");
        }

        public string LoginValrariaAuthSetup(string sAddressBookKey, string sUserId, string sPassword)
        {
            return LoginValraria(sAddressBookKey, sUserId, sPassword, false);
        }

        /// <summary>
        /// The desktop login through a data source name, which names the address book's database.
        /// </summary>
        public string LoginValrariaDSN(string sDSN, string sUserId, string sPassword)
        {
            return LoginValraria(ExistingStore(sDSN).GetInfo(NameInfo), sUserId, sPassword, false);
        }

        /// <summary>
        /// The wireless login, to the current address book, for users that may log in wirelessly.
        /// </summary>
        public string LoginWireless(string sUserId, string sPassword)
        {
            return CheckRight(Login(currentAddressBookName, sUserId, sPassword, false), u => u.Rights.AllowWirelessLogin.Value, "wireless");
        }

        #endregion

        #region Helpers

        internal MxStore CurrentStore()
        {
            if (currentAddressBookName == null)
                throw new MxException("No address book is chosen.", "Log in or name an address book first.");
            return StoreNamed(currentAddressBookName);
        }

        private static MxStore StoreNamed(string addressBookName)
        {
            MxStore store = FindStore(addressBookName);
            if (store == null)
                throw new MxException("The address book was not found.", "No address book is named '" + addressBookName + "'.");
            return store;
        }

        internal string Open(MxStore store, User user, bool admin)
        {
            if (admin && !user.Rights.Administrator.Value)
                throw new MxException("You need administrator rights for this.", "'" + user.UserId.Value + "' is not an administrator.");
            currentAddressBookName = store.GetInfo(NameInfo);
            MxSession session = MxSession.Open(store, user.Key, user.UserId.Value, admin);
            return session.LoginString;
        }

        /// <summary>
        /// The login string when its user has the right; else the login is closed and refused.
        /// </summary>
        private static string CheckRight(string loginString, Func<User, bool> right, string what)
        {
            MxSession session = MxSession.Find(loginString);
            if (!right(session.Store.Read<User>(session.UserKey)))
            {
                session.Close();
                throw new MxException("You are not allowed to log in to " + what + ".", "'" + session.UserId + "' lacks the " + what + " login right.");
            }
            return loginString;
        }

        /// <summary>
        /// The authenticated Windows identity of the caller, without its domain.
        /// </summary>
        internal static string WindowsIdentityName()
        {
            System.Security.Principal.IPrincipal principal = HttpContext.Current != null ? HttpContext.Current.User : System.Threading.Thread.CurrentPrincipal;
            if (principal == null || principal.Identity == null || !principal.Identity.IsAuthenticated || string.IsNullOrEmpty(principal.Identity.Name))
                throw new MxException("Windows authentication is not available.", "The request carries no authenticated Windows identity.");
            string name = principal.Identity.Name;
            return name.Substring(name.LastIndexOf('\\') + 1);
        }

        internal static MxStore FindStore(string addressBookName)
        {
            if (string.IsNullOrEmpty(addressBookName))
                return null;
            foreach (MxStore store in MxStore.All())
                if (store.HasSchema() && string.Equals(store.GetInfo(NameInfo), addressBookName, StringComparison.OrdinalIgnoreCase))
                    return store;
            return null;
        }

        internal static MxStore ExistingStore(string dbName)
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
            SetLogin(store, user.UserId.Value, user.Key, password);
        }

        /// <summary>
        /// The password of a login id that stands for the object of key.
        /// </summary>
        internal static void SetLogin(MxStore store, string loginId, string key, string password)
        {
            byte[] salt = NewSalt();
            using (SqliteConnection connection = store.Open())
                MxStore.Execute(connection, "INSERT OR REPLACE INTO MxLogins (UserId, UserKey, Salt, PasswordHash) VALUES (@p0, @p1, @p2, @p3)",
                    loginId, key, Convert.ToBase64String(salt), Hash(password, salt));
        }

        /// <summary>
        /// The user whose id and password these are; null when either is wrong.
        /// </summary>
        private static User CheckPassword(MxStore store, string userId, string password)
        {
            string userKey = CheckLogin(store, userId, password);
            return userKey == null ? null : store.Read<User>(userKey);
        }

        /// <summary>
        /// Removes the logins and open sessions that stand for the object of key.
        /// </summary>
        internal static void RemoveLogins(MxStore store, string key)
        {
            using (SqliteConnection connection = store.Open())
            {
                MxStore.Execute(connection, "DELETE FROM MxLogins WHERE UserKey = @p0", key);
                MxStore.Execute(connection, "DELETE FROM MxSessions WHERE UserKey = @p0", key);
            }
        }

        /// <summary>
        /// The key that a login id and password stand for; null when either is wrong.
        /// </summary>
        internal static string CheckLogin(MxStore store, string loginId, string password)
        {
            string userKey, salt, hash;
            using (SqliteConnection connection = store.Open())
            using (SqliteCommand command = MxStore.Command(connection, "SELECT UserKey, Salt, PasswordHash FROM MxLogins WHERE UserId = @p0", loginId ?? ""))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                userKey = reader.GetString(0);
                salt = reader.GetString(1);
                hash = reader.GetString(2);
            }
            return Hash(password, Convert.FromBase64String(salt)) == hash ? userKey : null;
        }

        internal static byte[] NewSalt()
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return salt;
        }

        /// <summary>
        /// The salted hash that passwords are kept as.
        /// </summary>
        internal static string Hash(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password ?? "", salt, 10000))
                return Convert.ToBase64String(derive.GetBytes(32));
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
