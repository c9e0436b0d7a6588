/*
 * Keeps per-recipient logging choices, whether to log a note and whether to save a document, in
 * the ASP.NET session under a caller-supplied key, and passes all row work to a
 * LoggingDetailSession. A helper either loads the stored object, starts a new one, or clones
 * another helper's object under a new key. A new or cloned object reaches the session only through
 * SaveLoggingDetailSession, which UpdateDefaultLoggingOptions calls itself but the recipient
 * methods do not. The stored defaults set the flags of rows added or reactivated later, while
 * existing rows keep theirs.
 */
using System.Web.SessionState;
using System.Data;

using Valraria.Data;

using System.Collections.Generic;

namespace Valraria.Wireless
{
    public class LoggingDetailHelper
    {
        private HttpSessionState m_Session;
        private string m_Id;

        private LoggingDetailSession m_LoggingDetail;

        public LoggingDetailHelper(HttpSessionState pageSession, string loggingDetailSessionId)
        {
            m_Session = pageSession;
            m_Id = loggingDetailSessionId;

            if (m_Session[m_Id] != null)
            {
                m_LoggingDetail = (LoggingDetailSession)m_Session[m_Id];
            }
            else
            {
                m_LoggingDetail = new LoggingDetailSession();
            }
        }

        public LoggingDetailHelper(LoggingDetailHelper copyFromHelper, string loggingDetailSessionId)
        {
            m_Session = copyFromHelper.m_Session;
            m_Id = loggingDetailSessionId;

            if (m_Session[m_Id] != null)
            {
                // Any object already stored under the new key is dropped, so the clone takes its
                // place once saved.
                m_Session.Remove(m_Id);
            }

            m_LoggingDetail = copyFromHelper.m_LoggingDetail.Clone();
        }


        public bool DefaultLogNoteOption
        {
            get
            {
                return m_LoggingDetail.DefaultLogNoteOption;
            }
        }
        public bool DefaultSaveDocOption
        {
            get
            {
                return m_LoggingDetail.DefaultSaveDocOption;
            }
        }
        public string ParentKey
        {
            get
            {
                return m_LoggingDetail.ParentKey;
            }
        }
        public DataTable LoggingDetailTable
        {
            get
            {
                return m_LoggingDetail.LoggingDetailTable;
            }
        }
        public DataView LoggingDetailView
        {
            get
            {
                DataView dv = new DataView();
                dv.Table = m_LoggingDetail.LoggingDetailTable;
                // Hides rows flagged by RemoveLoggingAbEntry, which only sets IsRemove and never
                // deletes. LoggingDetailTable still returns those rows. A new view is built on
                // each call.
                dv.RowFilter = "IsRemove = false";

                return dv;
            }
        }

        public static void Clear(HttpSessionState pageSession, string loggingDetailSessionId)
        {
            if (pageSession[loggingDetailSessionId] != null)
                pageSession.Remove(loggingDetailSessionId);
        }

        public void ClearLoggingDetailSession()
        {
            if (m_Session[m_Id] != null)
                m_Session.Remove(m_Id);
        }

        public void SaveLoggingDetailSession()
        {
            if (m_Session[m_Id] != null)
                m_Session[m_Id] = m_LoggingDetail;
            else
                m_Session.Add(m_Id, m_LoggingDetail);
        }

        public void UpdateDefaultLoggingOptions(bool defLogNote, bool defSaveDoc, string parentKey)
        {
            m_LoggingDetail.DefaultLogNoteOption = defLogNote;
            m_LoggingDetail.DefaultSaveDocOption = defSaveDoc;
            m_LoggingDetail.ParentKey = parentKey;

            // save it
            SaveLoggingDetailSession();
        }

        public void UpdateDefaultLoggingOptions(bool defLogNote, bool defSaveDoc)
        {
            // Passing null as ParentKey means a later Update adds no parent row, since that step
            // needs a non-empty key.
            UpdateDefaultLoggingOptions(defLogNote, defSaveDoc, null);
        }

        public bool IsRecipient(string abKey)
        {
            return m_LoggingDetail.IsRecipient(abKey);
        }

        // This call should only be done by the Email object.. when there is a change done to the Recipient/Cc lists
        public void Update(List<string> emailList, AbEntryAccess abAccess, EmailAccess emailAccess)
        {
            // Uses the stored defaults, so new or re-added recipients get them. Example: with
            // cached addresses a and b and a new list of b and c, a leaves the email list while
            // its rows stay, so IsRecipient turns false for them, and c is looked up for address
            // book entries.
            m_LoggingDetail.Update(emailList, m_LoggingDetail.DefaultLogNoteOption, m_LoggingDetail.DefaultSaveDocOption, abAccess, emailAccess);
        }

        public void AddLoggingAbEntry(string abKey, string abName, string email)
        {
            // Does nothing for an entry that is already a recipient. Otherwise it creates or
            // overwrites that entry's row using the current defaults.
            m_LoggingDetail.AddLoggingAbEntry(abKey, abName, email, DefaultLogNoteOption, DefaultSaveDocOption);
        }

        public void RemoveLoggingAbEntry(string abKey)
        {
            // Unknown keys are ignored, and a found row is only flagged, not deleted.
            m_LoggingDetail.RemoveLoggingAbEntry(abKey);
        }

        public void UpdateLoggingAbEntry(string abKey, bool isLogNote, bool isSaveDoc)
        {
            m_LoggingDetail.UpdateLoggingAbEntry(abKey, isLogNote, isSaveDoc);
        }
    }
}
