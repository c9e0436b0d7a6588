// What the saved searches (search catalogs) and favourite lists of a kind of record need from the search evaluator.
namespace Valraria.Data
{
    internal sealed partial class SearchKeys
    {
        /// <summary>
        /// KEY of a new record's key (the pages' KEY(new AbEntry().Key), KEY(new CSCase().Key), …) names no record,
        /// only its kind: it finds the saved searches and favourite lists kept for that kind. A new record has no key
        /// here, of whatever kind, and a catalog or list keeps no kind, so it finds them all; any other record it
        /// leaves out (a list cleared with it stays empty).
        /// </summary>
        private bool NamesTheKindOf(SearchFieldView obj)
        {
            return obj.IsKeptForAKindOfRecord && Keys.Contains("");
        }
    }

    internal sealed partial class SearchFieldView
    {
        internal bool IsKeptForAKindOfRecord { get { return m_Object is SearchCatalog || m_Object is FavoriteList; } }
    }
}
