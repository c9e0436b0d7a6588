using System;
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
        /// The version of a loaded module (assembly) by name.
        /// </summary>
        public string GetModuleVersionString(string sModuleName)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Equals(assembly.GetName().Name, sModuleName, StringComparison.OrdinalIgnoreCase))
                    return assembly.GetName().Version.ToString();
            throw new MxException("The module was not found.", "No module named '" + sModuleName + "' is loaded.");
        }

        /// <summary>
        /// Whether the address book has its dashboards switched on.
        /// </summary>
        public bool IsDashboardEnabled(string addressBookName)
        {
            MxStore store = AddressBookMaster.FindStore(addressBookName);
            if (store == null)
                throw new MxException("The address book was not found.", "No address book is named '" + addressBookName + "'.");
            return store.GetInfo(DashboardInfo) == "1";
        }
    }
}
