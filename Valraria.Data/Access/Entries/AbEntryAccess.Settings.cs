using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// The logged-in user's address book settings (kept per user in the address book): the view
    /// the address book starts with, the favourite list and search catalog dialogs start with, the
    /// recent entries and the default values of new entries; and the entries' portal passwords.
    /// </summary>
    public partial class AbEntryAccess
    {
        // The startup view options; the option and the search string it stands for are kept.
        internal const string EmptyListView = "EMPTYLIST";
        internal const string SavedListView = "LIST";
        internal const string FavoriteListView = "FAVORITELIST";
        internal const string SearchCatalogView = "SEARCHCATALOG";
        internal const string LastSearchCatalogView = "LASTSEARCHCATALOG";

        // The search string that matches no entry.
        private const string NoEntries = "OR()";

        private const string ViewOptionSetting = "StartupViewOption";
        private const string ViewSetting = "StartupView";
        private const string ViewCatalogSetting = "StartupViewSearchCatalog";
        private const string SessionListSetting = "LastSessionList";
        private const string StartupFavoriteListSetting = "StartupFavoriteList";
        private const string StartupSearchCatalogSetting = "StartupSearchCatalog";
        private const string RecentEntriesSetting = "RecentEntries";

        #region Startup view of the address book

        public bool DefaultStartupViewExists()
        {
            return AbEntryRules.GetUserSetting(Session, ViewOptionSetting) != null;
        }

        /// <summary>
        /// The search string of the list the address book starts with; "" when none is set.
        /// </summary>
        public string ReadDefaultStartupView()
        {
            string option = AbEntryRules.GetUserSetting(Session, ViewOptionSetting);
            if (option == SearchCatalogView || option == LastSearchCatalogView)
            {
                string catalogKey = ReadDefaultStartupViewSearchCatalogKey();
                SearchCatalog catalog = string.IsNullOrEmpty(catalogKey) ? null : Store.Read<SearchCatalog>(catalogKey);
                if (catalog != null)
                    return CatalogSearchString(catalog);
            }
            return AbEntryRules.GetUserSetting(Session, ViewSetting) ?? "";
        }

        /// <summary>
        /// EMPTYLIST, LIST, FAVORITELIST, SEARCHCATALOG or LASTSEARCHCATALOG; "" when none is set.
        /// </summary>
        public string ReadDefaultStartupViewOption()
        {
            return AbEntryRules.GetUserSetting(Session, ViewOptionSetting) ?? "";
        }

        public void SetDefaultStartupViewOption(string option)
        {
            if (string.IsNullOrWhiteSpace(option))
                throw new MxException("No startup view option was given.", "SetDefaultStartupViewOption needs an option.");
            AbEntryRules.SetUserSetting(Session, ViewOptionSetting, option.Trim());
        }

        /// <summary>
        /// The search catalog the startup view uses: the chosen one, or for LASTSEARCHCATALOG
        /// the one the user saved last; "" when there is none.
        /// </summary>
        public string ReadDefaultStartupViewSearchCatalogKey()
        {
            if (AbEntryRules.GetUserSetting(Session, ViewOptionSetting) == LastSearchCatalogView)
                return GetLastSearchCatalog();
            return AbEntryRules.GetUserSetting(Session, ViewCatalogSetting) ?? "";
        }

        public void ClearDefaultStartupView()
        {
            AbEntryRules.SetUserSetting(Session, ViewOptionSetting, null);
            AbEntryRules.SetUserSetting(Session, ViewSetting, null);
            AbEntryRules.SetUserSetting(Session, ViewCatalogSetting, null);
        }

        /// <summary>
        /// The address book starts with no entries.
        /// </summary>
        public void SetDefaultStartupViewEmptyList()
        {
            SetStartupView(EmptyListView, NoEntries, null);
        }

        public void SetDefaultStartupViewFavoriteList(string favoriteListKey)
        {
            if (string.IsNullOrEmpty(favoriteListKey) || Store.Read<FavoriteList>(favoriteListKey) == null)
                throw new MxException("The favorite list was not found.", "No favorite list has the key '" + favoriteListKey + "'.");
            SetStartupView(FavoriteListView, MxSearchString.MakeFLIST(favoriteListKey), null);
        }

        public void SetDefaultStartupViewSearchCatalog(string searchCatalogKey)
        {
            SearchCatalog catalog = ReadSearchCatalog(searchCatalogKey);
            SetStartupView(SearchCatalogView, CatalogSearchString(catalog), catalog.Key);
        }

        /// <summary>
        /// The address book starts with the search catalog the user saved last.
        /// </summary>
        public void SetDefaultStartupViewLastSearchCatalog()
        {
            string catalogKey = GetLastSearchCatalog();
            if (catalogKey.Length == 0)
                throw new MxException("You have no saved search catalog.", "User '" + Session.UserId + "' owns no search catalog.");
            SetStartupView(LastSearchCatalogView, CatalogSearchString(Store.Read<SearchCatalog>(catalogKey)), null);
        }

        /// <summary>
        /// The address book starts with the entries listed in this session.
        /// </summary>
        public void SaveDefaultStartupViewListFromThisSession(ArrayList listOfKeys)
        {
            List<string> keys = new List<string>();
            foreach (object item in listOfKeys ?? new ArrayList())
            {
                string key = item == null ? null : item.ToString().Trim();
                AbEntry entry = string.IsNullOrEmpty(key) ? null : Store.Read<AbEntry>(key);
                if (entry != null && !(entry is DefaultEntry) && !keys.Contains(entry.Key))
                    keys.Add(entry.Key);
            }
            AbEntryRules.SetUserKeyList(Session, SessionListSetting, keys);
            SetStartupView(SavedListView, keys.Count == 0 ? NoEntries : MxSearchString.MakeLIST(keys.ToArray()), null);
        }

        /// <summary>
        /// The address book starts with the entries saved from the user's last session.
        /// </summary>
        public void SetDefaultStartupViewListFromLastMESession()
        {
            List<string> keys = AbEntryRules.GetUserKeyList(Session, SessionListSetting);
            SetStartupView(SavedListView, keys.Count == 0 ? NoEntries : MxSearchString.MakeLIST(keys.ToArray()), null);
        }

        /// <summary>
        /// The search string of the entries saved from the user's last session; "" when none were.
        /// </summary>
        public string GetListFromLastMESession()
        {
            List<string> keys = AbEntryRules.GetUserKeyList(Session, SessionListSetting);
            return keys.Count == 0 ? "" : MxSearchString.MakeLIST(keys.ToArray());
        }

        /// <summary>
        /// The key of the search catalog the user saved last (the latest one it owns); "" when
        /// it owns none.
        /// </summary>
        public string GetLastSearchCatalog()
        {
            SearchCatalog last = Store.ReadAll<SearchCatalog>().LastOrDefault(c => AbEntryRules.Same(c.Owner.Value, Session.UserKey));
            return last == null ? "" : last.Key;
        }

        private void SetStartupView(string option, string searchString, string catalogKey)
        {
            AbEntryRules.SetUserSetting(Session, ViewOptionSetting, option);
            AbEntryRules.SetUserSetting(Session, ViewSetting, searchString);
            AbEntryRules.SetUserSetting(Session, ViewCatalogSetting, catalogKey);
        }

        private SearchCatalog ReadSearchCatalog(string key)
        {
            SearchCatalog catalog = string.IsNullOrEmpty(key) ? null : Store.Read<SearchCatalog>(key);
            if (catalog == null)
                throw new MxException("The search catalog was not found.", "No search catalog has the key '" + key + "'.");
            return catalog;
        }

        /// <summary>
        /// The search string a search catalog holds (kept in a child of the catalog).
        /// </summary>
        private string CatalogSearchString(SearchCatalog catalog)
        {
            foreach (MxAbObject child in Store.ReadChildren<MxAbObject>(catalog.Key))
            {
                string searchString = child.GetFieldValue("SearchString");
                if (searchString != null)
                    return searchString;
            }
            return "";
        }

        #endregion

        #region Startup favourite list and search catalog

        public string ReadDefaultStartupFavoriteList()
        {
            return AbEntryRules.GetUserSetting(Session, StartupFavoriteListSetting) ?? "";
        }

        public void SetDefaultStartupFavoriteList(string favoriteListKey)
        {
            if (string.IsNullOrEmpty(favoriteListKey) || Store.Read<FavoriteList>(favoriteListKey) == null)
                throw new MxException("The favorite list was not found.", "No favorite list has the key '" + favoriteListKey + "'.");
            AbEntryRules.SetUserSetting(Session, StartupFavoriteListSetting, favoriteListKey);
        }

        public void ClearDefaultStartupFavoriteList()
        {
            AbEntryRules.SetUserSetting(Session, StartupFavoriteListSetting, null);
        }

        public string ReadDefaultStartupSearchCatalog()
        {
            return AbEntryRules.GetUserSetting(Session, StartupSearchCatalogSetting) ?? "";
        }

        public void SetDefaultStartupSearchCatalog(string searchCatalogKey)
        {
            AbEntryRules.SetUserSetting(Session, StartupSearchCatalogSetting, ReadSearchCatalog(searchCatalogKey).Key);
        }

        public void ClearDefaultStartupSearchCatalog()
        {
            AbEntryRules.SetUserSetting(Session, StartupSearchCatalogSetting, null);
        }

        #endregion

        #region Recent entries

        /// <summary>
        /// Puts an entry at the top of the user's recent entries.
        /// </summary>
        public void AddToRecentEntryList(string sKey)
        {
            AbEntryRules.AddRecentEntry(Session, sKey);
        }

        /// <summary>
        /// The user's recent entries, latest first; removed entries are left out.
        /// </summary>
        public AbEntryList ReadRecentEntryList()
        {
            AbEntryList list = new AbEntryList();
            Func<AbEntry, bool, bool> viewer = AbEntryRules.Viewer(Session);
            foreach (string key in AbEntryRules.GetUserKeyList(Session, RecentEntriesSetting))
            {
                AbEntry entry = Store.Read<AbEntry>(key);
                if (entry != null && !(entry is DefaultEntry) && viewer(entry, false))
                    list.Add(entry);
            }
            return list;
        }

        #endregion

        #region Default values of new entries

        /// <summary>
        /// The values a user's new entries start with; a blank entry (without a key) when the
        /// user has set none.
        /// </summary>
        public DefaultEntry ReadDefaultEntry(string sUserKey)
        {
            CheckUser(sUserKey);
            return Store.ReadChildren<DefaultEntry>(sUserKey).FirstOrDefault() ?? new DefaultEntry();
        }

        /// <summary>
        /// Saves the values a user's new entries start with; users set their own, administrators
        /// anyone's.
        /// </summary>
        public void SetDefaultEntry(DefaultEntry pDefaultEntry, string sUserKey)
        {
            if (pDefaultEntry == null)
                throw new MxException("No default entry to save.", "SetDefaultEntry was given nothing.");
            CheckUser(sUserKey);
            if (!AbEntryRules.Same(sUserKey, Session.UserKey) && !Session.IsAdministrator())
                throw new MxException("You can only set your own default entry.", "User '" + Session.UserId + "' may not set the default entry of '" + sUserKey + "'.");
            DefaultEntry stored = Store.ReadChildren<DefaultEntry>(sUserKey).FirstOrDefault();
            if (stored == null)
            {
                InsertObject(pDefaultEntry, sUserKey);
                return;
            }
            pDefaultEntry.Key = stored.Key;
            pDefaultEntry.Creator.Value = stored.Creator.Value;
            pDefaultEntry.CreationDate.Value = stored.CreationDate.Value;
            UpdateObject(pDefaultEntry);
        }

        private void CheckUser(string userKey)
        {
            if (string.IsNullOrEmpty(userKey) || Store.Read<User>(userKey) == null)
                throw new MxException("The user was not found.", "No user has the key '" + userKey + "'.");
        }

        #endregion

        #region Portal password

        /// <summary>
        /// Changes the password the entry logs in to the portal with (at first its portal PIN);
        /// MxChangePasswordOldPasswordCorrectException when the old one is wrong.
        /// </summary>
        public void ChangeExternalPassword(string sAbEntryKey, string sOldPassword, string sNewPassword)
        {
            AbEntry entry = AbEntryRules.ReadEntry<AbEntry>(Store, sAbEntryKey);
            if (!AbEntryRules.CheckExternalPassword(Store, entry, sOldPassword))
                throw new MxChangePasswordOldPasswordCorrectException("The old password is not correct.", "The password given for '" + sAbEntryKey + "' does not match.");
            if (string.IsNullOrEmpty(sNewPassword))
                throw new MxException("The new password is mandatory.", "An empty portal password was given for '" + sAbEntryKey + "'.");
            AbEntryRules.SetExternalPassword(Store, entry.Key, sNewPassword);
        }

        #endregion
    }
}
