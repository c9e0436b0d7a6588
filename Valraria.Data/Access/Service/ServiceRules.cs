using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    // The factories, lists, stored helper objects and shared rules of customer-service cases,
    // knowledge-base articles and news items.

    public partial class AddressBookMaster
    {
        public CSCaseAccess CreateCSCaseAccess(string loginString)
        {
            return new CSCaseAccess(Session(loginString));
        }

        public ArticleAccess CreateArticleAccess(string loginString)
        {
            return new ArticleAccess(Session(loginString));
        }

        public NewsItemAccess CreateNewsItemAccess(string loginString)
        {
            return new NewsItemAccess(Session(loginString));
        }
    }

    [Serializable] public class CSCaseList : MxList<CSCase> { }
    [Serializable] public class ArticleList : MxList<Article> { }
    [Serializable] public class NewsItemList : MxList<NewsItem> { }

    /// <summary>
    /// The solution note of a case (or of a user's default case entry), stored as its child.
    /// </summary>
    internal sealed class CSCaseSolutionNote : MxAbObject
    {
        public MxString Text = new MxString();

        public CSCaseSolutionNote()
        {
        }
    }

    /// <summary>
    /// The file of a knowledge-base article, stored as the article's child: its name and its bytes
    /// in base64.
    /// </summary>
    internal sealed class ArticleContent : MxAbObject
    {
        public MxString FileName = new MxString();
        public MxString Data = new MxString();

        public ArticleContent()
        {
        }

        internal byte[] Bytes
        {
            get { return string.IsNullOrEmpty(Data.Value) ? new byte[0] : Convert.FromBase64String(Data.Value); }
            set { Data.Value = Convert.ToBase64String(value ?? new byte[0]); }
        }
    }

    /// <summary>
    /// What the service accesses share: who may do what, numbering, and saving only what a caller
    /// may change.
    /// </summary>
    internal static class ServiceRules
    {

        /// <summary>
        /// MxException unless a non-empty date field holds a date.
        /// </summary>
        internal static void CheckDate(MxDateTime field, string what)
        {
            string text = field.StoredValue;
            DateTime date;
            bool dateOnly;
            if (!string.IsNullOrEmpty(text) && text.Trim().Length > 0 && !SearchEvaluator.TryDate(text, out date, out dateOnly))
                throw new MxException("Invalid date.", what + " '" + text + "' is not a date.");
        }

        internal static DateTime? DateOf(MxDateTime field)
        {
            DateTime date;
            bool dateOnly;
            return SearchEvaluator.TryDate(field.StoredValue, out date, out dateOnly) ? date : (DateTime?)null;
        }

        /// <summary>
        /// The stored objects of type T exactly (not its subclasses) that the search string
        /// matches, at most maxRecords of them when that is above 0.
        /// </summary>
        internal static List<T> Search<T>(MxAccess access, string searchString, int maxRecords, Func<IEnumerable<T>, IEnumerable<T>> order = null) where T : MxAbObject
        {
            SearchEvaluator search = SearchEvaluator.Parse(searchString);
            SearchContext context = new SearchContext(access.Store);
            IEnumerable<T> found = access.Store.ReadAll<T>().Where(o => o.GetType() == typeof(T) && search.Matches(o, context));
            if (order != null)
                found = order(found);
            return (maxRecords > 0 ? found.Take(maxRecords) : found).ToList();
        }

        /// <summary>
        /// An address-book setting that is on unless it was switched off.
        /// </summary>
        internal static bool GetFlag(MxStore store, string name)
        {
            return store.GetInfo(name) != "0";
        }

        internal static void SetFlag(MxStore store, string name, bool value)
        {
            store.SetInfo(name, value ? "1" : "0");
        }
    }
}
