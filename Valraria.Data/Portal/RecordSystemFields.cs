using System;
using System.Collections.Generic;
using System.Linq;

// The product (60028) and category (60025) system fields as fields of a stored case or appointment: the case keeps
// them as its ProductName/Product and CategoryName/Category, an appointment as its product and category links. An
// address-book entry's system fields (59900 Exchange distribution, 60030 category, 60031 do not solicit by) are its
// detail fields, as the confidence rating (60045) is an opportunity's, their items chosen as any table field's.
namespace Valraria.Data
{
    public partial class UdfAccess
    {
        private static readonly int[] EntrySystemFieldTypeIds = { (int)MxUDF.MXUDF_AB_MXEX_DIST, (int)MxUDF.MXUDF_AB_CATEGORY, (int)MxUDF.MXUDF_AB_DONOTCONTACT };

        private static bool IsRecordSystemField(UdfSetup setup, MxAbObject record)
        {
            int typeId = SystemFieldTypeId(setup) ?? 0;
            return record is AbEntry ? EntrySystemFieldTypeIds.Contains(typeId) : record is Opportunity && typeId == Opportunity.ConfidenceRatingUdf;
        }

        private static bool IsProductOrCategory(UdfSetup setup, MxAbObject record)
        {
            int? typeId = SystemFieldTypeId(setup);
            return (record is CSCase || record is Appointment) && (typeId == UdfDefinition.tidPROD_UDF || typeId == UdfDefinition.tidCATEGORY_UDF);
        }

        /// <summary>
        /// For a detail-field read of a case or appointment, adds its product and category fields, with the items it has.
        /// </summary>
        private void AddProductAndCategory(MxAbObject record, UdfDefinitionList list)
        {
            if (!(this is DetailFieldAccess) || !(record is CSCase || record is Appointment))
                return;
            StoreSystemFields();
            foreach (UdfDefinition definition in Definitions(null, s => IsProductOrCategory(s, record)))
            {
                bool product = definition.TypeId == UdfDefinition.tidPROD_UDF;
                CSCase oCase = record as CSCase;
                IEnumerable<string> names = oCase == null ? new string[0]
                    : ((product ? oCase.ProductName.Value : oCase.CategoryName.Value) ?? "").Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                List<string> linked = oCase != null ? new List<string>()
                    : Store.Linked(product ? AppointmentAccess.ProductLink : AppointmentAccess.CategoryLink, record.Key, null);
                foreach (Option item in definition.Items)
                    if (linked.Contains(item.Key) || names.Contains(item.DisplayValue))
                        ((MxTable)definition.Field).Items.Add(item);
                list.Add(definition);
            }
        }

        /// <summary>
        /// Writes the product or category field of a case or appointment on the record; false for any other field.
        /// </summary>
        private bool WriteProductOrCategory(UdfSetup setup, MxField field, MxAbObject record)
        {
            if (!IsProductOrCategory(setup, record))
                return false;
            MxTable table = field as MxTable;
            if (table == null)
                throw WrongField(setup, field);
            List<UdfSetupTableItem> items = ItemsOf(setup.Key);
            List<UdfSetupTableItem> chosen = table.Items.Cast<Option>().Select(o => items.FirstOrDefault(i => i.Key == o.Key || i.Key == o.FieldValue
                || (!string.IsNullOrEmpty(o.DisplayValue) && string.Equals(i.Name.Value, o.DisplayValue, StringComparison.OrdinalIgnoreCase))))
                .Where(i => i != null).Distinct().ToList();
            bool product = SystemFieldTypeId(setup) == UdfDefinition.tidPROD_UDF;
            CSCase oCase = record as CSCase;
            if (oCase != null)
            {
                (product ? oCase.ProductName : oCase.CategoryName).Value = string.Join(", ", chosen.Select(i => i.Name.Value));
                (product ? oCase.Product : oCase.Category).Value = chosen.Count == 0 ? 0 : CSCaseAccess.StatusId(chosen[0]);
                UpdateObject(oCase);
                return true;
            }
            string kind = product ? AppointmentAccess.ProductLink : AppointmentAccess.CategoryLink;
            foreach (string old in Store.Linked(kind, record.Key, null))
                Store.Unlink(kind, record.Key, old);
            foreach (UdfSetupTableItem item in chosen)
                Store.Link(kind, record.Key, item.Key);
            return true;
        }
    }
}
