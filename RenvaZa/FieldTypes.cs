using Valraria.Data;

namespace RenvaZa
{
    public partial class MaxField
    {
        /// <summary>
        /// What a field is (MaxField.Type), in MaxFieldType's numbers: a basic field of an entry,
        /// a user-defined field, or another basic field (a basic table field).
        /// </summary>
        private enum UdfType
        {
            BasicField = MaxFieldType.Simple,
            UDF = MaxFieldType.UDF,
            BasicOther = MaxFieldType.SimpleTable
        }

        /// <summary>
        /// The data types of a user-defined field (UdfDefinition.DataType) that searches treat
        /// apart.
        /// </summary>
        private enum UdfCriterionType
        {
            Number = UdfDefinition.dtDOUBLE,
            Date = UdfDefinition.dtDATE
        }

        /// <summary>
        /// Class -1 (MaxFieldUDFClass.None) marks a basic field, as _MaxField sets it.
        /// </summary>
        private enum UdfClass
        {
            Basic = MaxFieldUDFClass.None
        }
    }
}

namespace RenvaZa.Preferences.KeyFields
{
    public partial class EntryTypeUdfList
    {
        /// <summary>
        /// Type ids (UdfDefinition.TypeId) of basic detail fields, numbered after the data types
        /// of user-defined fields (UdfDefinition.dtTABLE … dtSTRING), which are their type ids.
        /// </summary>
        private enum UdfTypeIdEnum
        {
            EntrySource = UdfDefinition.dtSTRING + 1,
            County,
            IndBirthday,
            VisitDate,
            SourceEventDate,
            Company,
            Company2
        }
    }
}
