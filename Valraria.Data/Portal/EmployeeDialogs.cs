using System;
using System.ComponentModel;

// What the Employee portal's dialogs call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class MxAccess
    {
        /// <summary>
        /// The user of a login string.
        /// </summary>
        public User GetLoggedInUser(string sLoginString)
        {
            return MxSession.Find(sLoginString).ReadUser();
        }
    }

    public partial class SearchCatalogAccess
    {
        /// <summary>
        /// The description of a catalog (by its key).
        /// </summary>
        public string GetDescription(SearchCatalog pSearchCatalog)
        {
            return GetDescription(pSearchCatalog.Key);
        }

        public void SetDescription(SearchCatalog pSearchCatalog, string sDescription)
        {
            SetDescription(pSearchCatalog.Key, sDescription);
        }

        /// <summary>
        /// Saves the search string of the stored catalog with that key.
        /// </summary>
        public void SetSearchString(string sSearchCatalogKey, string sSearchString)
        {
            SetSearchString(ReadVisible(sSearchCatalogKey), sSearchString);
        }
    }

    /// <summary>
    /// Users are bound to lists by their field names (DataTextField "DisplayName", DataValueField "Key").
    /// </summary>
    [TypeDescriptionProvider(typeof(FieldsDescriptionProvider))]
    public partial class User
    {
    }
}
