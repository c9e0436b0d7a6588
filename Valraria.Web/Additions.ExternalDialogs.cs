using System;
using Valraria.Data;
using Valraria.Web.UI.ContactList;

// What the External portal's tabbed dialogs call of the shared web classes that the rest of
// Valraria.Web doesn't have.
namespace Valraria.Web.UI
{
    public partial class MaxTabbedAbDialog
    {
        /// <summary>The list of the company's contacts beside the tabs (declared by the page's markup).</summary>
        protected MaxContactList ContactList;

        /// <summary>Rereads the current entry from the address book, dropping what was not saved.</summary>
        public void UpdateCurrentEntry()
        {
            if (CurrentEntry != null && !string.IsNullOrEmpty(CurrentEntry.Key))
                CurrentEntry = ReadEntry(CurrentEntry.Key);
        }
    }
}
