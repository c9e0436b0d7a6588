using System.Collections.Generic;

// The system fields: the system tables that pages find among the field definitions by their TypeId.
namespace Valraria.Data
{
    public partial class UdfAccess
    {
        /// <summary>The TypeId of each system table that pages look for among the fields.</summary>
        private static readonly Dictionary<string, int> SystemFieldTypeIds = new Dictionary<string, int>
        {
            { "AbEntryMaxExchangeDistribution", (int)MxUDF.MXUDF_AB_MXEX_DIST }, { "AbEntryCategory", (int)MxUDF.MXUDF_AB_CATEGORY },
            { "AbEntryDoNotSolicitBy", (int)MxUDF.MXUDF_AB_DONOTCONTACT },
            { "CSCaseCategory", UdfDefinition.tidCATEGORY_UDF }, { "CSCaseProduct", UdfDefinition.tidPROD_UDF },
            { "OpportunityConfidenceRating", Opportunity.ConfidenceRatingUdf },
        };

        /// <summary>
        /// The TypeId of a system table's definition; null for any other setup (a user-defined field,
        /// which is for a kind of record, has its data type as TypeId).
        /// </summary>
        internal static int? SystemFieldTypeId(UdfSetup setup)
        {
            int typeId;
            if (setup is UdfSetupTable && KindOfSetup(setup) == null && SystemFieldTypeIds.TryGetValue(setup.Name.Value ?? "", out typeId))
                return typeId;
            return null;
        }

        /// <summary>
        /// Whether the setups of a kind of record, read with the search, hold the setup: the fields
        /// of the kind, and what the search finds among the system tables, which are for no kind.
        /// </summary>
        private static bool ListedAs(UdfSetup setup, UdfSetupFor kind, string searchString)
        {
            UdfSetupFor? setupKind = KindOfSetup(setup);
            return setupKind == kind || (setupKind == null && !string.IsNullOrEmpty(searchString));
        }

        /// <summary>
        /// Stores the system fields that no read has stored yet.
        /// </summary>
        internal void StoreSystemFields()
        {
            foreach (string name in SystemFieldTypeIds.Keys)
                if (string.IsNullOrEmpty(Store.GetInfo(SystemSetupInfo + name)))
                    SystemTable(name);
        }
    }

    public partial class DetailFieldAccess
    {
        /// <summary>
        /// The fields (without values) that records like sParentKey have, or only the field sFieldKey;
        /// with no parentKey, every field of every kind of record and the system fields.
        /// </summary>
        public override UdfDefinitionList ReadUdfDefinitionList(string sParentKey, string sFieldKey = null)
        {
            if (string.IsNullOrEmpty(sParentKey))
                StoreSystemFields();
            return base.ReadUdfDefinitionList(sParentKey, sFieldKey);
        }
    }
}
