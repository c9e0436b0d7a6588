/*
 * Holds one mobile Link for an AbEntry row; the constructor creates a blank Link and does not read
 * the entry it receives.
 */
using System.Web.UI.MobileControls;

using RenvaZa;
using Valraria.Data;

namespace Valraria.Wireless.Content.ABook
{
    public class AbEntryRow
    {
        #region Member Variables

        public Link entryLink;

        #endregion

        #region Constructors

        public AbEntryRow(AbEntry entry)
        {
            entryLink = new Link();
        }

        #endregion
    }
}
