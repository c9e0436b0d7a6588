using System;

// What the Wireless portal's note pages read that the rest of the library doesn't give.
namespace Valraria.Data
{
    public partial class OptionAccess
    {
        /// <summary>
        /// The name of a kind of note, as the note-type list shows it; null for a number the list doesn't have. A note
        /// keeps it as its TypeName when it is stored.
        /// </summary>
        internal static string NoteTypeName(int type)
        {
            string name;
            return NoteTypes.TryGetValue(type, out name) ? name : null;
        }
    }
}
