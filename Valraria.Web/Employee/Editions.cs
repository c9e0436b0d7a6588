/*
 * Works out the installed product edition from an integer under a LocalMachine registry key. It
 * caches the result in the session under "_ValrariaEdition" and in one static field that all
 * callers share. Each feature check calls getEdition and then tests the static field rather than
 * getEdition's return value, so the answer is whatever was last stored there. Territory management
 * and campaign fax/print need an Enterprise edition. Reporter and Windows authentication need a
 * Professional or Enterprise edition. The knowledge base is also turned on by a separate registry
 * value.
 */
using System;
using System.Data;
using System.Security.Principal;
using System.Web;
using Valraria;
using Microsoft.Win32;

namespace Valraria.Employee 
{
	/// <summary>
	/// Summary description for Editions.
	/// </summary>
    public class Editions
    {

        /// <summary>
        /// Registry "Installation Type" values, each mapped one-to-one onto an eEditions member by
        /// getEditionFromReg.
        /// </summary>
        private const int ED_STD_SERV = 60;
        private const int ED_STD_CLIENT = 61;
        private const int ED_PRO_SERV = 40;
        private const int ED_PRO_CLIENT = 41;
        private const int ED_ENT_SERV = 50;
        private const int ED_ENT_CLIENT = 51;

        private const string REG_KEY_PATH = @"SOFTWARE\Valraria Software\Valraria\Settings";
        private const string REG_KEY_NAME = "Installation Type";
        private const string KB_KEY_NAME = "KB Type";
        /// <summary>
        /// When "KB Type" equals this value, the knowledge base counts as available whatever the
        /// edition.
        /// </summary>
        private const int KB_AVAILABLE_VALUE = 106;

        /// <summary>
        /// The last three members take implicit values that follow EdEnterpriseClient (51), so they
        /// are 52, 53 and 54; getEditionFromReg never returns them.
        /// </summary>
        public enum eEditions
        {
            EdNone = -1,
            EdStandardServer = ED_STD_SERV,
            EdStandardClient = ED_STD_CLIENT,
            EdProfessionalServer = ED_PRO_SERV,
            EdProfessionalClient = ED_PRO_CLIENT,
            EdEnterpriseServer = ED_ENT_SERV,
            EdEnterpriseClient = ED_ENT_CLIENT,
            DesktopAssistantValrariaDB, DesktopAssistantSQLServerDB, BUSINESS
        };

        /// <summary>
        /// This field is static, so it is shared by every session and request, not kept per user.
        /// </summary>
        private static eEditions m_CurrentEdition = eEditions.EdNone;

        public static eEditions getEdition(System.Web.SessionState.HttpSessionState aSession)
        {
            try
            {
                // A missing value, an empty string or EdNone in the session forces a registry
                // read. Because EdNone counts as unset, an install with no recognised edition
                // reads the registry again on every call. A session value of some other type makes
                // the cast throw, and the catch below handles it.
                if ((aSession["_ValrariaEdition"] == null) || aSession["_ValrariaEdition"].Equals("") || ((eEditions)aSession["_ValrariaEdition"] == eEditions.EdNone))
                {
                    m_CurrentEdition = getEditionFromReg();
                    aSession["_ValrariaEdition"] = m_CurrentEdition;
                }
                else //session variable is populated
                {
                    m_CurrentEdition = (eEditions)aSession["_ValrariaEdition"];
                }
            }
            catch (Exception)
            {
                // This path leaves the static field unchanged, so the feature checks that follow
                // still see the earlier value.
                return eEditions.EdNone;
            }

            return m_CurrentEdition;
        }

        private static eEditions getEditionFromReg()
        {
            try
            {
                // The key is opened read-only. A missing key gives null, which falls through to
                // EdNone.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(REG_KEY_PATH, false);
                if (key != null)
                {
                    if (key.GetValue(REG_KEY_NAME) != null)
                    {
                        // The value is turned into a string and parsed, so a stored 41 maps to
                        // EdProfessionalClient. A non-numeric value throws and is caught below as
                        // EdNone, and any unlisted number also gives EdNone.
                        switch (int.Parse(key.GetValue(REG_KEY_NAME).ToString()))
                        {
                            case ED_PRO_SERV:
                                return eEditions.EdProfessionalServer;
                            case ED_PRO_CLIENT:
                                return eEditions.EdProfessionalClient;
                            case ED_ENT_SERV:
                                return eEditions.EdEnterpriseServer;
                            case ED_ENT_CLIENT:
                                return eEditions.EdEnterpriseClient;
                            case ED_STD_SERV:
                                return eEditions.EdStandardServer;
                            case ED_STD_CLIENT:
                                return eEditions.EdStandardClient;
                            default:
                                return eEditions.EdNone;
                        }
                    }
                    return eEditions.EdNone;
                }
                return eEditions.EdNone;
            }
            catch (Exception)
            {
                return eEditions.EdNone;
            }
        }

        public static bool isTerritoryManagementAvailable(System.Web.SessionState.HttpSessionState aSession)
        {
            getEdition(aSession);
            if ((m_CurrentEdition == eEditions.EdEnterpriseServer) || (m_CurrentEdition == eEditions.EdEnterpriseClient))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The knowledge base registry check runs first and outside any try block. A non-numeric
        /// "KB Type" throws from int.Parse to the caller, and the value 106 returns true before the
        /// edition is looked at.
        /// </summary>
        public static bool isKnowledgeBaseAvailable(System.Web.SessionState.HttpSessionState aSession)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(REG_KEY_PATH, false);
            if (key != null)
            {
                if (key.GetValue(KB_KEY_NAME) != null)
                {
                    int value = int.Parse(key.GetValue(KB_KEY_NAME).ToString());
                    if (value == KB_AVAILABLE_VALUE)
                    {
                        return true;
                    }
                }
            }

            // Without the knowledge base flag, only an Enterprise edition turns the knowledge base
            // on.
            getEdition(aSession);
            if ((m_CurrentEdition == eEditions.EdEnterpriseServer) || (m_CurrentEdition == eEditions.EdEnterpriseClient))
            {
                return true;
            }
            return false;
        }

        public static bool isCampaignFaxPrintAvailable(System.Web.SessionState.HttpSessionState aSession)
        {
            getEdition(aSession);
            if ((m_CurrentEdition == eEditions.EdEnterpriseServer) || (m_CurrentEdition == eEditions.EdEnterpriseClient))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Standard editions and EdNone give false here; only Professional and Enterprise pass.
        /// </summary>
        public static bool isReporterAvailable(System.Web.SessionState.HttpSessionState aSession)
        {
            getEdition(aSession);
            if ((m_CurrentEdition == eEditions.EdProfessionalClient) || (m_CurrentEdition == eEditions.EdProfessionalServer) || (m_CurrentEdition == eEditions.EdEnterpriseClient) || (m_CurrentEdition == eEditions.EdEnterpriseServer))
            {
                return true;
            }
            return false;
        }

        public static bool isWindowsAuthenticationAvailable(System.Web.SessionState.HttpSessionState aSession)
        {
            getEdition(aSession);
            if ((m_CurrentEdition == eEditions.EdProfessionalClient) || (m_CurrentEdition == eEditions.EdProfessionalServer) || (m_CurrentEdition == eEditions.EdEnterpriseClient) || (m_CurrentEdition == eEditions.EdEnterpriseServer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every member is static, so an instance holds no state.
        /// </summary>
        public Editions()
        {
        }
    }
}
