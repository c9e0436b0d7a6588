using System;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace Valraria.Data
{
    /// <summary>
    /// One login: the address book and the user behind a login string. A login string names its
    /// database and a random token that the database's MxSessions holds; it lapses after
    /// TimeoutMinutes unused.
    /// </summary>
    internal sealed class MxSession
    {
        internal const int TimeoutMinutes = 480;
        private const char Separator = '@';

        internal readonly MxStore Store;
        internal readonly string LoginString;
        internal readonly string UserKey;
        internal readonly string UserId;
        internal readonly bool Admin;

        private MxSession(MxStore store, string loginString, string userKey, string userId, bool admin)
        {
            Store = store;
            LoginString = loginString;
            UserKey = userKey;
            UserId = userId;
            Admin = admin;
        }

        /// <summary>
        /// A reading of an address book for no login: what a record found by its key holds.
        /// </summary>
        internal static MxSession ForStore(MxStore store)
        {
            return new MxSession(store, null, null, null, false);
        }

        internal static MxSession Open(MxStore store, string userKey, string userId, bool admin)
        {
            string loginString = Guid.NewGuid().ToString("N") + Separator + store.DbName;
            using (SqliteConnection connection = store.Open())
                MxStore.Execute(connection, "INSERT INTO MxSessions (LoginString, UserKey, UserId, Admin, LastUse) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    loginString, userKey, userId, admin ? 1 : 0, Now());
            return new MxSession(store, loginString, userKey, userId, admin);
        }

        /// <summary>
        /// The session of a login string; MxException when it is unknown or has lapsed.
        /// </summary>
        internal static MxSession Find(string loginString)
        {
            int at = loginString == null ? -1 : loginString.LastIndexOf(Separator);
            MxStore store = null;
            if (at > 0)
            {
                try { store = MxStore.ForDatabase(loginString.Substring(at + 1)); }
                catch (MxException) { store = null; }
            }
            if (store == null || !store.HasSchema())
                throw Invalid();
            using (SqliteConnection connection = store.Open())
            using (SqliteCommand command = MxStore.Command(connection, "SELECT UserKey, UserId, Admin, LastUse FROM MxSessions WHERE LoginString = @p0", loginString))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    throw Invalid();
                DateTime lastUse = DateTime.ParseExact(reader.GetString(3), "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                MxSession session = new MxSession(store, loginString, reader.GetString(0), reader.GetString(1), reader.GetInt32(2) != 0);
                reader.Close();
                if (DateTime.UtcNow - lastUse > TimeSpan.FromMinutes(TimeoutMinutes))
                {
                    MxStore.Execute(connection, "DELETE FROM MxSessions WHERE LoginString = @p0", loginString);
                    throw new MxException("Your login has expired. Please log in again.", "The login string was last used " + lastUse.ToString("u", CultureInfo.InvariantCulture) + ".");
                }
                MxStore.Execute(connection, "UPDATE MxSessions SET LastUse = @p1 WHERE LoginString = @p0", loginString, Now());
                return session;
            }
        }

        /// <summary>
        /// The logged-in user; null for a portal login, whose key is an entry's.
        /// </summary>
        internal User ReadUser()
        {
            return Store.Read<User>(UserKey);
        }

        internal const string WebUserId = "WEBUSER";

        /// <summary>
        /// The user whose rights the login has: the logged-in user, or for a portal login the
        /// address book's web user (user ID WEBUSER), which decides what visitors may do; null when
        /// there is none.
        /// </summary>
        internal User ReadActingUser()
        {
            User user = ReadUser();
            if (user != null || Admin || Store.Read<AbEntry>(UserKey) == null)
                return user;
            return Store.ReadAll<User>().FirstOrDefault(u => u.UserId.Value == WebUserId);
        }

        /// <summary>
        /// Whether the login is an administrator's: logged in as one, or a user holding the right.
        /// </summary>
        internal bool IsAdministrator()
        {
            if (Admin)
                return true;
            User user = ReadActingUser();
            return user != null && user.Rights.Administrator.Value;
        }

        /// <summary>
        /// Throws MxException unless the login is an administrator's or its user has the right.
        /// </summary>
        internal void RequireRight(Func<User.RightsClass, MxBoolean> right, string what)
        {
            if (IsAdministrator())
                return;
            User user = ReadActingUser();
            if (user == null || !right(user.Rights).Value)
                throw new MxException("You are not allowed to " + what + ".", "The user '" + UserId + "' lacks the right to " + what + ".");
        }

        internal void RequireAdministrator(string what)
        {
            if (!IsAdministrator())
                throw new MxException("Only an administrator may " + what + ".", "The user '" + UserId + "' is not an administrator.");
        }

        /// <summary>
        /// Ends the login: its string is no longer accepted.
        /// </summary>
        internal void Close()
        {
            using (SqliteConnection connection = Store.Open())
                MxStore.Execute(connection, "DELETE FROM MxSessions WHERE LoginString = @p0", LoginString);
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
        }

        private static MxException Invalid()
        {
            return new MxException("You are not logged in. Please log in again.", "The login string is not known.");
        }
    }
}
