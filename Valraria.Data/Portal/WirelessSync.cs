using System;
using System.Collections.Generic;
using System.Globalization;

// What the Wireless portal's synchronization options (MaxMobile pages) call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class OptionAccess
    {
        // The option list of a note's Type: the kinds of note that are made. A plain note is Manual (it alone has a
        // category); a printed letter is noted by the merge service; a sent e-mail by EmailAccess. The portals offer
        // "Other" (type 11) themselves.
        internal const int NoteTypeList = 22108;

        private static readonly Dictionary<int, string> NoteTypes = new Dictionary<int, string>
        {
            { Note.NoteType.NOTE, "Manual" }, { 1, "Letter printed" }, { EmailAccess.EmailNoteType, EmailAccess.EmailNoteTypeName },
        };

        /// <summary>
        /// The kinds of note, each with its number as value; null when the list is no note type's. Notes under an
        /// address-book entry, a case or an opportunity (iVariable 1, 2, 3) are of the same kinds.
        /// </summary>
        internal OptionList NoteTypeOptions(int iOptionListId)
        {
            if (iOptionListId != NoteTypeList)
                return null;
            OptionList list = new OptionList();
            foreach (KeyValuePair<int, string> type in NoteTypes)
            {
                Option option = NewOption(type.Key.ToString(CultureInfo.InvariantCulture), type.Value);
                option.OptionListId = iOptionListId;
                list.Add(option);
            }
            return list;
        }
    }
}
