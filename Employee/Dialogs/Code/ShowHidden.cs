using Valraria.Data;

namespace Valraria.Employee
{
    /// <summary>
    /// Whether a search dialog shows hidden fields and items: the user's preference "ShowHidden_" and the
    /// dialog's name (SEARCH_FLD, SEARCH_ITM), 1 for shown.
    /// </summary>
    public static class ShowHiddenPreference
    {
        private const string Prefix = "ShowHidden_";

        public static bool SetShowHidden(this Common common, string sName, Preferences prefs)
        {
            ConfigSetting setting = prefs.GetSetting(Prefix + sName);
            return setting != null && setting.IntegerValue.Value == 1;
        }

        public static void SaveShowHidden(this Common common, AddressBookMaster master, string loginString, string sName, Preferences prefs, bool bShowHidden)
        {
            prefs.SetSetting(Prefix + sName, bShowHidden ? 1 : 0);
            prefs.Save(master, loginString);
        }
    }
}
