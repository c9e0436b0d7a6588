using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public AbEntryAccess CreateAbEntryAccess(string loginString)
        {
            return new AbEntryAccess(Session(loginString));
        }
    }

    /// <summary>
    /// The address book entries: companies, individuals and the contacts of companies. A contact
    /// is stored as the child of its company and names it in ParentKey; an entry's addresses,
    /// notes and documents are its children. Entries have an Owner (who may change them; none:
    /// everyone) and a ReadAccess (who may see them; none: everyone).
    /// </summary>
    public partial class AbEntryAccess : MxAbAccess
    {
        internal AbEntryAccess(MxSession session) : base(session) { }

        #region Entries

        /// <summary>
        /// The entries that the search string matches and the user may see.
        /// </summary>
        public AbEntryList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }

        public AbEntryList ReadList(string sSearchString, int iMaxRecords)
        {
            AbEntryList list = new AbEntryList();
            list.AddRange(AbEntryRules.ReadEntries<AbEntry>(Session, sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// Companies only, for type-ahead on company fields.
        /// </summary>
        public CompanyList ReadCompanyOnlyList(string sSearchString, int iMaxRecords)
        {
            CompanyList list = new CompanyList();
            list.AddRange(AbEntryRules.ReadEntries<Company>(Session, sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// Contacts only.
        /// </summary>
        public ContactList ReadContactOnlyList(string sSearchString, int iMaxRecords)
        {
            ContactList list = new ContactList();
            list.AddRange(AbEntryRules.ReadEntries<Contact>(Session, sSearchString, iMaxRecords));
            return list;
        }

        /// <summary>
        /// The search string that lists the contacts of a company.
        /// </summary>
        public string ComposeSearchStringForContactList(string parentKey)
        {
            if (MxKey.NewKindOf(parentKey) == null) // a new record's key: no contacts yet
                AbEntryRules.ReadEntry<AbEntry>(Store, parentKey);
            return MxSearchString.MakeAND(MxSearchString.MakeEQ("AbEntryType", "Contact"), MxSearchString.MakeEQ("ParentKey", parentKey));
        }

        /// <summary>
        /// How many contacts an entry has (those the user may see); only a company has any.
        /// </summary>
        public int ReadContactCount(string parentKey)
        {
            if (MxKey.NewKindOf(parentKey) == null) // a new record's key: no contacts yet
                AbEntryRules.ReadEntry<AbEntry>(Store, parentKey);
            Func<AbEntry, bool, bool> viewer = AbEntryRules.Viewer(Session);
            return Store.ReadChildren<Contact>(parentKey).Count(c => viewer(c, false));
        }

        /// <summary>
        /// The key of the entry that a data machine id and sequence number make up.
        /// </summary>
        public string ReadAbEntryKeyFromIds(long dataMachineId, long sequenceNumber)
        {
            if (dataMachineId < 0 || sequenceNumber < 0)
                throw new MxException("The address book entry was not found.", "Ids " + dataMachineId + "/" + sequenceNumber + " make no key.");
            string key = dataMachineId.ToString(CultureInfo.InvariantCulture) + "-" + sequenceNumber.ToString(CultureInfo.InvariantCulture);
            AbEntry entry = AbEntryRules.ReadEntry<AbEntry>(Store, key);
            if (!AbEntryRules.CanRead(Session, entry))
                throw new MxException("You are not allowed to see this entry.", "The entry '" + key + "' is not readable for '" + Session.UserId + "'.");
            return entry.Key;
        }

        /// <summary>
        /// Whether the user may change the entry; a new one (no key yet) is the user's to fill in.
        /// </summary>
        public bool IsFullAccessGranted(string sAbEntryKey)
        {
            return string.IsNullOrEmpty(sAbEntryKey) || MxKey.NewKindOf(sAbEntryKey) != null || AbEntryRules.HasFullAccess(Session, AbEntryRules.ReadEntry<AbEntry>(Store, sAbEntryKey));
        }

        /// <summary>
        /// Whether the user may add an entry with the name of one that exists: administrators
        /// always; others unless the address book's setting AllowDuplicateEntries is "0".
        /// </summary>
        public bool IsAddingDuplicatesAllowedForLoggedInUser()
        {
            return Session.IsAdministrator() || Store.GetInfo("AllowDuplicateEntries") != "0";
        }

        /// <summary>
        /// Stores a new company, individual or contact. A contact names its company in ParentKey
        /// and is stored as its child, with the company's client id and the next contact number;
        /// companies and individuals get a new client id when they have none.
        /// </summary>
        public void Insert(AbEntry entry)
        {
            if (entry == null || entry is DefaultEntry || !(entry is Company || entry is Individual || entry is Contact))
                throw new MxException("Only companies, individuals and contacts can be added.", "Insert was given " + (entry == null ? "nothing" : entry.GetType().Name) + ".");
            AbEntryRules.CheckRight(Session, r => r.AbEntryInsert, "add address book entries");
            entry.FullName.Value = AbEntryRules.ComposeFullName(entry);
            if (string.IsNullOrWhiteSpace(entry.FullName.Value))
                throw new MxException("The entry needs a name.", "A " + entry.AbEntryType + " needs " + (entry is Company ? "a company name." : "a first or last name."));
            string parentKey = null;
            Contact contact = entry as Contact;
            if (contact != null)
            {
                Company company = AbEntryRules.ReadEntry<Company>(Store, contact.ParentKey.Value);
                AbEntryRules.CheckFullAccess(Session, company);
                parentKey = company.Key;
                contact.ParentKey.Value = company.Key;
                contact.Parent.Value = company.CompanyName.Value;
                if (string.IsNullOrEmpty(contact.CompanyName.Value))
                    contact.CompanyName.Value = company.CompanyName.Value;
                contact.ClientId.Value = company.ClientId.Value;
                contact.ContactNumber.Value = Store.ReadChildren<Contact>(company.Key).Select(c => c.ContactNumber.Value).DefaultIfEmpty(0).Max() + 1;
            }
            else
            {
                entry.ContactNumber.Value = 0;
                if (string.IsNullOrWhiteSpace(entry.ClientId.Value))
                    entry.ClientId.Value = NextClientId(Store);
            }
            if (!IsAddingDuplicatesAllowedForLoggedInUser() && FindDuplicate(entry, parentKey) != null)
                throw new MxException("An entry with this name exists.", "'" + entry.FullName.Value + "' is in the address book and you may not add duplicates.");
            InsertObject(entry, parentKey);
        }

        /// <summary>
        /// Saves a stored entry. Who created it and, for a contact, its company stay as stored;
        /// MoveContact moves a contact to another company.
        /// </summary>
        public void Update(AbEntry entry)
        {
            if (entry == null)
                throw new MxException("No entry to save.", "Update was given nothing.");
            if (!AbEntryRules.IsPortalOwnEntry(Session, entry.Key))
                AbEntryRules.CheckRight(Session, r => r.AbEntryModify, "change address book entries");
            AbEntry stored = AbEntryRules.ReadEntry<AbEntry>(Store, entry.Key);
            if (stored.GetType() != entry.GetType())
                throw new MxException("The entry can't change its type.", "'" + entry.Key + "' is a " + stored.AbEntryType + ", not a " + entry.AbEntryType + ".");
            AbEntryRules.CheckFullAccess(Session, stored);
            entry.FullName.Value = AbEntryRules.ComposeFullName(entry);
            if (string.IsNullOrWhiteSpace(entry.FullName.Value))
                throw new MxException("The entry needs a name.", "The " + entry.AbEntryType + " '" + entry.Key + "' would have no name.");
            entry.Creator.Value = stored.Creator.Value;
            entry.CreationDate.Value = stored.CreationDate.Value;
            Contact contact = entry as Contact;
            if (contact != null)
            {
                Contact was = (Contact)stored;
                contact.ParentKey.Value = was.ParentKey.Value;
                contact.Parent.Value = was.Parent.Value;
                contact.ClientId.Value = was.ClientId.Value;
                contact.ContactNumber.Value = was.ContactNumber.Value;
            }
            UpdateObject(entry);
            Company company = entry as Company;
            if (company != null && company.CompanyName.Value != ((Company)stored).CompanyName.Value)
            {
                // Contacts show their company's name.
                foreach (Contact child in Store.ReadChildren<Contact>(company.Key))
                {
                    if (child.CompanyName.Value == child.Parent.Value)
                        child.CompanyName.Value = company.CompanyName.Value;
                    child.Parent.Value = company.CompanyName.Value;
                    Store.Update(child);
                }
            }
        }

        /// <summary>
        /// Removes an entry with everything that belongs to it: a company's contacts, the
        /// entries' addresses, notes and documents, and its memberships in lists.
        /// </summary>
        public void Delete(string sKey)
        {
            AbEntry entry = AbEntryRules.ReadEntry<AbEntry>(Store, sKey);
            AbEntryRules.CheckRight(Session, r => r.AbEntryDelete, "delete address book entries");
            AbEntryRules.CheckFullAccess(Session, entry);
            foreach (Contact contact in Store.ReadChildren<Contact>(sKey))
                AbEntryRules.CheckFullAccess(Session, contact);
            Store.Delete(sKey);
        }

        internal static string NextClientId(MxStore store)
        {
            int last;
            int.TryParse(store.GetInfo("LastClientId"), NumberStyles.Integer, CultureInfo.InvariantCulture, out last);
            HashSet<string> taken = new HashSet<string>(store.ReadAll<AbEntry>().Select(e => e.ClientId.Value ?? ""), StringComparer.OrdinalIgnoreCase);
            string id;
            do
            {
                last++;
                id = last.ToString("D6", CultureInfo.InvariantCulture);
            }
            while (taken.Contains(id));
            store.SetInfo("LastClientId", last.ToString(CultureInfo.InvariantCulture));
            return id;
        }

        /// <summary>
        /// A stored entry of the same type and name (for a contact, in the same company).
        /// </summary>
        private AbEntry FindDuplicate(AbEntry entry, string parentKey)
        {
            IEnumerable<AbEntry> candidates = parentKey != null ? Store.ReadChildren<Contact>(parentKey).Cast<AbEntry>() : Store.ReadAll<AbEntry>();
            return candidates.FirstOrDefault(e => e.GetType() == entry.GetType() && !AbEntryRules.Same(e.Key, entry.Key)
                && string.Equals((e.FullName.Value ?? "").Trim(), entry.FullName.Value.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region What belongs to an entry

        /// <summary>
        /// The addresses of an entry.
        /// </summary>
        public AddressList ReadAddressList(string sAbEntryKey)
        {
            ReadVisibleEntry(sAbEntryKey);
            AddressList list = new AddressList();
            list.AddRange(Store.ReadChildren<Address>(sAbEntryKey));
            foreach (Address address in list)
                address.ParentKey = sAbEntryKey;
            return list;
        }

        public NoteList ReadNoteList(string sAbEntryKey)
        {
            ReadVisibleEntry(sAbEntryKey);
            NoteList list = new NoteList();
            list.AddRange(Store.ReadChildren<Note>(sAbEntryKey));
            return list;
        }

        public DocumentList ReadDocumentList(string sAbEntryKey)
        {
            ReadVisibleEntry(sAbEntryKey);
            DocumentList list = new DocumentList();
            list.AddRange(Store.ReadChildren<Document>(sAbEntryKey));
            return list;
        }

        /// <summary>
        /// The tasks of an entry: its children and those whose ParentKey or ParentContactKey
        /// names it.
        /// </summary>
        public TaskList ReadTaskList(string sAbEntryKey)
        {
            ReadVisibleEntry(sAbEntryKey);
            TaskList list = new TaskList();
            list.AddRange(AbEntryRules.Belonging<Task>(Store, sAbEntryKey, "ParentKey", "ParentContactKey"));
            return list;
        }

        /// <summary>
        /// The campaigns that an entry is a member of.
        /// </summary>
        public CampaignList ReadCampaignList(string sParentKey, int iMaxRecords)
        {
            ReadVisibleEntry(sParentKey);
            CampaignList list = new CampaignList();
            foreach (string owner in Store.LinksOf(null, sParentKey).Select(l => l.Value).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                Campaign campaign = Store.Read<Campaign>(owner);
                if (campaign != null && (iMaxRecords <= 0 || list.Count < iMaxRecords))
                    list.Add(campaign);
            }
            return list;
        }

        /// <summary>
        /// The search string of the entries that records synchronized from a device stand for:
        /// the device's record ids are the keys of the entries it was given.
        /// </summary>
        public string GetSearchStringForMeciSyncIds(string deviceId, ArrayList deviceRecordIds)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
                throw new MxException("No device was named.", "GetSearchStringForMeciSyncIds needs a device id.");
            List<string> keys = new List<string>();
            Func<AbEntry, bool, bool> viewer = AbEntryRules.Viewer(Session);
            foreach (object id in deviceRecordIds ?? new ArrayList())
            {
                string key = id == null ? null : id.ToString().Trim();
                AbEntry entry = string.IsNullOrEmpty(key) ? null : Store.Read<AbEntry>(key);
                if (entry != null && !(entry is DefaultEntry) && viewer(entry, false) && !keys.Contains(entry.Key))
                    keys.Add(entry.Key);
            }
            if (keys.Count == 0)
                throw new MxException("None of the synchronized records is in the address book.", "Device '" + deviceId + "' named no entry of this address book.");
            return MxSearchString.MakeLIST(keys.ToArray());
        }

        private AbEntry ReadVisibleEntry(string key)
        {
            AbEntry entry = AbEntryRules.ReadEntry<AbEntry>(Store, key);
            if (!AbEntryRules.CanRead(Session, entry))
                throw new MxException("You are not allowed to see this entry.", "The entry '" + key + "' is not readable for '" + Session.UserId + "'.");
            return entry;
        }

        #endregion

        #region Partners

        /// <summary>
        /// Makes sPartnerKey a partner of the entry pParentKey, with a description; bReplace
        /// removes the entry's other partners first.
        /// </summary>
        public void AddPartnerLink(string pParentKey, string sPartnerKey, bool bReplace, string sDescription)
        {
            AbEntry parent = AbEntryRules.ReadEntry<AbEntry>(Store, pParentKey);
            AbEntry partner = AbEntryRules.ReadEntry<AbEntry>(Store, sPartnerKey);
            if (AbEntryRules.Same(parent.Key, partner.Key))
                throw new MxException("An entry can't be its own partner.", "'" + parent.Key + "' was given as its own partner.");
            AbEntryRules.CheckFullAccess(Session, parent);
            if (bReplace)
                foreach (string other in Store.Linked(AbEntryRules.PartnerLink, parent.Key, null))
                    DeletePartnerLink(parent.Key, other);
            Store.Link(AbEntryRules.PartnerLink, parent.Key, partner.Key);
            Store.SetInfo(PartnerDescriptionName(parent.Key, partner.Key), sDescription);
        }

        public void DeletePartnerLink(string pParentKey, string sPartnerKey)
        {
            AbEntry parent = AbEntryRules.ReadEntry<AbEntry>(Store, pParentKey);
            AbEntryRules.CheckFullAccess(Session, parent);
            if (!Store.Linked(AbEntryRules.PartnerLink, parent.Key, null).Any(k => AbEntryRules.Same(k, sPartnerKey)))
                throw new MxException("The entry has no such partner.", "'" + sPartnerKey + "' is not a partner of '" + pParentKey + "'.");
            Store.Unlink(AbEntryRules.PartnerLink, parent.Key, sPartnerKey);
            Store.SetInfo(PartnerDescriptionName(parent.Key, sPartnerKey), null);
        }

        private static string PartnerDescriptionName(string parentKey, string partnerKey)
        {
            return "Partner:" + parentKey + ":" + partnerKey;
        }

        #endregion
    }
}
