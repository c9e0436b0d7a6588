/*
 * Caches two lists of field definitions with their values in the ASP.NET session: one read through
 * UdfAccess, the other through DetailFieldAccess under the same key plus "_sys". Each getter reads
 * the database only when forced or when the session has no entry, creating its access object on
 * first use. The cache key does not include entryKey, so a cached list is returned for any entry
 * until it is cleared or replaced by a forced read.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.External;
using Valraria.Web.UI;
using Valraria.Web;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public class DBRead
    {
        private UdfAccess eUdfAccess;
        private DetailFieldAccess dfAccess;
        private string defListSessionId;
        private string sysDefListSessionId;
        private AddressBookMaster Master;
        private string LoginString;
        private Page ParentPage;

        /// <summary>
        /// Write-only; setting it derives both cache keys, so "abc" gives "abc" and "abc_sys".
        /// </summary>
        private string UDFDefListSessionID
        {
            set
            {
                defListSessionId = value;
                sysDefListSessionId = defListSessionId + "_sys";
            }
        }
        /// <summary>
        /// The two constructors differ only in how the Page whose session is used is obtained.
        /// </summary>
        public DBRead(MaxContentControl parentPage, AddressBookMaster master, string loginString, string SessionId)
        {
            Master = master;
            LoginString = loginString;
            ParentPage = parentPage.Page;
            UDFDefListSessionID = SessionId;
        }
        public DBRead(Valraria.Web.MaxData parentPage, AddressBookMaster master, string loginString, string SessionId)
        {
            Master = master;
            LoginString = loginString;
            ParentPage = parentPage;
            UDFDefListSessionID = SessionId;
        }

        public UdfDefinitionList GetUdfDefList(string entryKey, bool evenEmpty, bool forceDBRead)
        {
            if (forceDBRead || !IsInCache(defListSessionId))
            {
                if (eUdfAccess == null)
                    eUdfAccess = Master.CreateUdfAccess(LoginString);
                // Session.Add overwrites an existing entry, so a forced read replaces the cached
                // list.
                AddToCache(defListSessionId, eUdfAccess.ReadUdfDefinitionAndUdfList(entryKey, evenEmpty));
            }
            return (UdfDefinitionList)GetFromCache(defListSessionId);
        }
        public UdfDefinitionList GetSysUdfDefList(string entryKey, bool evenEmpty, bool forceDBRead)
        {
            if (forceDBRead || !IsInCache(sysDefListSessionId))
            {
                if (dfAccess == null)
                    dfAccess = Master.CreateDetailFieldAccess(LoginString);
                AddToCache(sysDefListSessionId, dfAccess.ReadUdfDefinitionAndUdfList(entryKey, evenEmpty));
            }
            return (UdfDefinitionList)GetFromCache(sysDefListSessionId);
        }

        /// <summary>
        /// Removing the session entry makes the next get read the database again.
        /// </summary>
        public void ClearUdfDefList()
        {
            ClearCache(defListSessionId);
        }
        public void ClearSysUdfDefList()
        {
            ClearCache(sysDefListSessionId);
        }

        /// <summary>
        /// A stored null counts as absent, so a null read result causes a fresh read on every call.
        /// </summary>
        private bool IsInCache(string sesID)
        {
            return ParentPage.Session[sesID] != null;
        }
        private void AddToCache(string sesID, object obj)
        {
            ParentPage.Session.Add(sesID, obj);
        }
        private object GetFromCache(string sesID)
        {
            return ParentPage.Session[sesID];
        }
        private void ClearCache(string sesID)
        {
            ParentPage.Session.Remove(sesID);
        }
    }
}
