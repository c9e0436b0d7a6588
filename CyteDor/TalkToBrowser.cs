using Microsoft.Win32;

namespace CyteDor
{
    /// <summary>
    /// The portal the user works in: its address (e.g. http://127.0.0.1:8080/Employee) and the login
    /// string of the user's session there, the add-in's settings PortalURL and LoginString.
    /// </summary>
    static class TalkToBrowser
    {
        private const string m_sRegKeyName = @"Software\Valraria Software\Valraria\Modules\CyteDor";

        public static string GetURL()
        {
            return Setting("PortalURL").TrimEnd('/');
        }

        public static string GetLogin()
        {
            return Setting("LoginString");
        }

        private static string Setting(string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(m_sRegKeyName))
                return k == null ? "" : k.GetValue(name, "") as string ?? "";
        }
    }
}
