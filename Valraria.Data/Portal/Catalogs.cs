using System.Linq;

// What the saved searches (search catalogs) and favourite lists of a kind of record need from the search evaluator.
namespace Valraria.Data
{
    internal sealed partial class SearchKeys
    {
        /// <summary>
        /// KEY of a new record's key (the pages' KEY(new AbEntry().Key), KEY(new CSCase().Key), …) names no record,
        /// only its kind: it finds the saved searches and favourite lists kept for that kind (and those kept for every
        /// kind, as KEY("") finds them all); any other record it leaves out (a list cleared with it stays empty).
        /// </summary>
        private bool NamesTheKindOf(SearchFieldView obj)
        {
            return obj.IsKeptForAKindOfRecord && Keys.Any(k => k == "" || obj.IsKeptFor(MxKey.NewKindOf(k)));
        }
    }

    internal sealed partial class SearchFieldView
    {
        internal bool IsKeptForAKindOfRecord { get { return m_Object is SearchCatalog || m_Object is FavoriteList; } }

        /// <summary>Whether a catalog or list is kept for records of that type: for its kind, or for every kind.</summary>
        internal bool IsKeptFor(System.Type type)
        {
            string kind = m_Object.GetFieldValue("RecordKind");
            return type != null && (string.IsNullOrEmpty(kind) || kind == type.Name);
        }
    }
}
