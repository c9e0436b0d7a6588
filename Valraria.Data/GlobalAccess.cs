using System;
using System.IO;
using System.Linq;
using Valraria.License;

namespace Valraria.Data
{
    /// <summary>
    /// What needs no login: the address books, the licence state, versions and settings.
    /// </summary>
    public class GlobalAccess
    {
        internal const string DashboardInfo = "DashboardEnabled";
        internal const string ConfigFile = "Valraria.ini";

        public GlobalAccess()
        {
        }

        /// <summary>
        /// Every address book in the data folder; an address book's key is its name.
        /// </summary>
        public AddressBookList ReadAddressBookList()
        {
            AddressBookList list = new AddressBookList();
            foreach (MxStore store in MxStore.All().Where(s => s.HasSchema()))
            {
                string name = store.GetInfo(AddressBookMaster.NameInfo);
                if (string.IsNullOrEmpty(name))
                    continue;
                AddressBook book = new AddressBook();
                book.Key = name;
                book.DisplayName = name;
                book.Name.Value = name;
                book.Server.Value = store.GetInfo(AddressBookMaster.ServerInfo);
                book.Type.Value = "SQLite";
                book.Path.Value = store.DbName;
                list.Add(book);
            }
            return list;
        }

        /// <summary>
        /// Throws MxException unless the licence lets Valraria run.
        /// </summary>
        public void CheckValrariaEnabled()
        {
            TrialFullControl trial = new TrialFullControl(ProductType.Valraria);
            if (trial.IsTrialVersion() && trial.GetDaysPassed() > trial.GetTrialDays())
                throw new MxException("Valraria is not available: the trial period is over and no licence is installed.",
                    "Trial of " + trial.GetTrialDays() + " days; " + trial.GetDaysPassed() + " days passed.");
        }

        /// <summary>
        /// The date the licence runs out; empty when the licence gives none.
        /// </summary>
        public string GetValrariaExpiryString()
        {
            return string.Empty;
        }

        /// <summary>
        /// The version of a loaded module (assembly) by name. This library is also the data access
        /// (MAACCESS) and configuration (MACONFIG) modules, and answers for them.
        /// </summary>
        public string GetModuleVersionString(string sModuleName)
        {
            if (string.Equals(sModuleName, "MAACCESS", StringComparison.OrdinalIgnoreCase) || string.Equals(sModuleName, "MACONFIG", StringComparison.OrdinalIgnoreCase))
                sModuleName = typeof(GlobalAccess).Assembly.GetName().Name;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Equals(assembly.GetName().Name, sModuleName, StringComparison.OrdinalIgnoreCase))
                    return assembly.GetName().Version.ToString();
            throw new MxException("The module was not found.", "No module named '" + sModuleName + "' is loaded.");
        }

        /// <summary>
        /// Whether the address book of the database dbName has its dashboards switched on:
        /// DashboardEnabled=1 in the database's section of the configuration file.
        /// </summary>
        public bool IsDashboardEnabled(string dbName)
        {
            AddressBookMaster.ExistingStore(dbName);
            return GetMaConfigString(null, dbName, DashboardInfo) == "1";
        }

        /// <summary>
        /// A value of the configuration file (an INI file in the data folder; Valraria.ini when no
        /// file is named): empty when the file, section or key is missing.
        /// </summary>
        public string GetMaConfigString(string sFile, string sSection, string sKey)
        {
            string path = Path.Combine(MxStore.DataFolder, string.IsNullOrEmpty(sFile) ? ConfigFile : Path.GetFileName(sFile));
            if (!File.Exists(path))
                return string.Empty;
            string section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (string.Equals(section, sSection, StringComparison.OrdinalIgnoreCase) && line.Contains("=") && !line.StartsWith(";", StringComparison.Ordinal)
                    && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// The account the web service uses for an address book: its section of the configuration
        /// file, keys WebServiceUserId and WebServicePassword.
        /// </summary>
        public void GetWebServiceInfo(string sAddressBook, ref string sServiceUserId, ref string sServicePassword)
        {
            if (AddressBookMaster.FindStore(sAddressBook) == null)
                throw new MxException("The address book was not found.", "No address book is named '" + sAddressBook + "'.");
            sServiceUserId = GetMaConfigString(null, sAddressBook, "WebServiceUserId");
            sServicePassword = GetMaConfigString(null, sAddressBook, "WebServicePassword");
        }
    }
}
