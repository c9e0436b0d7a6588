using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Valraria.Data;

namespace Valraria.Wireless
{
    /// <summary>
    /// Per-session logging choices for e-mail recipients. Each row is keyed by the
    /// AbEntry.ToAbEntryKey form of a contact key and is soft-deleted through IsRemove. m_EmailList
    /// holds the current recipient addresses.
    /// </summary>
    public class LoggingDetailSession
    {
        public LoggingDetailSession()
        {
            m_LdTable = CreateLoggingDetailsTable();
            m_EmailList = new List<string>();

            m_ParentKey = null;
        }

        /// <summary>
        /// Deep copy: new table and list, with row values copied column by column so the two
        /// instances share no rows.
        /// </summary>
        public LoggingDetailSession Clone()
        {
            // create a new instance
            LoggingDetailSession copy = new LoggingDetailSession();

            // copy the email list
            copy.m_EmailList.AddRange(m_EmailList);

            // copy the default bools
            copy.m_DefLogNote = m_DefLogNote;
            copy.m_DefSaveDoc = m_DefSaveDoc;
            copy.m_ParentKey = m_ParentKey;

            // copy each row
            foreach (DataRow dr in m_LdTable.Rows)
            {
                // create new row
                DataRow newRow = copy.m_LdTable.NewRow();

                // copy in values
                for (int i = 0; i < m_LdTable.Columns.Count; ++i)
                {
                    newRow[i] = dr[i];
                }

                // add it to the table
                copy.m_LdTable.Rows.Add(newRow);
            }

            return copy;
        }

        public string ParentKey
        {
            get
            {
                return m_ParentKey;
            }
            set
            {
                m_ParentKey = value;
            }
        }
        public bool DefaultLogNoteOption
        {
            get
            {
                return m_DefLogNote;
            }
            set
            {
                m_DefLogNote = value;
            }
        }
        public bool DefaultSaveDocOption
        {
            get
            {
                return m_DefSaveDoc;
            }
            set
            {
                m_DefSaveDoc = value;
            }
        }
        public DataTable LoggingDetailTable
        {
            get
            {
                return m_LdTable;
            }
        }

        private DataTable m_LdTable; // store the logging details

        private DataTable CreateLoggingDetailsTable()
        {
            DataTable ldt = new DataTable("LoggingDetails");

            ldt.Columns.Add("Key", typeof(string));
            ldt.Columns.Add("AbKey", typeof(string));
            ldt.Columns.Add("Email", typeof(string));
            ldt.Columns.Add("DisplayName", typeof(string));
            ldt.Columns.Add("IsLogNote", typeof(bool));
            ldt.Columns.Add("IsSaveDoc", typeof(bool));
            ldt.Columns.Add("IsRemove", typeof(bool));

            // Key is the primary key, which lets Rows.Find do lookups and rejects duplicate keys
            // on Add.
            ldt.PrimaryKey = new DataColumn[] { ldt.Columns["Key"] };

            return ldt;
        }

        // internal implementations
        private List<string> m_EmailList;
        private bool m_DefLogNote;
        private bool m_DefSaveDoc;
        private string m_ParentKey;

        /// <summary>
        /// Reconciles the cached address list with emailList. Only addresses new since the last
        /// call are resolved to contacts. Rows for addresses that dropped out are left in the table
        /// as they are.
        /// </summary>
        public void Update(List<string> emailList, bool defIsLogNote, bool defIsSaveDoc, AbEntryAccess abAccess, EmailAccess emailAccess)
        {
            // if we have a set parent key and it is not in our table currently...
            // we must add it (used to always have sender as logging option)
            if (!string.IsNullOrEmpty(m_ParentKey))
            {
                // The parent row is added once with an empty AbKey and Email and both options off.
                // Because its Email is empty, IsRecipient never reports it.
                DataRow existingRow = m_LdTable.Rows.Find(m_ParentKey);
                if (existingRow == null)
                {
                    existingRow = m_LdTable.NewRow();

                    existingRow["Key"] = m_ParentKey;
                    existingRow["AbKey"] = "";
                    existingRow["DisplayName"] = "Current Entry";
                    existingRow["Email"] = "";

                    existingRow["IsLogNote"] = false;
                    existingRow["IsSaveDoc"] = false;

                    existingRow["IsRemove"] = false;

                    // add it to the table
                    m_LdTable.Rows.Add(existingRow);
                }
            }

            List<string> addList = new List<string>();
            List<string> removeList = new List<string>();

            // check to find any item in m_EmailList that disappeared from the new list
            foreach (string email in m_EmailList)
            {
                // Two passes, so m_EmailList is not changed while it is being enumerated.
                if (!emailList.Contains(email)) removeList.Add(email);
            }

            // remove unused emails from cache
            foreach (string email in removeList)
            {
                m_EmailList.Remove(email);
            }

            // and add the new ones
            foreach (string email in emailList)
            {
                if (!m_EmailList.Contains(email))
                {
                    addList.Add(email);

                    // add it to our list
                    m_EmailList.Add(email);
                }
            }


            // convert all the new email addresses to ab entries and store them
            foreach (string email in addList)
            {
                // One address can match several contacts, so each one gets its own row.
                List<string> abkeys = GetAbEntriesFromEmail(email, emailAccess);
                foreach (string key in abkeys)
                {
                    string hashkey = AbEntry.ToAbEntryKey(key);

                    DataRow existingRow = m_LdTable.Rows.Find(hashkey);
                    if (existingRow == null)
                    {
                        existingRow = m_LdTable.NewRow();

                        existingRow["Key"] = hashkey;
                        existingRow["AbKey"] = key;
                        existingRow["Email"] = email;

                        existingRow["IsLogNote"] = defIsLogNote;
                        existingRow["IsSaveDoc"] = defIsSaveDoc;

                        existingRow["IsRemove"] = false;

                        // grab the display name (hold off on adding until we are certain the name exists
                        string entryName = MaxData.getEntryName(abAccess, key);

                        // A contact whose name lookup returns null is skipped entirely, and no row
                        // is added for it.
                        if (entryName != null)
                        {
                            existingRow["DisplayName"] = entryName;

                            // add it to the table
                            m_LdTable.Rows.Add(existingRow);
                        }                        
                    }
                    else
                    {
                        // A soft-deleted contact that reappears is restored with the current
                        // defaults. An active row keeps its user-chosen flags and its e-mail
                        // address.
                        if ((bool)existingRow["IsRemove"])
                        {
                            existingRow["IsRemove"] = false;
                            existingRow["IsLogNote"] = defIsLogNote;
                            existingRow["IsSaveDoc"] = defIsSaveDoc;
                            existingRow["Email"] = email;
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// True only when the contact has a row whose Email is still in the current address list. A
        /// soft-deleted row still counts if its address remains.
        /// </summary>
        public bool IsRecipient(string abKey)
        {
            // look for matching key in the array
            string email = null;

            DataRow email_row = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));
            if (email_row != null)
            {
                email = email_row["Email"].ToString();
            }

            // if we found a match then we are a recipient
            if (!string.IsNullOrEmpty(email) && m_EmailList.Contains(email)) return true;

            // otherwise we aren't
            return false;
        }

        public void AddLoggingAbEntry(string abKey, string abName, string email, bool isLogNote, bool isSaveDoc)
        {
            // A current recipient is left unchanged, so an explicit add cannot override a row that
            // Update created.
            if (!IsRecipient(abKey))
            {
                // first check to see if this already exists in our table
                // it may have just been added in by our default settings
                DataRow cacheRow = null;

                string hashKey = AbEntry.ToAbEntryKey(abKey);
                // Reuses an existing row, such as one soft-deleted earlier or one left from an
                // address that dropped out, instead of adding a duplicate key.
                cacheRow = m_LdTable.Rows.Find(hashKey);

                if (cacheRow == null)
                {
                    // create new row
                    cacheRow = m_LdTable.NewRow();
                    cacheRow["Key"] = hashKey;

                    // add the row to our table
                    m_LdTable.Rows.Add(cacheRow);
                }
                
                cacheRow["AbKey"] = abKey;
                cacheRow["DisplayName"] = abName;
                cacheRow["Email"] = email;

                cacheRow["IsLogNote"] = isLogNote;
                cacheRow["IsSaveDoc"] = isSaveDoc;

                cacheRow["IsRemove"] = false;
            }
        }

        public void RemoveLoggingAbEntry(string abKey)
        {
            // Marks the row instead of deleting it, so Update can later restore it. Unknown keys
            // are ignored.
            DataRow cacheRow = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));

            // remove it
            if (cacheRow != null) cacheRow["IsRemove"] = true;
        }

        public void UpdateLoggingAbEntry(string abKey, bool isLogNote, bool isSaveDoc)
        {
            // try and find this entry
            DataRow cacheRow = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));

            // Unknown keys are ignored silently.
            if (cacheRow != null)
            {
                cacheRow["IsLogNote"] = isLogNote;
                cacheRow["IsSaveDoc"] = isSaveDoc;
            }
        }


        /// <summary>
        /// Assumes every item in the returned list is a string. Any other type would make the
        /// foreach cast throw.
        /// </summary>
        private List<string> GetAbEntriesFromEmail(string email, EmailAccess emailAccess)
        {
            ArrayList al = new ArrayList();

            // there may be multiple Contacts with this email address...
            emailAccess.ReadAbEntryKeyListForEmailAddress(email, ref al);

            // convert to generice list
            List<string> entries = new List<string>();
            foreach (string key in al) entries.Add(key);

            return entries;
        }
    }
}
