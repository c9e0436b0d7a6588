using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Valraria.Data
{
    /// <summary>
    /// One address book's database: saves and loads any library object's fields by name.
    /// </summary>
    internal sealed class MxStore
    {
        internal const string FileExtension = ".db3";
        private static readonly Dictionary<string, Type[]> derivedTypes = new Dictionary<string, Type[]>();

        internal readonly string FilePath;

        internal MxStore(string filePath)
        {
            FilePath = filePath;
        }

        /// <summary>
        /// The folder of the address books: the environment's VALRARIA_DATA_FOLDER, else the
        /// appSetting ValrariaDataFolder (relative to the application), else App_Data.
        /// </summary>
        internal static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("VALRARIA_DATA_FOLDER");
                if (string.IsNullOrEmpty(folder))
                    folder = ConfigurationManager.AppSettings["ValrariaDataFolder"];
                if (string.IsNullOrEmpty(folder))
                    folder = "App_Data";
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// The store of the database named dbName; the name must be a plain file name.
        /// </summary>
        internal static MxStore ForDatabase(string dbName)
        {
            if (string.IsNullOrWhiteSpace(dbName) || dbName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || dbName.StartsWith(".", StringComparison.Ordinal))
                throw new MxException("Invalid database name.", "The database name '" + dbName + "' can't name a file.");
            return new MxStore(Path.Combine(DataFolder, dbName + FileExtension));
        }

        internal static IEnumerable<MxStore> All()
        {
            return Directory.GetFiles(DataFolder, "*" + FileExtension).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => new MxStore(f));
        }

        /// <summary>
        /// The address book that holds the record of that key; null when none does.
        /// </summary>
        internal static MxStore Holding(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            foreach (MxStore store in All().Where(s => s.HasSchema()))
                using (SqliteConnection connection = store.Open())
                    if (Scalar(connection, "SELECT 1 FROM MxObjects WHERE ObjKey = @p0", key) != null)
                        return store;
            return null;
        }

        internal string DbName
        {
            get { return Path.GetFileNameWithoutExtension(FilePath); }
        }

        internal bool Exists
        {
            get { return File.Exists(FilePath); }
        }

        internal SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + FilePath + ";Version=3;");
            connection.Open();
            Execute(connection, "PRAGMA foreign_keys = ON");
            return connection;
        }

        /// <summary>
        /// Gives the database the schema that ships with the library.
        /// </summary>
        internal void CreateSchema()
        {
            string schema;
            using (Stream stream = typeof(MxStore).Assembly.GetManifestResourceStream("Valraria.Data.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                schema = reader.ReadToEnd();
            using (SqliteConnection connection = Open())
                Execute(connection, schema);
        }

        /// <summary>
        /// The next number of a kind of record in this address book, counted from 1.
        /// </summary>
        internal int NextNumber(string kind)
        {
            string name = "NextNumber." + kind;
            int next;
            if (!int.TryParse(GetInfo(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out next) || next < 1)
                next = 1;
            SetInfo(name, (next + 1).ToString(CultureInfo.InvariantCulture));
            return next;
        }

        internal bool HasSchema()
        {
            if (!Exists)
                return false;
            try
            {
                using (SqliteConnection connection = Open())
                    return Convert.ToInt32(Scalar(connection, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name IN ('MxInfo', 'MxObjects', 'MxValues')")) == 3;
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        internal string GetInfo(string name)
        {
            using (SqliteConnection connection = Open())
                return Scalar(connection, "SELECT Value FROM MxInfo WHERE Name = @p0", name) as string;
        }

        internal void SetInfo(string name, string value)
        {
            using (SqliteConnection connection = Open())
                Execute(connection, "INSERT OR REPLACE INTO MxInfo (Name, Value) VALUES (@p0, @p1)", name, value);
        }

        /// <summary>
        /// Stores a new object, the child of parentKey when that is given, under a new key (or the fixed
        /// key given), which the object gets.
        /// </summary>
        internal string Insert(MxAbObject obj, string parentKey = null, string fixedKey = null)
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                string machine = DataMachineId(connection).ToString(CultureInfo.InvariantCulture);
                Execute(connection, "INSERT INTO MxObjects (ObjKey, ObjType, ParentKey) VALUES (@p0, @p1, @p2)", Guid.NewGuid().ToString("N"), obj.TypeName, parentKey);
                long seq = Convert.ToInt64(Scalar(connection, "SELECT last_insert_rowid()"));
                obj.Key = fixedKey ?? machine + "-" + seq.ToString(CultureInfo.InvariantCulture);
                Execute(connection, "UPDATE MxObjects SET ObjKey = @p0 WHERE Seq = @p1", obj.Key, seq);
                WriteValues(connection, obj);
                transaction.Commit();
            }
            return obj.Key;
        }

        /// <summary>
        /// The data machine id and sequence number that a key is made of.
        /// </summary>
        internal static void SplitKey(string key, out uint dataMachineId, out uint sequenceNumber)
        {
            string[] parts = (key ?? "").Split('-');
            if (parts.Length != 2 || !uint.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out dataMachineId)
                || !uint.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out sequenceNumber))
                throw new MxException("Invalid key.", "'" + key + "' is not a record key.");
        }

        /// <summary>
        /// This database's number, made when it is first needed.
        /// </summary>
        private static uint DataMachineId(SqliteConnection connection)
        {
            string id = Scalar(connection, "SELECT Value FROM MxInfo WHERE Name = 'DataMachineId'") as string;
            if (id == null)
            {
                id = (new Random().Next(1, int.MaxValue)).ToString(CultureInfo.InvariantCulture);
                Execute(connection, "INSERT INTO MxInfo (Name, Value) VALUES ('DataMachineId', @p0)", id);
            }
            return uint.Parse(id, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The key of the object's owner; null for one that has none.
        /// </summary>
        internal string ParentOf(string key)
        {
            using (SqliteConnection connection = Open())
                return Scalar(connection, "SELECT ParentKey FROM MxObjects WHERE ObjKey = @p0", key) as string;
        }

        /// <summary>
        /// Every stored T whose owner is parentKey.
        /// </summary>
        internal List<T> ReadChildren<T>(string parentKey) where T : MxAbObject
        {
            return ReadWhere<T>("o.ParentKey = @p0", parentKey);
        }

        internal void Link(string kind, string ownerKey, string memberKey)
        {
            using (SqliteConnection connection = Open())
                Execute(connection, "INSERT OR IGNORE INTO MxLinks (Kind, OwnerKey, MemberKey) VALUES (@p0, @p1, @p2)", kind, ownerKey, memberKey);
        }

        internal void Unlink(string kind, string ownerKey, string memberKey)
        {
            using (SqliteConnection connection = Open())
                Execute(connection, "DELETE FROM MxLinks WHERE Kind = @p0 AND OwnerKey = @p1 AND MemberKey = @p2", kind, ownerKey, memberKey);
        }

        /// <summary>
        /// Makes a stored object the child of another owner.
        /// </summary>
        internal void SetParent(string key, string parentKey)
        {
            using (SqliteConnection connection = Open())
                Execute(connection, "UPDATE MxObjects SET ParentKey = @p1 WHERE ObjKey = @p0", key, parentKey);
        }

        /// <summary>
        /// Every link, of any kind, of an owner (ownerKey given: kind and member) or of a member
        /// (memberKey given: kind and owner).
        /// </summary>
        internal List<KeyValuePair<string, string>> LinksOf(string ownerKey, string memberKey)
        {
            List<KeyValuePair<string, string>> links = new List<KeyValuePair<string, string>>();
            string sql = ownerKey != null
                ? "SELECT Kind, MemberKey FROM MxLinks WHERE OwnerKey = @p0 ORDER BY rowid"
                : "SELECT Kind, OwnerKey FROM MxLinks WHERE MemberKey = @p0 ORDER BY rowid";
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, ownerKey ?? memberKey))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    links.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
            return links;
        }

        /// <summary>
        /// The members of an owner (ownerKey given) or the owners of a member (memberKey given).
        /// </summary>
        internal List<string> Linked(string kind, string ownerKey, string memberKey)
        {
            List<string> keys = new List<string>();
            string sql = ownerKey != null
                ? "SELECT MemberKey FROM MxLinks WHERE Kind = @p0 AND OwnerKey = @p1 ORDER BY rowid"
                : "SELECT OwnerKey FROM MxLinks WHERE Kind = @p0 AND MemberKey = @p1 ORDER BY rowid";
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, kind, ownerKey ?? memberKey))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    keys.Add(reader.GetString(0));
            return keys;
        }

        internal void Update(MxAbObject obj)
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                if (Convert.ToInt32(Scalar(connection, "SELECT COUNT(*) FROM MxObjects WHERE ObjKey = @p0", obj.Key)) == 0)
                    throw NotFound(obj.Key);
                WriteValues(connection, obj);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Removes the object with its children and its memberships.
        /// </summary>
        internal void Delete(string key)
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                if (Execute(connection, "DELETE FROM MxObjects WHERE ObjKey = @p0", key) == 0)
                    throw NotFound(key);
                Execute(connection, "DELETE FROM MxLinks WHERE OwnerKey = @p0 OR MemberKey = @p0", key);
                List<string> children = new List<string>();
                using (SqliteCommand command = Command(connection, "SELECT ObjKey FROM MxObjects WHERE ParentKey = @p0", key))
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        children.Add(reader.GetString(0));
                transaction.Commit();
                foreach (string child in children)
                    Delete(child);
            }
        }

        /// <summary>
        /// The object of that key, if it is a T; else null.
        /// </summary>
        internal T Read<T>(string key) where T : MxAbObject
        {
            return ReadWhere<T>("o.ObjKey = @p0", key).FirstOrDefault();
        }

        /// <summary>
        /// Every stored T, subclasses included, in the order they were stored.
        /// </summary>
        internal List<T> ReadAll<T>() where T : MxAbObject
        {
            return ReadWhere<T>(null);
        }

        private List<T> ReadWhere<T>(string condition, params object[] args) where T : MxAbObject
        {
            Type[] types = TypesOf(typeof(T));
            string[] names = types.Select(t => t.Name).ToArray();
            List<object> parameters = new List<object>(args);
            string inList = string.Join(", ", names.Select((n, i) => "@p" + (args.Length + i)));
            parameters.AddRange(names);
            string sql = "SELECT o.ObjKey, o.ObjType, v.Name, v.Value FROM MxObjects o LEFT JOIN MxValues v ON v.ObjKey = o.ObjKey"
                + " WHERE o.ObjType IN (" + inList + ")" + (condition == null ? "" : " AND " + condition) + " ORDER BY o.Seq";
            List<T> result = new List<T>();
            Dictionary<string, T> byKey = new Dictionary<string, T>();
            List<Dictionary<string, string>> values = new List<Dictionary<string, string>>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters.ToArray()))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string key = reader.GetString(0);
                    T obj;
                    if (!byKey.TryGetValue(key, out obj))
                    {
                        Type type = types.First(t => t.Name == reader.GetString(1));
                        obj = (T)Activator.CreateInstance(type);
                        obj.Key = key;
                        byKey.Add(key, obj);
                        result.Add(obj);
                        values.Add(new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
                    }
                    if (!reader.IsDBNull(2))
                        values[result.IndexOf(obj)][reader.GetString(2)] = reader.IsDBNull(3) ? null : reader.GetString(3);
                }
            }
            for (int i = 0; i < result.Count; i++)
            {
                result[i].SetValues(values[i]);
                result[i].BlankUnsetTexts();
                result[i].BlankUnsetDates();
            }
            return result;
        }

        private static void WriteValues(SqliteConnection connection, MxAbObject obj)
        {
            foreach (KeyValuePair<string, string> value in obj.GetValues())
                Execute(connection, "INSERT OR REPLACE INTO MxValues (ObjKey, Name, Value) VALUES (@p0, @p1, @p2)", obj.Key, value.Key, value.Value);
        }

        private static Type[] TypesOf(Type baseType)
        {
            lock (derivedTypes)
            {
                Type[] types;
                if (!derivedTypes.TryGetValue(baseType.FullName, out types))
                {
                    types = typeof(MxStore).Assembly.GetTypes()
                        .Where(t => baseType.IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
                    derivedTypes[baseType.FullName] = types;
                }
                return types;
            }
        }

        internal static MxException NotFound(string key)
        {
            return new MxException("The record was not found.", "No record has the key '" + key + "'.");
        }

        internal static SqliteCommand Command(SqliteConnection connection, string sql, params object[] args)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i.ToString(CultureInfo.InvariantCulture), args[i] ?? DBNull.Value);
            return command;
        }

        internal static int Execute(SqliteConnection connection, string sql, params object[] args)
        {
            using (SqliteCommand command = Command(connection, sql, args))
                return command.ExecuteNonQuery();
        }

        internal static object Scalar(SqliteConnection connection, string sql, params object[] args)
        {
            using (SqliteCommand command = Command(connection, sql, args))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }
    }
}
