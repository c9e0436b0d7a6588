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
        /// The choices of a document's category, as NoteCategoryOptions gives a note's; null when the list is no
        /// document category's.
        /// </summary>
        internal OptionList DocumentCategoryOptions(int iOptionListId, string sFieldValue, int iRecordKind, bool bNewRecord)
        {
            return iOptionListId == DocumentCategoryList ? CategoryOptions(DocumentCategoryTables, iOptionListId, sFieldValue, iRecordKind, bNewRecord) : null;
        }
    }
}
