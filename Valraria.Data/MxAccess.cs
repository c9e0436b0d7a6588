using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Valraria.Data
{
    /// <summary>
    /// Base of the access classes: the login they work for, what every one of them offers about it,
    /// and the reading and writing of objects that they share. One made without a login string
    /// works for no login: what needs one is refused.
    /// </summary>
    public partial class MxAccess
    {
        internal const string FavoriteListLink = "FavoriteList";
        internal const string GroupMemberLink = "GroupMember";
        internal const string CorporateCurrencyInfo = "CorporateCurrency";

        private MxSession session;
        public bool PopulateFieldLabels = true;

        public MxAccess()
        {
        }

        internal MxAccess(MxSession session)
        {
            this.session = session;
        }

        internal MxSession Session
        {
            get
            {
                if (session == null)
                    throw new MxException("You are not logged in. Please log in again.", "The access was made without a login string.");
                return session;
            }
        }

        internal MxStore Store
        {
            get { return Session.Store; }
        }

        #region What every access offers

        public string GetLoggedInUserKey()
        {
            return Session.UserKey;
        }

        /// <summary>
        /// The server of the logged-in address book, as it was named when made or employed.
        /// </summary>
        public string GetLoggedInDbServer()
        {
            return Store.GetInfo(AddressBookMaster.ServerInfo);
        }

        /// <summary>
        /// The prefix (symbol) of a currency.
        /// </summary>
        public string ReadCurrencyPrefix(string sCurrencyKey)
        {
            return ReadObject<Currency>(sCurrencyKey).Prefix.Value;
        }

        /// <summary>
        /// The key of the currency that is the corporate one; empty when none is (callers test its length).
        /// </summary>
        public string ReadCorporateCurrencyKey()
        {
            Currency corporate = Store.ReadAll<Currency>().FirstOrDefault(c => c.IsCorporateCurrency);
            return corporate == null ? "" : corporate.Key;
        }

        /// <summary>
        /// An amount in a currency converted to the corporate currency at the currency's rate, which
        /// must be in effect on the given date.
        /// </summary>
        public double CalculateCorporateCurrencyEquivalent(string sCurrencyKey, double dAmount, string sEffectiveDateTime)
        {
            Currency currency = ReadObject<Currency>(sCurrencyKey);
            if (currency.IsCorporateCurrency)
                return dAmount;
            DateTime effective, rateDate;
            if (!string.IsNullOrEmpty(sEffectiveDateTime) && DateTime.TryParse(sEffectiveDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out effective)
                && DateTime.TryParse(currency.CurrentRateEffectiveDate.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out rateDate)
                && effective < rateDate)
                throw new MxException("No exchange rate is in effect on that date.", "The rate of '" + currency.ShortName.Value + "' takes effect on " + currency.CurrentRateEffectiveDate.Value + ".");
            return dAmount * currency.CurrentRate.Value;
        }

        /// <summary>
        /// The culture that dates, numbers and labels are given in, for this thread.
        /// </summary>
        public void SetObjectCulture(string sCultureString)
        {
            CultureInfo culture;
            try
            {
                culture = CultureInfo.GetCultureInfo(sCultureString);
            }
            catch (ArgumentException e)
            {
                throw new MxException("Unknown culture.", e.Message);
            }
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>
        /// The groups that the user of a login string belongs to.
        /// </summary>
        public GroupList GetGroupListForLoggedInUser(string sLoginString)
        {
            MxSession login = MxSession.Find(sLoginString);
            HashSet<string> groupKeys = new HashSet<string>(login.Store.Linked(GroupMemberLink, null, login.UserKey));
            GroupList groups = new GroupList();
            groups.AddRange(login.Store.ReadAll<Group>().Where(g => groupKeys.Contains(g.Key)));
            return groups;
        }

        #endregion

        #region Reading and writing objects

        /// <summary>
        /// The object of a key; MxException when there is no such T.
        /// </summary>
        internal T ReadObject<T>(string key) where T : MxAbObject
        {
            T obj = string.IsNullOrEmpty(key) ? null : Store.Read<T>(key);
            if (obj == null)
                throw MxStore.NotFound(key);
            return obj;
        }

        /// <summary>
        /// The stored T (the children of parentKey only, when that is given) that the search string
        /// matches, at most maxRecords of them when that is above 0.
        /// </summary>
        internal List<T> ReadObjects<T>(string searchString, int maxRecords = 0, string parentKey = null) where T : MxAbObject
        {
            SearchEvaluator search = SearchEvaluator.Parse(searchString);
            SearchContext context = new SearchContext(Store);
            IEnumerable<T> found = (parentKey == null ? Store.ReadAll<T>() : Store.ReadChildren<T>(parentKey))
                .Where(o => search.Matches(o, context));
            return (maxRecords > 0 ? found.Take(maxRecords) : found).ToList();
        }

        /// <summary>
        /// Stores a new object, stamped with its creator and dates where it has those fields.
        /// </summary>
        internal string InsertObject(MxAbObject obj, string parentKey = null)
        {
            string now = Now();
            obj.SetValue("Creator", Session.UserKey);
            obj.SetValue("CreationDate", now);
            obj.SetValue("ModifiedBy", Session.UserKey);
            obj.SetValue("LastModifyDate", now);
            obj.SetValue("LastModifiedDate", now);
            obj.SetValue("LastModifiedBy", Session.UserKey);
            return Store.Insert(obj, parentKey);
        }

        /// <summary>
        /// Saves a stored object, stamped with who changed it and when.
        /// </summary>
        internal void UpdateObject(MxAbObject obj)
        {
            string now = Now();
            obj.SetValue("ModifiedBy", Session.UserKey);
            obj.SetValue("LastModifyDate", now);
            obj.SetValue("LastModifiedDate", now);
            obj.SetValue("LastModifiedBy", Session.UserKey);
            Store.Update(obj);
        }

        /// <summary>
        /// Removes a stored T with its children; MxException when there is no such T.
        /// </summary>
        internal void DeleteObject<T>(string key) where T : MxAbObject
        {
            ReadObject<T>(key);
            Store.Delete(key);
        }

        internal static string Now()
        {
            return DateTime.Now.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture);
        }

        #endregion
    }

    /// <summary>
    /// What a search string may ask beyond an object's own fields: favourite lists, notes,
    /// documents and user-defined field values, from the store.
    /// </summary>
    internal sealed class SearchContext : ISearchContext
    {
        private readonly MxStore store;

        internal SearchContext(MxStore store)
        {
            this.store = store;
        }

        public bool IsInFavoriteList(string favoriteListKey, string objectKey)
        {
            return store.Linked(MxAccess.FavoriteListLink, favoriteListKey, null).Contains(objectKey);
        }

        public IEnumerable<MxAbObject> NotesOf(string objectKey)
        {
            return store.ReadChildren<Note>(objectKey);
        }

        public IEnumerable<MxAbObject> DocumentsOf(string objectKey)
        {
            return store.ReadChildren<Document>(objectKey);
        }

        public IEnumerable<string> UdfValuesOf(string objectKey, string fieldKey)
        {
            HashSet<string> items = new HashSet<string>(store.ReadChildren<UdfSetupTableItem>(fieldKey).Select(i => i.Key));
            return store.ReadChildren<UdfValue>(objectKey).Where(v => v.SetupKey.Value == fieldKey).Select(v => v.Value.Value)
                .Concat(store.Linked(UdfAccess.TableValueLink, objectKey, null).Where(items.Contains));
        }
    }

    public enum FetchStrategy
    {
        None = 0
    }
}
