using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The system fields: found among every field by their TypeId and by a search of a kind's fields,
    /// never listed among a kind's user-defined fields.
    /// </summary>
    [Collection("library")]
    public class SystemFieldsTests
    {
        readonly LibraryFixture library;
        public SystemFieldsTests(LibraryFixture library) { this.library = library; }

        [Fact]
        public void TheConfidenceRatingIsASystemFieldAndNoUserDefinedFieldOfOpportunities()
        {
            UdfAccess udfs = library.Master.CreateUdfAccess(library.LoginString);
            UdfDefinition rating = library.Master.CreateDetailFieldAccess(library.LoginString).ReadUdfDefinitionList(null)
                .Cast<UdfDefinition>().Single(d => d.TypeId == 60045);
            Assert.Equal(UdfDefinition.dtTABLE, rating.DataType);

            Assert.DoesNotContain(udfs.ReadOpportunityUdfSetupList(null, true).Cast<UdfSetup>(), s => s.Key == rating.Key);
            Assert.Equal(rating.Key, udfs.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(rating.Key), true).Cast<UdfSetup>().Single().Key);
        }
    }
}
