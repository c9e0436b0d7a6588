using System;
using System.Collections;
using System.Resources;
using System.Web;
using Valraria.Data;

namespace RenvaZa
{
    /// <summary>
    /// The parts of the program whose strings an address book can customize; the name of a
    /// member is the module (CustomizationString.CustomizationType) of its customized strings.
    /// </summary>
    public enum CustomizationModuleType
    {
        Employee,
        Calendar,
        Customer,
        CustomerPublishingCenter,
        PartnerPublishingCenter,
        portal_core,
        Wireless,
        WIRELESS_EDITION,
        MWA,
        CorporateCustomization
    }

    /// <summary>
    /// The strings a portal shows. GetString(id, key) gives the address book's customized string
    /// for key when InitAddressBookCustomizedStrings found one for this manager's module, else the
    /// entry of the portal's own string table, else that of the shared table, else the key itself.
    /// The id names the string table the caller means (NA_ID: none in particular); keys are unique
    /// across the tables, so the key alone finds the string.
    /// </summary>
    public class StrResourceMgr
    {
        public const int NA_ID = -1;

        public enum StringTable
        {
            COMMON = 1
        }

        public enum Library
        {
            LIBRARY_EXTERNAL = 2
        }

        public struct Folder
        {
            public const int GENERAL = 3;
            public const int FLDNAMES = 4;
        }

        private CustomizationModuleType m_Module;
        private ResourceManager m_SharedTable;
        private ResourceManager m_PortalTable;
        private Hashtable m_CustomizedStrings = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public StrResourceMgr(CustomizationModuleType module, ResourceManager sharedTable, ResourceManager portalTable, HttpContext context)
        {
            m_Module = module;
            m_SharedTable = sharedTable;
            m_PortalTable = portalTable;
        }

        /// <summary>
        /// Loads the address book's customized strings of this manager's module: of each
        /// customization in number order, the first with a value for a resource gives it.
        /// </summary>
        public void InitAddressBookCustomizedStrings(AddressBookMaster master, string loginString)
        {
            Hashtable strings = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (Customization customization in master.ReadCustomizationList(loginString))
            {
                foreach (CustomizationString s in master.ReadCustomizationStringList(customization.CustomizationId, m_Module.ToString(), loginString))
                {
                    if (!String.IsNullOrEmpty(s.ResourceId) && !String.IsNullOrEmpty(s.Value) && !strings.ContainsKey(s.ResourceId))
                        strings.Add(s.ResourceId, s.Value);
                }
            }
            m_CustomizedStrings = strings;
        }

        public string GetString(string key)
        {
            return GetString(NA_ID, key);
        }

        public string GetString(int id, string key)
        {
            if (String.IsNullOrEmpty(key))
                return String.Empty;
            string s = (string)m_CustomizedStrings[key];
            if (s != null)
                return s;
            if (m_PortalTable != null)
                s = m_PortalTable.GetString(key);
            if (s == null && m_SharedTable != null)
                s = m_SharedTable.GetString(key);
            return s ?? key;
        }
    }

    /// <summary>
    /// String table numbers some callers pass to StrResourceMgr.GetString.
    /// </summary>
    public enum StrTableId
    {
        MISCELLANEOUS_STRINGS_TABLE = 5
    }

    /// <summary>
    /// ALL: a string of any table (StrResourceMgr.NA_ID).
    /// </summary>
    public struct StringFilters
    {
        public const int ALL = StrResourceMgr.NA_ID;
    }

    /// <summary>
    /// The note types the portals give the notes they write themselves.
    /// </summary>
    public enum NoteActivityPredefinedType
    {
        LogOn = 1
    }
}
