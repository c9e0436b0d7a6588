using Xunit;

namespace Valraria.Data.Tests
{
    public class CatalogsTests
    {
        /// <summary>
        /// KEY of a new record's key, as the pages ask for the saved searches of a kind of record, finds the saved
        /// searches and favourite lists and no record (a case list cleared with it stays empty); a stored key finds
        /// only its own catalog.
        /// </summary>
        [Fact]
        public void KeyOfANewRecordFindsTheCatalogsAndListsButNoRecord()
        {
            SearchEvaluator ofKind = SearchEvaluator.Parse(MxSearchString.MakeKEY(new CSCase().Key));
            Assert.True(ofKind.Matches(new SearchCatalog { Key = "1-1" }, null));
            Assert.True(ofKind.Matches(new FavoriteList { Key = "1-2" }, null));
            Assert.False(ofKind.Matches(new CSCase { Key = "1-3" }, null));
            Assert.False(SearchEvaluator.Parse(MxSearchString.MakeKEY("1-9")).Matches(new SearchCatalog { Key = "1-1" }, null));
        }
    }
}
