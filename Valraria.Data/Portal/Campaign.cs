// What the Employee portal's campaign dialogs and global edit tabs call that the rest of the library doesn't have.
namespace Valraria.Data
{
    /// <summary>The data types of user-defined fields (UdfDefinition.DataType) by the names the campaign tab uses.</summary>
    public static class MxDataType
    {
        public const int mxTypTable = UdfDefinition.dtTABLE;
    }

    public partial class OpportunityAccess
    {
        /// <summary>
        /// Sets which fields of the opportunity must be filled: the library's rule for opportunities.
        /// </summary>
        public void RefreshMandatoryFieldProperty(Opportunity opportunity)
        {
            opportunity.TakeMandatoryFrom(new Opportunity());
        }
    }

    public partial class Opportunity
    {
        /// <summary>The system field of an opportunity's confidence rating, which its Rating holds.</summary>
        internal const int ConfidenceRatingUdf = 60045;

        /// <summary>
        /// Makes the basic field that holds the value of the given field (Rating for the
        /// confidence rating) mandatory when the definition is; another definition, or none,
        /// leaves the opportunity as it is.
        /// </summary>
        public void SetBasicFieldMandatoryProperty(UdfDefinition definition)
        {
            if (definition == null)
                return;
            if (definition.TypeId == ConfidenceRatingUdf)
                Rating.Mandatory = definition.Mandatory;
        }
    }
}
