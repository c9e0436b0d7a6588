using System.Collections.Generic;
using System.Linq;

// The system fields: the system tables that pages find among the field definitions by their TypeId.
namespace Valraria.Data
{
    public partial class UdfAccess
    {
        /// <summary>The TypeId of each system table that pages look for among the fields.</summary>
        private static readonly Dictionary<string, int> SystemFieldTypeIds = new Dictionary<string, int>
        {
            { "AbEntryMaxExchangeDistribution", (int)MxUDF.MXUDF_AB_MXEX_DIST }, { "AbEntryCategory", (int)MxUDF.MXUDF_AB_CATEGORY },
            { DoNotSolicitBy, (int)MxUDF.MXUDF_AB_DONOTCONTACT },
            { "CSCaseCategory", UdfDefinition.tidCATEGORY_UDF }, { "CSCaseProduct", UdfDefinition.tidPROD_UDF },
            { "OpportunityConfidenceRating", Opportunity.ConfidenceRatingUdf },
            { CustomerInterests, 57995 }, { PartnerInterests, 57996 },
        };

        // The portals' interests (customer, partner) and "Do Not Solicit By" (which External Personalize finds by that
        // name): system fields that are fields of address-book entries too; the other system fields are for no kind.
        internal const string CustomerInterests = "AbEntryCustomerInterests", PartnerInterests = "AbEntryPartnerInterests", DoNotSolicitBy = "Do Not Solicit By";
        private static readonly string[] EntrySystemFields = { CustomerInterests, PartnerInterests, DoNotSolicitBy };

        /// <summary>
        /// The TypeId of a system table's definition; null for any other setup (a user-defined field,
        /// which has its own number, its CodeId, as TypeId).
        /// </summary>
        internal static int? SystemFieldTypeId(UdfSetup setup)
        {
            int typeId;
            string name = setup.Name.Value ?? "";
            UdfSetupFor? kind = EntrySystemFields.Contains(name) ? UdfSetupFor.AbEntry : (UdfSetupFor?)null;
            if (setup is UdfSetupTable && KindOfSetup(setup) == kind && SystemFieldTypeIds.TryGetValue(name, out typeId))
                return typeId;
            return null;
        }

        /// <summary>
        /// The number pages find a field or table by: a system field's TypeId, else its CodeId.
        /// </summary>
        internal static int NumberOf(UdfSetup setup)
        {
            return SystemFieldTypeId(setup) ?? CodeOf(setup.Key);
        }

        /// <summary>
        /// Stores the system fields of address-book entries that no read has stored yet.
        /// </summary>
        internal void StoreEntrySystemFields()
        {
            foreach (string name in EntrySystemFields)
                if (string.IsNullOrEmpty(Store.GetInfo(SystemSetupInfo + name)))
                    SystemTable(name);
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
        /// with no parentKey (or a new record's), every field of every kind of record and the system fields.
        /// </summary>
        public override UdfDefinitionList ReadUdfDefinitionList(string sParentKey, string sFieldKey = null)
        {
            if (MxKey.NewKindOf(sParentKey) != null)
                sParentKey = null;
            if (string.IsNullOrEmpty(sParentKey))
                StoreSystemFields();
            return base.ReadUdfDefinitionList(sParentKey, sFieldKey);
        }
    }
}
