using System.Collections.Generic;

namespace BrileDor
{
    /// <summary>
    /// The dashboard generator that the portals keep in application state ("DashboardAssembly")
    /// and share between requests: one page generator per page type, database and user, whose
    /// indicator images the portal's image page (Image.aspx) then serves by runtime ID.
    /// </summary>
    public class MaxDashboards
    {
        // The callers' page type numbers: the mobile pages pass 2, and the image page beside them
        // serves only images of mobile dashboards (DashboardType=mobile).
        private static readonly DashboardPageType[] PageTypes =
        {
            DashboardPageType.DSPType_WebAccess,
            DashboardPageType.DSPType_WindowsClient,
            DashboardPageType.DSPType_MobileDevice,
            DashboardPageType.DSPType_VistaGadget,
        };

        private readonly Dictionary<string, DSPGenerator> m_mapGenerators = new Dictionary<string, DSPGenerator>();
        private string m_sImgBaseRefURL = "";

        public void SetImgBaseRefURL(string s)
        {
            m_sImgBaseRefURL = s;
        }

        /// <summary>
        /// The HTML of the user's dashboard sDashboardID (the last one viewed, or the first, when
        /// empty), or of the error that stopped it.
        /// </summary>
        public string GetDashboardPage(int nType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters)
        {
            lock (m_mapGenerators)
            {
                DSPGenerator gen = Generator(nType, sDB, sUserID);
                gen.SetImgBaseRefURL(m_sImgBaseRefURL);
                return gen.GetDashboardPage(PageType(nType), sDB, sUserID, sPassword, sDashboardID, sParameters);
            }
        }

        /// <summary>
        /// The dashboards (ID, name) the last GetDashboardPage found for the user.
        /// </summary>
        public List<KeyValuePair<string, string>> GetListOfDashboards(int nType, string sDB, string sUserID)
        {
            lock (m_mapGenerators)
                return Generator(nType, sDB, sUserID).GetListOfDashboards();
        }

        public string GetCurrentDashboardID(int nType, string sDB, string sUserID)
        {
            lock (m_mapGenerators)
                return Generator(nType, sDB, sUserID).GetCurrentDashboardID();
        }

        /// <summary>
        /// The JPEG of an indicator of the user's dashboard; null when there is none of that ID.
        /// </summary>
        public byte[] GetIndicatorImgBytesStream(int nType, string sDB, string sUserID, string sRuntimeID)
        {
            lock (m_mapGenerators)
                return Generator(nType, sDB, sUserID).GetImgBytesStream(sUserID, sRuntimeID);
        }

        private DSPGenerator Generator(int nType, string sDB, string sUserID)
        {
            string key = nType + "|" + sDB + "|" + sUserID;
            DSPGenerator gen;
            if (!m_mapGenerators.TryGetValue(key, out gen))
            {
                gen = new DSPGenerator();
                m_mapGenerators[key] = gen;
            }
            return gen;
        }

        private static DashboardPageType PageType(int nType)
        {
            return nType >= 0 && nType < PageTypes.Length ? PageTypes[nType] : DashboardPageType.DSPType_WindowsClient;
        }
    }
}
