using System;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public SearchCatalogAccess CreateSearchCatalogAccess(string loginString)
        {
            return new SearchCatalogAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The saved text of a search catalog: a search string of the one evaluator, kept as the
    /// catalog's child.
    /// </summary>
    internal sealed class SearchCatalogCriteria : MxAbObject
    {
        public string SearchString;
    }

    /// <summary>
    /// Search catalogs: saved searches, each a named search string with its options, that the
    /// Read…List methods of the other accesses take.
    /// </summary>
    public partial class SearchCatalogAccess : MxAccess
    {
        internal SearchCatalogAccess(MxSession session) : base(session)
        {
        }

        /// <summary>
        /// Stores a new catalog (without a search string yet), owned by the user it names (the
        /// logged-in user when none).
        /// </summary>
        public void Insert(SearchCatalog pSearchCatalog)
        {
            Check(pSearchCatalog);
            pSearchCatalog.DisplayName = pSearchCatalog.Name.Value;
            InsertObject(pSearchCatalog);
        }

        /// <summary>
        /// Saves the values given (not null) over the stored catalog's; the object gets the stored
        /// catalog's values back.
        /// </summary>
        public void Update(SearchCatalog pSearchCatalog)
        {
            OwnedRecordRules.CheckModify(Session, ReadVisible(pSearchCatalog.Key), "search catalog");
            SearchCatalog stored = OwnedRecordRules.Merge(this, pSearchCatalog);
            Check(stored);
            stored.DisplayName = stored.Name.Value;
            UpdateObject(stored);
            OwnedRecordRules.CopyBack(stored, pSearchCatalog);
        }

        public void Delete(string sKey)
        {
            OwnedRecordRules.CheckModify(Session, ReadVisible(sKey), "search catalog");
            DeleteObject<SearchCatalog>(sKey);
        }

        /// <summary>
        /// The catalogs the user may see that the search string matches, at most iMaxRecords of
        /// them when that is above 0.
        /// </summary>
        public SearchCatalogList ReadList(string sSearchString = null, int iMaxRecords = 0)
        {
            SearchCatalogList catalogs = new SearchCatalogList();
            catalogs.AddRange(ReadObjects<SearchCatalog>(sSearchString).Where(c => OwnedRecordRules.CanRead(Session, c)));
            if (iMaxRecords > 0 && catalogs.Count > iMaxRecords)
                catalogs.RemoveRange(iMaxRecords, catalogs.Count - iMaxRecords);
            return catalogs;
        }

        /// <summary>
        /// The description of a catalog: a text apart from its name; empty when it has none.
        /// </summary>
        public string GetDescription(string sSearchCatalogKey)
        {
            return OwnedRecordRules.GetDescription(Store, ReadVisible(sSearchCatalogKey).Key);
        }

        public void SetDescription(string sSearchCatalogKey, string sDescription)
        {
            SearchCatalog catalog = ReadVisible(sSearchCatalogKey);
            OwnedRecordRules.CheckModify(Session, catalog, "search catalog");
            OwnedRecordRules.SetDescription(Store, catalog.Key, sDescription);
        }

        /// <summary>
        /// The search string of a catalog; an empty one (everything matches) when none was saved.
        /// </summary>
        public string ReadSearchString(string sSearchCatalog)
        {
            SearchCatalog catalog = ReadVisible(sSearchCatalog);
            SearchCatalogCriteria criteria = Store.ReadChildren<SearchCatalogCriteria>(catalog.Key).FirstOrDefault();
            return criteria == null || criteria.SearchString == null ? "" : criteria.SearchString;
        }

        /// <summary>
        /// Saves a catalog with a search string: a catalog without a key is stored as a new one,
        /// one with a key gets the values given. The search string must be one the evaluator
        /// reads (MxException names the fault). The object gets the stored values back.
        /// </summary>
        public void SetSearchString(SearchCatalog pSearchCatalog, string sSearchString)
        {
            SearchEvaluator.Parse(sSearchString);
            if (string.IsNullOrEmpty(pSearchCatalog.Key))
                Insert(pSearchCatalog);
            else
                Update(pSearchCatalog);
            SearchCatalogCriteria criteria = Store.ReadChildren<SearchCatalogCriteria>(pSearchCatalog.Key).FirstOrDefault();
            if (criteria == null)
            {
                criteria = new SearchCatalogCriteria();
                criteria.SearchString = sSearchString;
                Store.Insert(criteria, pSearchCatalog.Key);
            }
            else
            {
                criteria.SearchString = sSearchString;
                Store.Update(criteria);
            }
        }

        private SearchCatalog ReadVisible(string key)
        {
            SearchCatalog catalog = ReadObject<SearchCatalog>(key);
            if (!OwnedRecordRules.CanRead(Session, catalog))
                throw new MxException("You are not allowed to see this search catalog.", "The search catalog '" + key + "' is not readable by '" + Session.UserId + "'.");
            return catalog;
        }

        private void Check(SearchCatalog catalog)
        {
            OwnedRecordRules.CheckMandatory(catalog.Name, "name of the search catalog");
            if (catalog.MaximumNumberOfRecords.Value < 0)
                throw new MxException("The maximum number of records can't be negative.", "MaximumNumberOfRecords is " + catalog.MaximumNumberOfRecords.Value + ".");
            OwnedRecordRules.CheckOwnerAndReadAccess(Session, catalog.Owner, catalog.ReadAccess);
        }
    }
}
