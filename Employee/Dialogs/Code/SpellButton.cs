using Karamasoft.WebControls.UltimateSpell;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    /// <summary>The spell button of the tabbed dialogs' toolbars.</summary>
    public static class SpellButton
    {
        /// <summary>A new spell button of the dialog; the dialog adds it to its toolbar.</summary>
        public static UltimateSpell InitSpellButton(this MaxTabbedDialog dialog)
        {
            UltimateSpell spell = new UltimateSpell();
            spell.ID = "spell";
            return spell;
        }
    }
}
