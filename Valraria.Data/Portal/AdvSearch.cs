using System;
using System.Collections.Generic;

// What the Employee portal's advanced search dialogs call that the rest of the library doesn't have.
namespace Valraria.Data
{
    /// <summary>A search string that a walker of search strings can't read (MxSearchString.SetFiltersGeneric raises it).</summary>
    [Serializable]
    public class MxProcessSearchStringException : MxException
    {
        public MxProcessSearchStringException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class OptionAccess
    {
        // The option list of a document's Category: the document-category system table of the kind of record the
        // document is under (iVariable: 1 address-book entry, 2 case, 3 opportunity, as for notes). The choices'
        // values are the category names that the field holds.
        internal const int DocumentCategoryList = 22107;

        private static readonly Dictionary<int, string> DocumentCategoryTables = new Dictionary<int, string>
        {
            { 1, "AbEntryDocumentCategory" }, { 2, "CSCaseDocumentCategory" }, { 3, "OpportunityDocumentCategory" },
        };

        /// <summary>
        /// The choices of a document's category for a document under that kind of record, none for another kind;
        /// null when the list is no document category's. For a new document inactive choices are left out; for a
        /// stored one the current category stays among them.
        /// </summary>
        internal OptionList DocumentCategoryOptions(int iOptionListId, string sFieldValue, int iVariable, bool bNewRecord)
        {
            if (iOptionListId != DocumentCategoryList)
                return null;
            OptionList list = new OptionList();
            string table;
            string tableKey = DocumentCategoryTables.TryGetValue(iVariable, out table) ? Store.GetInfo(UdfAccess.SystemSetupInfo + table) : null;
            if (string.IsNullOrEmpty(tableKey))
                return list;
            foreach (UdfSetupTableItem item in new UdfAccess(Session).ItemsOf(tableKey))
            {
                if (item.IsInactive.Value && (bNewRecord || item.Name.Value != sFieldValue))
                    continue;
                Option option = UdfAccess.ItemOption(item);
                option.FieldValue = item.Name.Value;
                option.OptionListId = iOptionListId;
                list.Add(option);
            }
            return list;
        }
    }
}
