/*
 * Builds HTML dashboard pages for one or more users. Open logs a user into a workspace through an
 * MaAccess host. It caches that user's login string, DSN and a fresh ImgGenerator, and reloads
 * indicator names, descriptions and click-through links from the matrix templates in the library.
 * GetDashboardPage calls Open, then logs in to the dashboard host over HTTP with an encrypted
 * password and requests the values of all indicators, which it pushes into the generators. It then
 * reads the dashboard INI the user may view, splits it into IndicatorImg sections on that user's
 * generator, and fills a web or mobile page template. Login state is keyed by user ID and
 * dashboard layout by dashboard ID, so a user's Open must succeed before the later steps find
 * their entries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

using System.Drawing.Imaging;
using System.Runtime.Remoting.Messaging;

using System.Security.Cryptography.X509Certificates;

using System.Net;

using MaConfigLib;

namespace BrileDor
{
    /// <summary>
    /// Chooses the config key, the page layout and the click-through set for a dashboard; the
    /// values start at zero and rise by one.
    /// </summary>
    public enum DashboardPageType
    {
        DSPType_WebAccess = 0,
        DSPType_MobileDevice,
        DSPType_WindowsClient,
        DSPType_VistaGadget,
    }

    /// <summary>
    /// One instance can serve several users, because the login, DSN, generator and status maps are
    /// keyed by user ID. The indicator metadata, the dashboard list and the page type are shared
    /// fields, and the latest Open or dashboard load overwrites them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("BrileDor.DSPGenerator")]
    [ComVisible(true)]
    [Guid("564728E3-1578-4efb-8C0B-C0F14DEEAD16")]
    public class DSPGenerator : IDSPGenerator
    {
        /// <summary>
        /// Set by GetDashboardINIFromDB; GenerateHTMLCode uses it to pick the layout, and it is
        /// passed to ImgGenerator.GenerateHTMLPage.
        /// </summary>
        DashboardPageType m_eDashboardPageType = DashboardPageType.DSPType_WindowsClient;

        /// <summary>
        /// Login string that DBLoginCheck returns, keyed by user ID; GetDashboardINIFromDB passes
        /// it to every CreateObject call.
        /// </summary>
        SortedList<String, String> m_mapLoginStrings = new SortedList<String, String>();
        /// <summary>
        /// Full connection string built in Open, including the PWD value, keyed by user ID;
        /// GetDashboardINIFromDB passes it to host.Init.
        /// </summary>
        SortedList<String, String> m_mapDSNs = new SortedList<String, String>();

        /// <summary>
        /// One ImgGenerator per user ID; Open closes and replaces any existing one, and Close
        /// closes them all.
        /// </summary>
        SortedList<String, ImgGenerator> m_mapImgGenerators = new SortedList<String, ImgGenerator>();
        /// <summary>
        /// Latest status text per user ID, including "Login Success.", so GetLastErrorMsg can
        /// return a success message as well as a failure.
        /// </summary>
        SortedList<String, String> m_mapErrors = new SortedList<String, String>();

        /// <summary>
        /// Dashboard ID mapped to (indicator ID, display order) pairs, sorted in ascending order
        /// and rebuilt on each LoadDashboardFromINI.
        /// </summary>
        SortedList<String, List<KeyValuePair<String, Int64>>> m_listDashboard2DisplayOrder = new SortedList<String, List<KeyValuePair<String, Int64>>>();
        /// <summary>
        /// Dashboard ID mapped to indicator ID and the int value of that indicator's type, for
        /// visible indicators only.
        /// </summary>
        SortedList<String, SortedList<String, int>> m_listDashboard2IndicatorTypes = new SortedList<String, SortedList<String, int>>();

        /// <summary>
        /// Passed unchanged as the last argument of every MaHost.Init call in this class.
        /// </summary>
        String sHIDDENMAACCESSPWD = "<MAACCESS_PASSWORD>";

        String m_sCurrentDashboardURL = "";
        String m_sCurrentDashboardHost = "";

        /// <summary>
        /// (Item_Id, Name) of every dashboard template the user may see, sorted by name and
        /// rendered as select options.
        /// </summary>
        List<KeyValuePair<String, String>> m_listDashboards = new List<KeyValuePair<String, String>>();

        /// <summary>
        /// These four maps are keyed by library Item_Id and filled in Open from matrix templates;
        /// each IndicatorImg built in LoadDashboardFromINI receives them.
        /// </summary>
        SortedList<String, String> m_mapIndicatorNames = new SortedList<String, String>();
        SortedList<String, String> m_mapIndicatorDescs = new SortedList<String, String>();
        SortedList<String, String> m_mapIndicatorClickThrus = new SortedList<String, String>();
        SortedList<String, String> m_mapIndicatorClickThruMobiles = new SortedList<String, String>();

        /// <summary>
        /// Last value-pair string given to SetIndicatorValues; LoadDashboardFromINI reapplies it
        /// after it closes the generator.
        /// </summary>
        String m_sLastValuePairs = "";
        /// <summary>
        /// Set together with m_eDashboardPageType and handed to each IndicatorImg as its dashboard
        /// type.
        /// </summary>
        DashboardPageType m_eDashboardType = DashboardPageType.DSPType_WindowsClient;
        String m_sCurrentDashboardID = "";
        /// <summary>
        /// Copied into each ImgGenerator only when Open creates it, so it must be set before Open
        /// to apply.
        /// </summary>
        String m_sImgBaseRef = "";
        /// <summary>
        /// Prefix for relative mobile click-throughs; Open applies it while it reads templates, so
        /// it must be set before Open.
        /// </summary>
        String m_sClickThruMobileBaseRef = "";

        /// <summary>
        /// Fields start at their defaults; set both base references before calling Open.
        /// </summary>
        public DSPGenerator()
        {
        }

        /// <summary>
        /// Each value is a distinct bit, so several can be set in the status word from
        /// CheckForLoginAccess; only the two version bits are tested here.
        /// </summary>
        private enum DBLoginStatus
        {
            dsDefaultDbStatus = 0x0,
            dsAdminPriv = 0x1,
            dsEnticeDbExists = 0x2,
            dsValidEnticeUserOrAdmin = 0x4,
            dsDsnAlreadyExists = 0x8,
            dsDbVersionIsTooSmall = 0x10,
            dsDbVersionIsTooLarge = 0x20,
            dsEnterpriseSqlDb = 0x40,
            dsDbIsEmpty = 0x80,
            dsDbVersionIsEntice3 = 0x100,
            dsUserDisabled = 0x200,
            dsMaxAdminPriv = 0x400,
            dsMaxSecurityAdmin = 0x800,
            dsSQLPasswordExpired = 0x1000,
            dsSQLPasswordMustChange = 0x2000,
            dsDbVersionMax9orLater = 0x4000,
            dsDbOwner = 0x8000,
        }

        /// <summary>
        /// Codes written to Library.Item_Type to restrict Select; only 5 (matrix templates) and 6
        /// (dashboard templates) are used here.
        /// </summary>
        private enum MaAccessLibrayItemType
        {
            Attachment = 0,
            Template = 1,
            Attachment_In_Library = 2,
            Template_In_Library = 3,
            Temporary_Attachment = 4,
            KeyIndicator_Mattrix_Template = 5,
            KeyIndicator_DeshBoard_Template = 6,
            Template_CS_Notify_Customer = 7,
            Template_CS_Notify_User = 8,
        }

        /// <summary>
        /// Empty until GetDashboardPage renders a dashboard successfully; a failed render leaves
        /// the previous ID in place.
        /// </summary>
        public string GetCurrentDashboardID()
        {
            return m_sCurrentDashboardID;
        }

        public void SetImgBaseRefURL(String s)
        {
            m_sImgBaseRef = s;
        }

        public void SetClickThruMobileBaseRef(String s)
        {
            m_sClickThruMobileBaseRef = s;
        }

        /// <summary>
        /// Returns the live list, so the next GetDashboardINIFromDB call clears and refills what
        /// the caller holds.
        /// </summary>
        public List<KeyValuePair<String, String>> GetListOfDashboards()
        {
            return m_listDashboards;
        }

        public String GetImgBaseRef()
        {
            return m_sImgBaseRef;
        }

        //Functions
        public Boolean Open(String sDB, String sUID, String sPWD, out String sServer, out String sRet)
        {
            // True only when CheckForLoginAccess passes, neither version bit is set, DBLoginCheck
            // passes and its token is a string. sServer stays "NOSERVER" when DB_SERVER is
            // missing, and sRet always carries the text for the caller.
            Boolean bRet = false;

            Boolean bUseNTAuthentication = false;
            sServer = "NOSERVER";
            sRet = "";

            MaAccessLib.MaHost host = new MaAccessLib.MaHostClass();

            MaConfigLib.MaConfig config = new MaConfigLib.MaConfigClass();
            if (config != null)
            {
                // Each key is read under an empty group and the workspace name sDB.
                config.Reset();

                String sGroup = "";
                String sValue = "";
                String sKey = "USE_NT_AUTHENTICATION";
                // NT authentication is on only for "yes" in any letter case; then an empty UID and
                // PWD go to CheckForLoginAccess, while the DSN still carries both with
                // Trusted_Connection=yes.
                if (config.GetConfigString(sGroup, sDB, sKey, out sValue) == true &&
                    sValue.ToLower().CompareTo("yes") == 0)
                {
                    bUseNTAuthentication = true;
                }

                sKey = "DB_SERVER";
                if (config.GetConfigString(sGroup, sDB, sKey, out sValue) == true)
                {
                    sServer = sValue;
                }


                sKey = "KIND_SERVER_HOST";
                // A missing host fails Open before any database login is tried, because the later
                // HTTP requests cannot be built without it.
                if (config.GetConfigString(sGroup, sDB, sKey, out sValue) == true
                    && sValue != null && sValue.Length > 0)
                {
                    m_sCurrentDashboardHost = sValue;
                    m_sCurrentDashboardURL = string.Format("http://{0}/Kind/Kind.dll?", sValue);
                }
                else
                {
                    sRet = "Dashboard host server setting is missing, please see Administrator.";
                    return bRet;
                }

                config.Reset();
                config = null;
            }

            if (host != null)
            {
                String sValuePairs = "";
                Object oVersion = 0; // C#, when working with variants, requires this intial value to be 'Object'

                Object oOut = 0;
                Object oDbVersion = 0;
                Object objErr;
                UInt32 wDBStatus;

                // oVersion is passed by ref, and its string form later becomes the value-pair
                // argument of host.Init.
                if (host.CheckForLoginAccess((ushort)0, sServer,
                                             bUseNTAuthentication ? "" : sUID, bUseNTAuthentication ? "" : sPWD,
                                             sDB, out wDBStatus, out oDbVersion, out objErr, ref oVersion) == true)
                {
                    // The too-small bit is tested first, so when both version bits are set the
                    // earlier-version message is used.
                    if ((wDBStatus & (UInt16)DBLoginStatus.dsDbVersionIsTooSmall) > 0)
                    {
                        sRet = "Accessing ealier version of database.";
                        m_mapErrors[sUID] = sRet;
                    }
                    else if ((wDBStatus & (UInt16)DBLoginStatus.dsDbVersionIsTooLarge) > 0)
                    {
                        sRet = "Accessing later version of database.";
                        m_mapErrors[sUID] = sRet;
                    }
                    else
                    {
                        sValuePairs = oVersion.ToString();
                        host.Init("Dashboard page generator", sValuePairs, 4, "", sHIDDENMAACCESSPWD);

                        // Example: sDB "Sales", sUID "u1", sPWD "pw" with NT off gives
                        // "DSN=MAS_Sales;UID=u1;PWD=pw;Trusted_Connection=no;".
                        String sDSN = "DSN=MAS_{0};UID={1};PWD={2};Trusted_Connection={3};";
                        sDSN = string.Format(sDSN, sDB, sUID, sPWD, bUseNTAuthentication == true ? "yes" : "no");
                        if (host.DBLoginCheck(sDSN, sUID, sPWD, out oOut) == true)
                        {
                            // C#, doesn't support 'TypeName', call GetType() to determine the generic type of the object. To determine
                            // the specific type of a generic type instance, use the typeof operator. Type names are case-sensitive.
                            if (oOut.GetType() == typeof(String))
                            {
                                // Success caches the token and DSN that GetDashboardINIFromDB
                                // needs later, then rebuilds the shared indicator metadata.
                                sRet = "Login Success.";
                                m_mapErrors[sUID] = sRet;
                                bRet = true;

                                m_mapLoginStrings[sUID] = (String)oOut;
                                m_mapDSNs[sUID] = sDSN;

                                // The maps are shared by all users, so they are emptied here, and
                                // the templates seen by the most recent Open replace any earlier
                                // entries.
                                m_mapIndicatorDescs.Clear();
                                m_mapIndicatorNames.Clear();
                                m_mapIndicatorClickThruMobiles.Clear();
                                m_mapIndicatorClickThrus.Clear();

                                String sClassName = "Library";
                                MaAccessLib.Library pTmpSLibrary = (MaAccessLib.Library)host.CreateObject(sClassName, (String)oOut);
                                if (pTmpSLibrary != null)
                                {
                                    pTmpSLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_Mattrix_Template;

                                    // Select(0) starts a cursor and GetNext advances it until it
                                    // returns false; items whose Data is not a byte array are
                                    // skipped.
                                    Boolean bOk = pTmpSLibrary.Select(0);
                                    while (bOk == true)
                                    {
                                        Object o = pTmpSLibrary.Data;
                                        if (o.GetType() == typeof(System.Byte[]))
                                        {
                                            IndicatorImg img = new IndicatorImg();
                                            // The template body is UTF-8 INI text, parsed here
                                            // only to read the name and the click-through links.
                                            String sIni = System.Text.Encoding.UTF8.GetString((byte[])o);
                                            img.LoadIniProperties(sIni);

                                            String sIndicatorName = img.GetIndicatorName();
                                            // An empty or missing name falls back to the
                                            // template's Item_Id, so every template has a display
                                            // name.
                                            if (sIndicatorName == null || sIndicatorName.Length <= 0)
                                                sIndicatorName = pTmpSLibrary.Item_Id;
                                            m_mapIndicatorNames[pTmpSLibrary.Item_Id] = sIndicatorName;

                                            // oOut now holds the description; the login token was
                                            // already stored in m_mapLoginStrings.
                                            pTmpSLibrary.GetDescription(16, out oOut);
                                            m_mapIndicatorDescs[pTmpSLibrary.Item_Id] = (String)oOut;

                                            String sClickThru = img.GetIndicatorClickThruWindowsClient();
                                            String sMobileClickThru = img.GetIndicatorClickThruMobile();
                                            if (sClickThru == null)
                                                sClickThru = "";
                                            if (sMobileClickThru == null)
                                                sMobileClickThru = "";
                                            if (sMobileClickThru.Length > 0 &&
                                                sMobileClickThru.ToLower().IndexOf("http://") != 0)
                                            {
                                                if (sMobileClickThru.Substring(0, 1) != "&")
                                                {
                                                    sMobileClickThru = "&" + sMobileClickThru;
                                                }
                                                sMobileClickThru = m_sClickThruMobileBaseRef + sMobileClickThru;
                                                sMobileClickThru = sMobileClickThru.Replace("{?USERID}", sUID);
                                            }
                                            // The Windows link is stored as written, or as "" when
                                            // null.
                                            m_mapIndicatorClickThrus[pTmpSLibrary.Item_Id] = sClickThru;
                                            m_mapIndicatorClickThruMobiles[pTmpSLibrary.Item_Id] = sMobileClickThru;
                                            img.Clear();
                                            img = null;
                                        }
                                        bOk = pTmpSLibrary.GetNext();
                                    }
                                    pTmpSLibrary = null;
                                }
                            }

                            // Runs whenever DBLoginCheck passes, even for a non-string token, so
                            // each such login gets a new generator; the old one is closed before
                            // it is removed.
                            int idx = m_mapImgGenerators.IndexOfKey(sUID);
                            if (idx >= 0)
                            {
                                ImgGenerator genTmp = m_mapImgGenerators[sUID];
                                if (genTmp != null)
                                {
                                    genTmp.Close();
                                    genTmp = null;
                                }
                                m_mapImgGenerators.Remove(sUID);
                            }

                            // The new generator has no images yet; LoadDashboardFromINI adds them.
                            ImgGenerator gen = new ImgGenerator();
                            gen.SetUserID(sUID);
                            gen.SetDB(sDB);
                            gen.SetImgBaseRefURL(GetImgBaseRef());
                            m_mapImgGenerators[sUID] = gen;
                        }
                        else
                        {
                            // The exact "PWD=<password>;" text is masked, for example "PWD=pw;"
                            // becomes "PWD=***;". This message is not stored in m_mapErrors.
                            sRet = "Failed on DBLoginCheck: " + sDSN.Replace("PWD=" + sPWD + ";", "PWD=***;");
                        }
                    }
                }
                else
                {
                    // C#, doesn't support 'TypeName', call GetType() to determine the generic type of the object. To determine
                    // the specific type of a generic type instance, use the typeof operator. Type names are case-sensitive.
                    if (objErr.GetType() == typeof(String))
                    {
                        // Only a string error object is recorded for GetLastErrorMsg; other error
                        // objects give a generic message with no map entry.
                        sRet = "Failed on CheckForLoginAccess, return error:" + objErr;
                        m_mapErrors[sUID] = sRet;
                    }
                    else
                    {
                        sRet = "Failed on CheckForLoginAccess";
                    }
                }
                host = null;
            }
            else
            {
                sRet = "Failed on initialize MaAccess or MaConfig object.";
            }

            return bRet;
        }

        /// <summary>
        /// Returns "" for a user with no recorded status.
        /// </summary>
        public String GetLastErrorMsg(String sUID)
        {
            if (m_mapErrors.ContainsKey(sUID) == true)
            {
                return m_mapErrors[sUID];
            }
            return "";
        }

        /// <summary>
        /// Closes every generator and clears the login strings, dashboard layouts and click-through
        /// maps. m_mapDSNs, m_mapErrors, indicator names and descriptions, m_listDashboards and
        /// m_sLastValuePairs keep their contents.
        /// </summary>
        public void Close()
        {
            IEnumerator<KeyValuePair<string, ImgGenerator>> it = m_mapImgGenerators.GetEnumerator();

            it.MoveNext();
            while (it.Current.Value != null)
            {
                KeyValuePair<string, ImgGenerator> current = it.Current;
                current.Value.Close();
                it.MoveNext();
            }

            m_mapImgGenerators.Clear();

            m_mapLoginStrings.Clear();

            // Each inner list is emptied before the outer map is cleared.
            IEnumerator<KeyValuePair<String, List<KeyValuePair<String, Int64>>>> it2 = m_listDashboard2DisplayOrder.GetEnumerator();
            while (it2.MoveNext() == true)
            {
                it2.Current.Value.Clear();
            }
            m_listDashboard2DisplayOrder.Clear();

            IEnumerator<KeyValuePair<String, SortedList<String, int>>> it3 = m_listDashboard2IndicatorTypes.GetEnumerator();
            while (it3.MoveNext() == true)
            {
                it3.Current.Value.Clear();
            }
            m_listDashboard2IndicatorTypes.Clear();
            m_mapIndicatorClickThrus.Clear();
            m_mapIndicatorClickThruMobiles.Clear();
        }

        /// <summary>
        /// Runtime IDs are the GUID strings assigned in LoadDashboardFromINI. The result is null
        /// when the user has no generator, as before Open or after Close.
        /// </summary>
        public Byte[] GetImgBytesStream(String sUserID, String sRuntimeID)
        {
            ImgGenerator img = null;
            if (m_mapImgGenerators.ContainsKey(sUserID) == true)
            {
                img = m_mapImgGenerators[sUserID];
            }

            if (img != null)
            {
                return img.GetIndicatorImgBytesStream(sRuntimeID);
            }
            return null;
        }

        /// <summary>
        /// Applies to every user's generator, not just one, and is kept for reuse after a reload.
        /// GetDashboardPage passes a reply whose '&amp;' separators have been turned into ';'.
        /// </summary>
        public void SetIndicatorValues(String sValuepairs)
        {
            m_sLastValuePairs = sValuepairs;
            foreach (KeyValuePair<String, ImgGenerator> gen in m_mapImgGenerators)
            {
                gen.Value.SetIndicatorValue(sValuepairs);
            }
        }

        public String GetDashboardPage(DashboardPageType eType,
                                       String sDB, String sUserID, String sPassword, String sDashboardID,
                                       String sParameters)
        {
            // Always returns HTML: the rendered dashboard, or Error_Page_HTML with [ERROR]
            // replaced. The order matters. Open caches login state and the generator, the HTTP
            // calls set indicator values, and the INI load adds images. Only after those steps is
            // the page built.
            String sRet = "";

            String sServer = "";
            if (Open(sDB, sUserID, sPassword, out sServer, out sRet) != true)
            {
                // Server, workspace and user are HTML-encoded into the message, and Open's detail
                // text follows after <BR>.
                String sErr = string.Format(Resource1.MSG_ERROR_SERVER_LOGIN_FAILED,
                    WebUtility.HtmlEncode(sServer), WebUtility.HtmlEncode(sDB), WebUtility.HtmlEncode(sUserID));
                if (sRet.Length > 0)
                {
                    sErr += "<BR>" + WebUtility.HtmlEncode(sRet);
                }

                String sHtml = Resource1.Error_Page_HTML;
                sHtml = sHtml.Replace("[ERROR]", sErr);
                return sHtml;
            }

            // Exceptions in the encryption and HTTP blocks are caught and discarded, leaving
            // sRequestURL or sResult empty, so the later steps that test their length send no
            // request or parse nothing.
            String sEncryptedPWD = "";
            String sRequestURL = "";
            String sResult = "";
            WebPCrypLib.CryptAxFo cryptor = null;
            try
            {
                cryptor = new WebPCrypLib.CryptAxFoClass();
                Object oOut = cryptor.MxEncrypt(sPassword);
                sEncryptedPWD = oOut.ToString();

                sRequestURL = string.Format("{0}EncLogin?Workspace={1}&UserID={2}&EncPWD={3}",
                    m_sCurrentDashboardURL, Uri.EscapeDataString(sDB), Uri.EscapeDataString(sUserID), Uri.EscapeDataString(sEncryptedPWD));
            }
            catch(System.Exception ex)
            {
            }

            try 
            {
                if (sRequestURL.Length > 0)
                {
                    System.Net.HttpWebRequest req = (HttpWebRequest)WebRequest.Create(sRequestURL);
                    req.Method = "GET";
                    System.Net.HttpWebResponse response = (HttpWebResponse)req.GetResponse();

                    Stream strm = response.GetResponseStream();
                    System.IO.StreamReader sr = new StreamReader(strm);
                    char[] buf = new char[256];
                    // Reads the reply in 256-character chunks until Read returns 0.
                    int count = sr.Read(buf, 0, 256);
                    while (count > 0)
                    {
                        sResult += new String(buf, 0, count);
                        count = sr.Read(buf, 0, 256);
                    }
                    sr.Close();
                    strm.Close();
                }
            }
            catch (System.Exception ex)
            {
            }

            // The reply is parsed as '&'-separated name=value pairs, and pieces without exactly
            // one '=' are ignored. Example: "SessionID=ab12&MXZResult=0" gives session "ab12" and
            // result "0".
            sResult = sResult.Replace("\r\n", "");
            String sSessionID = "";
            String sMXZResult = "";
            char[] delimiterChar = {'&'};
            char[] delimiterEqualsChar = {'='};
            foreach (String curr in sResult.Split(delimiterChar))
            {
                String[] pair = curr.Split(delimiterEqualsChar);
                if (pair.Length == 2)
                {
                    if (pair[0] == "SessionID")
                    {
                        sSessionID = pair[1];
                    }
                    else if (pair[0] == "MXZResult")
                    {
                        sMXZResult = pair[1];
                    }
                }
            }
            // QueryStatus for all indicators is requested only when MXZResult is "0" and a session
            // ID came back.
            if (sMXZResult == "0" && sSessionID.Length > 0)
            {
                sRequestURL = string.Format("{0}QueryStatus?SessionID={1}&Indicator=ALL",
                                            m_sCurrentDashboardURL, sSessionID);
            }

            try
            {
                // Cleared so the login reply is not mixed into the status reply.
                sResult = "";
                if (sRequestURL.Length > 0)
                {
                    System.Net.HttpWebRequest req = (HttpWebRequest)WebRequest.Create(sRequestURL);
                    req.Method = "GET";
                    System.Net.HttpWebResponse response = (HttpWebResponse)req.GetResponse();

                    Stream strm = response.GetResponseStream();
                    System.IO.StreamReader sr = new StreamReader(strm);
                    char[] buf = new char[256];
                    int count = sr.Read(buf, 0, 256);
                    while (count > 0)
                    {
                        sResult += new String(buf, 0, count);
                        count = sr.Read(buf, 0, 256);
                    }
                    sr.Close();
                    strm.Close();
                    if (sResult.Length > 0)
                    {
                        // Example: "A=1&B=2" becomes "A=1;B=2" before it reaches the generators;
                        // an empty reply leaves the current values unchanged.
                        sResult = sResult.Replace("\r\n", "");
                        sResult = sResult.Replace("&", ";");
                        SetIndicatorValues(sResult);
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

            String sRetDashboard = "";
            String sINI = "";
            // sDashboardID goes in as the requested ID, where empty means the last one viewed, and
            // comes back as the chosen ID; on failure sINI holds the message to show.
            if (GetDashboardINIFromDB(eType, sUserID, sDashboardID, out sDashboardID, out sINI) == true)
            {
                if (LoadDashboardFromINI(sUserID, sDashboardID, sINI) == true)
                {
                    // The current ID is updated only after a successful render.
                    sRetDashboard = GenerateHTMLCode(sDashboardID, sUserID, sParameters);
                    m_sCurrentDashboardID = sDashboardID;
                }
                else
                {
                    // LoadDashboardFromINI fails only when the user has no generator.
                    String sHtml = Resource1.Error_Page_HTML;
                    sRetDashboard = sHtml.Replace("[ERROR]", GetLastErrorMsg(sUserID));
                }
            }
            else
            {
                String sHtml = Resource1.Error_Page_HTML;
                sRetDashboard = sHtml.Replace("[ERROR]", sINI);
            }

            return sRetDashboard;
        }

        /// <summary>
        /// Checks KEYIND membership, collects the user's groups, then scans dashboard templates for
        /// the one to load. Returns true with the INI text in sOut, or false with a resource
        /// message in sOut.
        /// </summary>
        private Boolean GetDashboardINIFromDB(DashboardPageType eType, String sUserID, String sRefDashboardID, out String sRtDashboardID, out String sOut)
        {
            // Rebuilt on every call, so an early return leaves the dashboard list empty.
            m_listDashboards.Clear();

            Boolean bFoundDashboard = false;
            // Both type fields take this call's type, which LoadDashboardFromINI and
            // GenerateHTMLCode then follow.
            m_eDashboardPageType = eType;
            m_eDashboardType = eType;
            sOut = "";
            sRtDashboardID = "";

            if (m_mapLoginStrings.ContainsKey(sUserID) == false && m_mapDSNs.ContainsKey(sUserID) == false)
            {
                sOut = Resource1.MSG_ERROR_FAILED_LOAD_DASHBOARD_DB;
                return bFoundDashboard;
            }

            MaAccessLib.MaHost pTmpHost = new MaAccessLib.MaHostClass();

            String sDSN = m_mapDSNs[sUserID];
            String sLoginString = m_mapLoginStrings[sUserID];
            // A fresh host is initialised with the cached DSN rather than with the version pairs
            // used in Open.
            pTmpHost.Init("Dashboard page generator", sDSN, 4, "", sHIDDENMAACCESSPWD);

            String sClassName = "GroupMembers";
            MaAccessLib.GroupMembers pTmpSGroupMembers = (MaAccessLib.GroupMembers)
                                          pTmpHost.CreateObject(sClassName, sLoginString);

            Boolean bOk = false;
            if (pTmpSGroupMembers != null)
            {
                pTmpSGroupMembers.Clear();
                // The user must be a member of group KEYIND; otherwise the not-a-member message is
                // returned.
                pTmpSGroupMembers.Group_Id = "KEYIND";
                pTmpSGroupMembers.User_Id = sUserID;
                bOk = pTmpSGroupMembers.Select(0);
            }
            else
            {
                sOut = string.Format(Resource1.MSG_ERROR_FAILED_INIT_MAACEESS_OBJECT, sClassName);
                return bFoundDashboard;
            }

            if (bOk == false)
            {
                sOut = Resource1.MSG_ERROR_NOT_DASHBOARD_GROUP_MEMBER;
                return bFoundDashboard;
            }

            //
            // find out the dashboard belong to which users who own this dashboard right.
            //
            SortedList<String, String> mapGroupUsers = new SortedList<String, String>();
            // A second query with only User_Id set lists every group the user is in; mapGroupUsers
            // is used as a set of those group IDs.
            pTmpSGroupMembers.Clear();
            pTmpSGroupMembers.User_Id = sUserID;
            bOk = pTmpSGroupMembers.Select(0);
            while (bOk == true)
            {
                String sGrpUsr = pTmpSGroupMembers.Group_Id;
                mapGroupUsers[sGrpUsr] = sGrpUsr;
                bOk = pTmpSGroupMembers.GetNext();
            }

            if (pTmpSGroupMembers != null)
            {
                pTmpSGroupMembers = null;

            }

            sClassName = "Library";
            MaAccessLib.Library pTmpSLibrary = (MaAccessLib.Library)pTmpHost.CreateObject(sClassName, sLoginString);

            if (pTmpSLibrary == null)
            {
                sOut = Resource1.MSG_ERROR_FAILED_INIT_MAACCESS;
                return bFoundDashboard;
            }

            sClassName = "Config";
            // When CreateObject returns null here, the last-viewed dashboard is neither read nor
            // saved.
            MaAccessLib.Config pTmpMaConfig = (MaAccessLib.Config)pTmpHost.CreateObject(sClassName, sLoginString);
            String sConfigGroup = "KEY_INDICATORS";
            String sConfigKey = "LastViewDashboard";
            String sConfigValue = "KEY_INDICATORS";

            // Each page type reads and saves its own last-viewed entry; WindowsClient and any
            // other value share "WindowsLastViewDashboard".
            switch (eType)
            {
                case DashboardPageType.DSPType_MobileDevice:
                    sConfigKey = "ModbileLastViewDashboard";
                    break;
                case DashboardPageType.DSPType_WebAccess:
                    sConfigKey = "WebLastViewDashboard";
                    break;
                case DashboardPageType.DSPType_VistaGadget:
                    sConfigKey = "VSTGLastViewDashboard";
                    break;
                case DashboardPageType.DSPType_WindowsClient:
                default:
                    sConfigKey = "WindowsLastViewDashboard";
                    break;
            }

            // The stored last-viewed ID is read only when the caller gave no ID; a null result
            // becomes "".
            if (sRefDashboardID.Length <= 0 && pTmpMaConfig != null)
            {
                pTmpMaConfig.GetConfigValueStr(sConfigGroup, sUserID, sConfigValue, sConfigKey, out sRefDashboardID);
                if (sRefDashboardID == null)
                {
                    sRefDashboardID = "";
                }
            }

            // Conditions between SubFilterStart and SubFilterEnd narrow the Select; the loop below
            // still applies its own access test.
            pTmpSLibrary.Item_Type = (int)MaAccessLibrayItemType.KeyIndicator_DeshBoard_Template;
            pTmpSLibrary.SubFilterStart(false, false);
            pTmpSLibrary.Owner_Id = sUserID;
            pTmpSLibrary.Private = 0;
            pTmpSLibrary.SubFilterEnd();

            bOk = pTmpSLibrary.Select(0);
            while (bOk == true)
            {
                Object oOut;
                // A dashboard is listed when it is public, owned by the user, or owned by one of
                // the user's groups; every such dashboard is listed, but only one INI is loaded.
                if (pTmpSLibrary.Private == 0 ||
                    pTmpSLibrary.Owner_Id == sUserID || mapGroupUsers.ContainsKey(pTmpSLibrary.Owner_Id) == true)
                {
                    m_listDashboards.Add(new KeyValuePair<String, String>(pTmpSLibrary.Item_Id, pTmpSLibrary.Name));

                    if (bFoundDashboard == false)
                    {
                        // With no requested ID, the first accessible template whose Data is bytes
                        // is taken; otherwise only the matching Item_Id. Example: no ID,
                        // accessible D1 then D2 gives D1.
                        if ((sRefDashboardID.Length > 0 && pTmpSLibrary.Item_Id == sRefDashboardID) || sRefDashboardID.Length <= 0)
                        {
                            oOut = pTmpSLibrary.Data;

                            if (oOut.GetType() == typeof(System.Byte[]))
                            {
                                sOut = System.Text.Encoding.UTF8.GetString((byte[])oOut);
                                bFoundDashboard = true;
                                sRefDashboardID = pTmpSLibrary.Item_Id;
                                if (pTmpMaConfig != null)
                                {
                                    // The chosen ID is saved as last viewed, so the next call
                                    // without an ID reopens it.
                                    pTmpMaConfig.SetConfigValueStr(sConfigGroup, sUserID, sConfigValue, sConfigKey, sRefDashboardID);
                                }
                            }
                        }

                    }
                }
                bOk = pTmpSLibrary.GetNext();
            }

            // A requested ID that was not found gives the not-available message. With no ID and no
            // match, false is returned with sOut empty.
            if (sRefDashboardID.Length > 0 && bFoundDashboard == false)
            {
                pTmpSLibrary = null;
                pTmpHost = null;
                sOut = Resource1.MSG_ERROR_DASHBOARD_NOT_AVAILABLE;
                return bFoundDashboard;
            }

            // Sorts the list by display name with culture-sensitive string comparison.
            Comparison<KeyValuePair<String, String>> comp3 = new Comparison<KeyValuePair<String, String>>(myCompair);
            m_listDashboards.Sort(comp3);
            pTmpSLibrary = null;
            pTmpHost = null;
            sRtDashboardID = sRefDashboardID;
            return bFoundDashboard;
        }
        /// <summary>
        /// Splits the INI into sections, each starting at a CRLF followed by '['. Each visible
        /// section becomes an IndicatorImg on the user's generator, and the dashboard's sorted
        /// order and type map are then stored. Returns false only when the user has no generator.
        /// </summary>
        private Boolean LoadDashboardFromINI(String sUserID, String sDashboardID, String sINI)
        {
            if (m_mapImgGenerators.ContainsKey(sUserID) == false)
            {
                return false;
            }

            // Old entries for this dashboard are dropped so that a reload starts from empty.
            if (m_listDashboard2DisplayOrder.ContainsKey(sDashboardID) == true)
            {
                m_listDashboard2DisplayOrder[sDashboardID].Clear();
                m_listDashboard2DisplayOrder[sDashboardID] = null;
                m_listDashboard2DisplayOrder.Remove(sDashboardID);
            }

            if (m_listDashboard2IndicatorTypes.ContainsKey(sDashboardID) == true)
            {
                m_listDashboard2IndicatorTypes[sDashboardID].Clear();
                m_listDashboard2IndicatorTypes[sDashboardID] = null;
                m_listDashboard2IndicatorTypes.Remove(sDashboardID);
            }

            List<KeyValuePair<String, Int64>> listOrders = new List<KeyValuePair<String, Int64>>();
            SortedList<String, int> mapIndicators = new SortedList<String, int>();

            ImgGenerator gen = m_mapImgGenerators[sUserID];
            // The generator is closed before new images are added, and the last stored value pairs
            // are applied to it again afterwards.
            gen.Close();

            if (m_sLastValuePairs.Length > 0)
            {
                gen.SetIndicatorValue(m_sLastValuePairs);
            }

            // A section must be preceded by CRLF, so text before the first "\r\n[" is not read.
            // Example: "x\r\n[A]\r\nk=1\r\n[B]\r\nk=2" yields "\r\n[A]\r\nk=1" and then
            // "\r\n[B]\r\nk=2".
            int idx = sINI.IndexOf("\r\n[");
            while (idx >= 0)
            {
                int endIdx = sINI.IndexOf("\r\n[", idx + 1);
                int count = 0;
                // When no later header exists, endIdx is -1, count stays 0, and the rest of the
                // string is taken.
                if (endIdx > idx)
                {
                    count = endIdx - idx;
                }

                String sSection;
                if (count > 0)
                {
                    sSection = sINI.Substring(idx, count);
                }
                else
                {
                    sSection = sINI.Substring(idx);
                }

                if (sSection.Length > 0)
                {
                    // A new GUID string on every load identifies this image for GetImgBytesStream.
                    String sRuntimeID = System.Guid.NewGuid().ToString();
                    IndicatorImg img = new IndicatorImg();
                    img.SetDashboardType(m_eDashboardType);
                    img.SetRuntimeID(sRuntimeID);
                    img.SetIndicatorDescs(m_mapIndicatorDescs);
                    img.SetIndicatorNames(m_mapIndicatorNames);
                    img.SetIndicatorClickThruMobiles(m_mapIndicatorClickThruMobiles);
                    img.SetIndicatorClickThrus(m_mapIndicatorClickThrus);
                    img.LoadIniProperties(sSection);
                    // Hidden sections go neither into the order list nor into the type map.
                    if (img.IsVisible() == true)
                    {
                        Int64 nDisplayOrder = img.GetDisplayOrder();
                        int nType = (int)img.GetIndicatorType();
                        String sIndicatorID = img.GetIndicatorID();

                        listOrders.Add(new KeyValuePair<String, Int64>(sIndicatorID, nDisplayOrder));
                        // For a repeated indicator ID, listOrders keeps both entries while
                        // mapIndicators keeps the last type.
                        mapIndicators[sIndicatorID] = nType;

                        Comparison<KeyValuePair<String, Int64>> comp3 = new Comparison<KeyValuePair<String, Int64>>(DisplayOrder_Compair);

                        gen.AddIndicatorImage(sDashboardID, sRuntimeID, img);
                    }
                    else
                    {
                        img.Clear();
                        img = null;
                    }
                }

                // The search starts at idx + 1, so endIdx is never 0; -1 marks the last section.
                if (endIdx <= 0)
                    break;

                idx = endIdx;
            }

            // Ascending by display order; List.Sort is not stable, so entries with equal orders
            // may change places.
            listOrders.Sort(new Comparison<KeyValuePair<String, Int64>>(DisplayOrder_Compair));

            m_listDashboard2DisplayOrder[sDashboardID] = listOrders;
            m_listDashboard2IndicatorTypes[sDashboardID] = mapIndicators;

            return true;
        }

        /// <summary>
        /// Only MobileDevice uses the mobile layout; WebAccess, WindowsClient and VistaGadget all
        /// use the web layout.
        /// </summary>
        private String GenerateHTMLCode(String sDashboardID, String sUID, String sParameters)
        {
            String sPage = "";
            switch (m_eDashboardPageType)
            {
                case DashboardPageType.DSPType_WebAccess:
                    sPage = GenerateWebHTMLCode(sDashboardID, sUID, sParameters);
                    break;
                case DashboardPageType.DSPType_MobileDevice:
                    sPage = GenerateMobileHTMLCode(sDashboardID, sUID, sParameters);
                    break;
                case DashboardPageType.DSPType_WindowsClient:
                default:
                    sPage = GenerateWebHTMLCode(sDashboardID, sUID, sParameters);
                    break;
            }

            return sPage;
        }

        private String GenerateWebHTMLCode(String sDashboardID, String sUID, String sParameters)
        {
            // sParameters is split into '&'-separated name=value pairs, with names matched in any
            // case and values used as given. Example: "Workspace=S&UserID=u1&DashboardID=D2" gives
            // sDB "S", user "u1" and dashboard "D2".
            char[] splitAND = { '&' };
            char[] splitEqual = { '=' };
            String[] params1 = sParameters.Split(splitAND);
            String sDB = "";
            if (sUID == null)
            {
                sUID = "";
            }
            String sEncryptedPWD = "";
            String sDashboardIDInParams = "";
            for (int i = 0; i < params1.Length; i++)
            {
                String[] params2 = params1[i].Split(splitEqual);
                if (params2.Length == 2)
                {
                    switch (params2[0].ToLower())
                    {
                        case "workspace":
                            sDB = params2[1];
                            break;
                        case "userid":
                            // A userid parameter replaces sUID, which also decides which generator
                            // renders the panel.
                            sUID = params2[1];
                            break;
                        case "enc_password":
                            sEncryptedPWD = params2[1];
                            break;
                        case "dashboardid":
                            sDashboardIDInParams = params2[1];
                            break;
                        default:
                            break;
                    }
                }
            }

            // A dashboard ID in the parameters takes priority over the one that was loaded.
            if (sDashboardIDInParams.Length <= 0)
            {
                sDashboardIDInParams = sDashboardID;
            }

            String sMainHtml = Resource1.DashboardPageTemplate_WebAccess;
            // The form posts to the dashboard host URL, and the select submits it on change. The
            // hidden fields repeat workspace, user and encrypted password from the parameters, and
            // are empty when those parameters are absent.
            String sForm = string.Format("\r\n<FORM action=\"{0}\" method=\"post\">", m_sCurrentDashboardURL);
            sForm += "\r\n<select name=\"DashboardID\" style=\"width:275px\" onchange=\"document.forms[0].submit(); \">";

            IEnumerator<KeyValuePair<String, String>> it = m_listDashboards.GetEnumerator();
            while (it != null && it.MoveNext() == true)
            {
                KeyValuePair<String, String> c = it.Current;
                // The option whose key matches the requested ID is marked SELECTED; keys and names
                // are HTML-encoded.
                if (c.Key == sDashboardIDInParams)
                {
                    sForm += string.Format("\r\n<option value =\"{0}\" SELECTED>{1}</option>", WebUtility.HtmlEncode(it.Current.Key), WebUtility.HtmlEncode(it.Current.Value));
                }
                else
                {
                    sForm += string.Format("\r\n<option value =\"{0}\">{1}</option>", WebUtility.HtmlEncode(it.Current.Key), WebUtility.HtmlEncode(it.Current.Value));
                }
            }

            sForm += "\r\n</SELECT>";
            sForm += "\r\n<INPUT type=\"hidden\" name=\"ImgDashboard\" value=\"yes\" >";
            sForm += string.Format("\r\n<INPUT type=\"hidden\" name=\"workspace\" value=\"{0}\" >", WebUtility.HtmlEncode(sDB));
            sForm += string.Format("\r\n<INPUT type=\"hidden\" name=\"UserId\" value=\"{0}\" >", WebUtility.HtmlEncode(sUID));
            sForm += string.Format("\r\n<INPUT type=\"hidden\" name=\"Enc_Password\" value=\"{0}\" >", WebUtility.HtmlEncode(sEncryptedPWD));
            sForm += "\r\n</FORM>";

            String sDashboardPanel = "";

            ImgGenerator pTmpGen = null;
            if (m_mapImgGenerators.ContainsKey(sUID) == true)
            {
                pTmpGen = m_mapImgGenerators[sUID];
            }

            if (pTmpGen != null)
            {
                // The panel stays "" when the user has no generator; both placeholders are still
                // replaced.
                sDashboardPanel = pTmpGen.GenerateHTMLPage(sDashboardIDInParams, m_eDashboardPageType);
            }

            sMainHtml = sMainHtml.Replace("[DASHBOARDLIST]", sForm);
            sMainHtml = sMainHtml.Replace("[DASHBOARDPANEL]", sDashboardPanel);

            return sMainHtml;
        }

        /// <summary>
        /// Parses parameters as the web version does, but uses only userid and dashboardid, and
        /// fills only [DASHBOARDPANEL], with no dashboard selection form.
        /// </summary>
        private String GenerateMobileHTMLCode(String sDashboardID, String sUID, String sParameters)
        {
            char[] splitAND = { '&' };
            char[] splitEqual = { '=' };
            String[] params1 = sParameters.Split(splitAND);

            if (sUID == null)
            {
                sUID = "";
            }

            String sDashboardIDInParams = "";
            for (int i = 0; i < params1.Length; i++)
            {
                String[] params2 = params1[i].Split(splitEqual);
                if (params2.Length == 2)
                {
                    switch (params2[0].ToLower())
                    {
                        case "workspace":
                            break;
                        case "userid":
                            sUID = params2[1];
                            break;
                        case "enc_password":
                            break;
                        case "dashboardid":
                            sDashboardIDInParams = params2[1];
                            break;
                        default:
                            break;
                    }
                }
            }

            if (sDashboardIDInParams.Length <= 0)
            {
                sDashboardIDInParams = sDashboardID;
            }

            String sMainHtml = Resource1.DashboardPageTemplate_MobileAccess;

            String sDashboardPanel = "";

            ImgGenerator pTmpGen = null;
            if (m_mapImgGenerators.ContainsKey(sUID) == true)
            {
                pTmpGen = m_mapImgGenerators[sUID];
            }

            if (pTmpGen != null)
            {
                sDashboardPanel = pTmpGen.GenerateHTMLPage(sDashboardIDInParams, m_eDashboardPageType);
            }

            sMainHtml = sMainHtml.Replace("[DASHBOARDPANEL]", sDashboardPanel);

            return sMainHtml;
        }
        /// <summary>
        /// Orders dashboards by name with culture-sensitive comparison, for m_listDashboards.
        /// </summary>
        private Int32 myCompair(KeyValuePair<String, String> pair1, KeyValuePair<String, String> pair2)
        {
            return (pair1.Value).CompareTo(pair2.Value);
        }

        /// <summary>
        /// Orders by display order; for example, 3 against 10 is negative, so 3 comes first.
        /// </summary>
        private Int32 DisplayOrder_Compair(KeyValuePair<String, Int64> pair1, KeyValuePair<String, Int64> pair2)
        {
            return (pair1.Value).CompareTo(pair2.Value);
        }
        
    }
}
