using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Customer-service cases. A case belongs to an address-book entry (its ContactKey) and keeps
    /// its notes, documents and solution note as children. Case statuses are table items
    /// (UdfSetupTableItem): a status's id, the value of CSCase.Status, is the sequence number of
    /// the item's key (the built-in statuses' keys have their fixed ids), and which statuses may be chosen when a case is assigned, escalated or
    /// resolved is kept as links. Users keep a default case entry each; the address book keeps the
    /// default status, the default response time and whether status and assignee may be changed
    /// directly.
    /// </summary>
    public partial class CSCaseAccess : MxAbAccess
    {
        internal const string StatusForAssignLink = "CSCaseStatusForAssign";
        internal const string StatusForEscalateLink = "CSCaseStatusForEscalate";
        internal const string StatusForResolveLink = "CSCaseStatusForResolve";
        internal const string StatusLinkOwner = "CSCaseStatus";
        internal const string StatusMemberLink = "CSCaseStatusKnown";
        internal const string DefaultStatusInfo = "CSCaseDefaultStatus";
        internal const string ResponseTimeInfo = "CSCaseResponseTime";
        internal const string StatusModifiableInfo = "CSCaseStatusModifiable";
        internal const string AssignedToModifiableInfo = "CSCaseAssignedToModifiable";
        internal const string KeyFieldListInfo = "CSCaseKeyFieldList";

        /// <summary>
        /// Template types (TemplateDocument.TemplateType) of the notices sent to the users and to
        /// the customer of a case when it is created, assigned, escalated or resolved.
        /// </summary>
        internal const string UserTemplatePrefix = "CSCaseUser";
        internal const string CustomerTemplatePrefix = "CSCaseCustomer";

        /// <summary>
        /// Response time units: weeks, days, hours, minutes.
        /// </summary>
        private static readonly string[] ResponseTimeUnits = { "W", "D", "H", "I" };

        internal CSCaseAccess(MxSession session) : base(session) { }

        #region Cases

        public void Insert(CSCase oCase)
        {
            Insert(oCase, null, null);
        }

        /// <summary>
        /// Stores a new case for the address-book entry of its ContactKey, with the names of its
        /// product and category when they are given. The case gets its key and number, the
        /// logged-in user (a portal login's web user) as owner when it has none, the default status when it has none and a
        /// deadline from the default response time when it has none. Needs the right to add cases.
        /// </summary>
        public void Insert(CSCase oCase, string sProductDesc, string sCategoryDesc)
        {
            if (oCase == null)
                throw new MxException("No case was given.", "Insert needs a case.");
            if (oCase is DefaultCSCaseEntry)
                throw new MxException("A default case entry is not a case.", "Use SetDefaultCSCaseEntry for default entries.");
            Session.RequireRight(r => r.CustomerServiceInsert, "add cases");
            if (!string.IsNullOrEmpty(sProductDesc))
                oCase.ProductName.Value = sProductDesc;
            if (!string.IsNullOrEmpty(sCategoryDesc))
                oCase.CategoryName.Value = sCategoryDesc;
            if (string.IsNullOrEmpty(oCase.CaseOwner.Value))
                oCase.CaseOwner.Value = Session.ReadActingUser()?.Key ?? Session.UserKey;
            if (oCase.Status.Value == 0)
                oCase.Status.Value = GetCSCaseDefaultStatus();
            if (string.IsNullOrEmpty(oCase.DeadlineDate.StoredValue))
                oCase.DeadlineDate.StoredValue = NullIfEmpty(GenerateDeadlineDateByResponseTimePreference());
            Check(oCase, null);
            int number = Store.NextNumber("CSCase");
            oCase.RecordId.Value = number;
            oCase.CaseNumber.Value = number.ToString(CultureInfo.InvariantCulture);
            oCase.CaseId.Value = oCase.CaseNumber.Value;
            InsertObject(oCase);
            Complete(oCase);
        }

        /// <summary>
        /// Saves the fields of a stored case that callers may change and that were given; the case
        /// then holds what is stored. While the address book keeps status or assignee from direct
        /// change, they change only by assigning, escalating or resolving. Needs the right to
        /// change cases.
        /// </summary>
        public void Update(CSCase oCase)
        {
            if (oCase == null || string.IsNullOrEmpty(oCase.Key))
                throw new MxException("The case to save has no key.", "Update needs the key of a stored case.");
            Session.RequireRight(r => r.CustomerServiceModify, "change cases");
            CSCase stored = ReadCase(oCase.Key);
            if (oCase.Status.Value != stored.Status.Value && !GetCSCaseStatusModifiable())
                throw new MxException("The status of a case can't be changed directly.", "The address book lets the status change only by assigning, escalating or resolving the case.");
            if (oCase.AssignedTo.Value != null && oCase.AssignedTo.Value != (stored.AssignedTo.Value ?? "") && !GetCSCaseAssignedToModifiable())
                throw new MxException("The assignee of a case can't be changed directly.", "The address book lets the assignee change only by assigning or escalating the case.");
            stored.MergeFrom(oCase);
            Check(stored, oCase.Key);
            UpdateObject(stored);
            Complete(stored);
            oCase.CopyFrom(stored);
        }

        /// <summary>
        /// Removes a case with its notes, documents and solution note. Needs the right to delete
        /// cases.
        /// </summary>
        public void Delete(string sKey)
        {
            Session.RequireRight(r => r.CustomerServiceDelete, "delete cases");
            ReadCase(sKey);
            Store.Delete(sKey);
        }

        public CSCaseList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }

        /// <summary>
        /// The cases (not default entries) that the search string matches, at most iMaxRecords of
        /// them when that is above 0, with their age; KEY of an entry matches its cases too. Needs the
        /// right to read cases.
        /// </summary>
        public CSCaseList ReadList(string sSearchString, int iMaxRecords)
        {
            Session.RequireRight(r => r.CustomerServiceRead, "read cases");
            CSCaseList list = new CSCaseList();
            foreach (CSCase oCase in ServiceRules.Search<CSCase>(this, EntrySearch(sSearchString), iMaxRecords))
            {
                Complete(oCase);
                list.Add(oCase);
            }
            return list;
        }

        /// <summary>
        /// The key of the case that a data machine id and sequence number make.
        /// </summary>
        public string ReadCSCaseKeyFromIds(long dataMachineId, long sequenceNumber)
        {
            if (dataMachineId < 0 || sequenceNumber < 0)
                throw new MxException("Invalid record ids.", "Ids " + dataMachineId + " and " + sequenceNumber + " can't make a key.");
            string key = dataMachineId.ToString(CultureInfo.InvariantCulture) + "-" + sequenceNumber.ToString(CultureInfo.InvariantCulture);
            return ReadCase(key).Key;
        }

        /// <summary>
        /// The names of the product and the category of a case.
        /// </summary>
        public void ReadProductAndCategory(string sCSCaseKey, ref string sProduct, ref string sCategory)
        {
            CSCase oCase = ReadCase(sCSCaseKey);
            sProduct = oCase.ProductName.Value ?? "";
            sCategory = oCase.CategoryName.Value ?? "";
        }

        /// <summary>
        /// The search string of the cases that records synchronized from a device stand for: the
        /// device's record ids are the keys of the cases it was given.
        /// </summary>
        public string GetSearchStringForMeciSyncIds(string deviceId, ArrayList deviceRecordIds)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
                throw new MxException("No device was named.", "GetSearchStringForMeciSyncIds needs a device id.");
            List<string> keys = new List<string>();
            foreach (object id in deviceRecordIds ?? new ArrayList())
            {
                string key = id == null ? null : id.ToString().Trim();
                CSCase oCase = string.IsNullOrEmpty(key) ? null : Store.Read<CSCase>(key);
                if (oCase != null && oCase.GetType() == typeof(CSCase) && !keys.Contains(oCase.Key))
                    keys.Add(oCase.Key);
            }
            if (keys.Count == 0)
                throw new MxException("None of the synchronized records is in the address book.", "Device '" + deviceId + "' named no case of this address book.");
            return MxSearchString.MakeLIST(keys.ToArray());
        }

        #endregion

        #region Notes, documents and the solution note

        /// <summary>
        /// The notes of a case.
        /// </summary>
        public NoteList ReadNoteList(string sCSCaseKey)
        {
            ReadCase(sCSCaseKey);
            NoteList list = new NoteList();
            list.AddRange(Store.ReadChildren<Note>(sCSCaseKey));
            return list;
        }

        /// <summary>
        /// The documents of a case.
        /// </summary>
        public DocumentList ReadDocumentList(string sCSCaseKey)
        {
            ReadCase(sCSCaseKey);
            DocumentList list = new DocumentList();
            list.AddRange(Store.ReadChildren<Document>(sCSCaseKey));
            return list;
        }

        public string GetSolutionNote(CSCase oCase)
        {
            if (oCase == null)
                throw new MxException("No case was given.", "GetSolutionNote needs a case.");
            // A case (or default entry) that was never saved has no solution note yet.
            if (string.IsNullOrEmpty(oCase.Key) || MxKey.NewKindOf(oCase.Key) != null)
                return "";
            return GetSolutionNote(oCase.Key);
        }

        /// <summary>
        /// The solution note of a case or default case entry; empty when it has none.
        /// </summary>
        public string GetSolutionNote(string sCSCaseKey)
        {
            ReadCaseOrDefault(sCSCaseKey);
            CSCaseSolutionNote note = Store.ReadChildren<CSCaseSolutionNote>(sCSCaseKey).FirstOrDefault();
            return note == null ? "" : note.Text.Value ?? "";
        }

        public void SetSolutionNote(CSCase oCase, string sSolutionNote)
        {
            if (oCase == null)
                throw new MxException("No case was given.", "SetSolutionNote needs a case.");
            SetSolutionNote(oCase.Key, sSolutionNote);
        }

        /// <summary>
        /// Sets the solution note of a case or default case entry; empty text removes it. Needs
        /// the right to change cases.
        /// </summary>
        public void SetSolutionNote(string sCSCaseKey, string sSolutionNote)
        {
            Session.RequireRight(r => r.CustomerServiceModify, "change cases");
            CSCase oCase = ReadCaseOrDefault(sCSCaseKey);
            CSCaseSolutionNote note = Store.ReadChildren<CSCaseSolutionNote>(oCase.Key).FirstOrDefault();
            if (string.IsNullOrEmpty(sSolutionNote))
            {
                if (note != null)
                    Store.Delete(note.Key);
            }
            else if (note == null)
            {
                note = new CSCaseSolutionNote();
                note.Text.Value = sSolutionNote;
                Store.Insert(note, oCase.Key);
            }
            else
            {
                note.Text.Value = sSolutionNote;
                Store.Update(note);
            }
            UpdateObject(oCase);
        }

        #endregion

        #region Statuses

        public OptionList ReadStatusOptionListForAssign()
        {
            return ReadStatusOptionList(StatusForAssignLink);
        }

        public OptionList ReadStatusOptionListForEscalate()
        {
            return ReadStatusOptionList(StatusForEscalateLink);
        }

        public OptionList ReadStatusOptionListForResolve()
        {
            return ReadStatusOptionList(StatusForResolveLink);
        }

        /// <summary>
        /// Makes a case status available (or not) when cases are assigned, escalated and resolved.
        /// A status without a key is stored first as a new status, which then needs a name; a table
        /// item becomes a case status by this. The status then holds what is stored. Only
        /// administrators may.
        /// </summary>
        public void SaveStatusAvbailability(UdfSetupTableItem oCaseStatus, bool bForAssign, bool bForEscalate, bool bForResolve)
        {
            if (oCaseStatus == null)
                throw new MxException("No status was given.", "SaveStatusAvbailability needs a case status.");
            Session.RequireAdministrator("set up case statuses");
            UdfSetupTableItem stored;
            if (string.IsNullOrEmpty(oCaseStatus.Key))
            {
                if (string.IsNullOrEmpty(oCaseStatus.Name.Value) || oCaseStatus.Name.Value.Trim().Length == 0)
                    throw new MxException("A status needs a name.", "The new case status has no Name.");
                if (AllStatuses().Any(s => string.Equals((s.Name.Value ?? "").Trim(), oCaseStatus.Name.Value.Trim(), StringComparison.CurrentCultureIgnoreCase)))
                    throw new MxException("A status of that name exists.", "A case status is named '" + oCaseStatus.Name.Value.Trim() + "'.");
                InsertObject(oCaseStatus, StatusLinkOwner);
                stored = oCaseStatus;
            }
            else
                stored = ReadObject<UdfSetupTableItem>(oCaseStatus.Key);
            Store.Link(StatusMemberLink, StatusLinkOwner, stored.Key);
            SetLink(StatusForAssignLink, stored.Key, bForAssign);
            SetLink(StatusForEscalateLink, stored.Key, bForEscalate);
            SetLink(StatusForResolveLink, stored.Key, bForResolve);
            oCaseStatus.CopyFrom(stored);
        }

        /// <summary>
        /// Takes a case status out of the assign, escalate and resolve lists. Only administrators
        /// may.
        /// </summary>
        public void RemoveStatusAvbailability(string sCaseStatusKey)
        {
            Session.RequireAdministrator("set up case statuses");
            UdfSetupTableItem status = ReadObject<UdfSetupTableItem>(sCaseStatusKey);
            foreach (string kind in new[] { StatusForAssignLink, StatusForEscalateLink, StatusForResolveLink })
                Store.Unlink(kind, StatusLinkOwner, status.Key);
        }

        /// <summary>
        /// The status a new case gets; 0 when none is set or it no longer exists.
        /// </summary>
        public int GetCSCaseDefaultStatus()
        {
            int id;
            if (!int.TryParse(Store.GetInfo(DefaultStatusInfo), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                return 0;
            return FindStatus(id) == null ? 0 : id;
        }

        /// <summary>
        /// Sets the status a new case gets; 0 sets none. Only administrators may.
        /// </summary>
        public void SetCSCaseDefaultStatus(int iStatusId)
        {
            Session.RequireAdministrator("set up cases");
            if (iStatusId != 0)
                RequireStatus(iStatusId);
            Store.SetInfo(DefaultStatusInfo, iStatusId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Whether the status of a case may be changed directly (else only by assigning,
        /// escalating or resolving); it may until an administrator says otherwise.
        /// </summary>
        public bool GetCSCaseStatusModifiable()
        {
            return ServiceRules.GetFlag(Store, StatusModifiableInfo);
        }

        public void SetCSCaseStatusModifiable(bool bStatusModifiable)
        {
            Session.RequireAdministrator("set up cases");
            ServiceRules.SetFlag(Store, StatusModifiableInfo, bStatusModifiable);
        }

        /// <summary>
        /// Whether the assignee of a case may be changed directly (else only by assigning or
        /// escalating); it may until an administrator says otherwise.
        /// </summary>
        public bool GetCSCaseAssignedToModifiable()
        {
            return ServiceRules.GetFlag(Store, AssignedToModifiableInfo);
        }

        public void SetCSCaseAssignedModifiable(bool bAssignedModifiable)
        {
            Session.RequireAdministrator("set up cases");
            ServiceRules.SetFlag(Store, AssignedToModifiableInfo, bAssignedModifiable);
        }

        #endregion

        #region Response time and deadline

        /// <summary>
        /// Sets the time within which a new case is due: iTime units of sUnit, W (weeks), D (days),
        /// H (hours) or I (minutes); 0 sets none. Only administrators may.
        /// </summary>
        public void SetCSCaseDefaultResponseTime(int iTime, string sUnit)
        {
            Session.RequireAdministrator("set up cases");
            if (iTime < 0)
                throw new MxException("The response time can't be negative.", "Response time " + iTime + ".");
            string unit = (sUnit ?? "").Trim().ToUpperInvariant();
            if (!ResponseTimeUnits.Contains(unit))
                throw new MxException("Unknown unit of response time.", "'" + sUnit + "' is none of W, D, H, I.");
            Store.SetInfo(ResponseTimeInfo, iTime.ToString(CultureInfo.InvariantCulture) + " " + unit);
        }

        /// <summary>
        /// The default response time in its unit (sUnit); 0 in days when none is set.
        /// </summary>
        public int GetCSCaseDefaultResponseTime(ref string sUnit)
        {
            string[] parts = (Store.GetInfo(ResponseTimeInfo) ?? "").Split(' ');
            int time;
            if (parts.Length != 2 || !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out time))
            {
                sUnit = "D";
                return 0;
            }
            sUnit = parts[1];
            return time;
        }

        /// <summary>
        /// The deadline of a case opened now: now plus the default response time; empty when no
        /// response time is set.
        /// </summary>
        public string GenerateDeadlineDateByResponseTimePreference()
        {
            string unit = null;
            int time = GetCSCaseDefaultResponseTime(ref unit);
            if (time == 0)
                return "";
            DateTime now = DateTime.Now;
            DateTime deadline;
            switch (unit)
            {
                case "W": deadline = now.AddDays(7.0 * time); break;
                case "D": deadline = now.AddDays(time); break;
                case "H": deadline = now.AddHours(time); break;
                default: deadline = now.AddMinutes(time); break;
            }
            return deadline.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Representatives, managers and notices

        /// <summary>
        /// The users with the customer-service representative right.
        /// </summary>
        public OptionList ReadCSRepresentativesList()
        {
            return UserOptions(u => u.Rights.CustomerServiceRepresentative.Value);
        }

        /// <summary>
        /// The users with the customer-service manager right.
        /// </summary>
        public OptionList ReadCSManagersList()
        {
            return UserOptions(u => u.Rights.CustomerServiceManager.Value);
        }

        public bool IsUserNotificationTemplateDefinedForCSCaseCreate()
        {
            return IsTemplateDefined(UserTemplatePrefix + "Create");
        }

        public bool IsUserNotificationTemplateDefinedForCSCaseAssign()
        {
            return IsTemplateDefined(UserTemplatePrefix + "Assign");
        }

        public bool IsUserNotificationTemplateDefinedForCSCaseEscalate()
        {
            return IsTemplateDefined(UserTemplatePrefix + "Escalate");
        }

        public bool IsUserNotificationTemplateDefinedForCSCaseResolve()
        {
            return IsTemplateDefined(UserTemplatePrefix + "Resolve");
        }

        public bool IsCustomerNotificationTemplateDefinedForCSCaseCreate()
        {
            return IsTemplateDefined(CustomerTemplatePrefix + "Create");
        }

        public bool IsCustomerNotificationTemplateDefinedForCSCaseAssign()
        {
            return IsTemplateDefined(CustomerTemplatePrefix + "Assign");
        }

        public bool IsCustomerNotificationTemplateDefinedForCSCaseEscalate()
        {
            return IsTemplateDefined(CustomerTemplatePrefix + "Escalate");
        }

        public bool IsCustomerNotificationTemplateDefinedForCSCaseResolve()
        {
            return IsTemplateDefined(CustomerTemplatePrefix + "Resolve");
        }

        #endregion

        #region Default entries and key fields

        /// <summary>
        /// The values a user's new cases start with: the user's stored default entry, else one
        /// with the default status and the user as owner. A user reads only his own unless an
        /// administrator.
        /// </summary>
        public DefaultCSCaseEntry ReadDefaultCSCaseEntry(string sUserKey)
        {
            RequireOwnOrAdministrator(sUserKey);
            DefaultCSCaseEntry entry = Store.ReadChildren<DefaultCSCaseEntry>(sUserKey).FirstOrDefault();
            if (entry == null)
            {
                entry = new DefaultCSCaseEntry();
                entry.Status.Value = GetCSCaseDefaultStatus();
                entry.CaseOwner.Value = sUserKey;
            }
            else
                Complete(entry);
            return entry;
        }

        /// <summary>
        /// Saves the values a user's new cases start with; the entry then holds what is stored. A
        /// user sets only his own unless an administrator.
        /// </summary>
        public void SetDefaultCSCaseEntry(DefaultCSCaseEntry pDefaultCSCaseEntry, string sUserKey)
        {
            if (pDefaultCSCaseEntry == null)
                throw new MxException("No default entry was given.", "SetDefaultCSCaseEntry needs an entry.");
            RequireOwnOrAdministrator(sUserKey);
            DefaultCSCaseEntry stored = Store.ReadChildren<DefaultCSCaseEntry>(sUserKey).FirstOrDefault();
            if (stored == null)
            {
                stored = new DefaultCSCaseEntry();
                stored.MergeFrom(pDefaultCSCaseEntry);
                CheckValues(stored);
                InsertObject(stored, sUserKey);
            }
            else
            {
                stored.MergeFrom(pDefaultCSCaseEntry);
                CheckValues(stored);
                UpdateObject(stored);
            }
            Complete(stored);
            pDefaultCSCaseEntry.CopyFrom(stored);
        }

        /// <summary>
        /// The key of the key field list that new cases ask for; empty when none is chosen.
        /// </summary>
        public string ReadKeyFieldSettings()
        {
            string key = Store.GetInfo(KeyFieldListInfo);
            return string.IsNullOrEmpty(key) || Store.Read<KeyFieldDefinitionList>(key) == null ? "" : key;
        }

        /// <summary>
        /// Chooses the key field list that new cases ask for; empty chooses none. Only
        /// administrators may.
        /// </summary>
        public void SaveKeyFieldSettings(string sKeyFieldListKey)
        {
            Session.RequireAdministrator("set up cases");
            if (!string.IsNullOrEmpty(sKeyFieldListKey))
                ReadObject<KeyFieldDefinitionList>(sKeyFieldListKey);
            Store.SetInfo(KeyFieldListInfo, sKeyFieldListKey ?? "");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The stored case of a key; MxException when the key is not a case's.
        /// </summary>
        private CSCase ReadCase(string key)
        {
            CSCase oCase = string.IsNullOrEmpty(key) ? null : Store.Read<CSCase>(key);
            if (oCase == null || oCase.GetType() != typeof(CSCase))
                throw new MxException("The case was not found.", "No case has the key '" + key + "'.");
            return oCase;
        }

        private CSCase ReadCaseOrDefault(string key)
        {
            CSCase oCase = string.IsNullOrEmpty(key) ? null : Store.Read<CSCase>(key);
            if (oCase == null)
                throw new MxException("The case was not found.", "No case has the key '" + key + "'.");
            return oCase;
        }

        /// <summary>
        /// Checks a case before it is stored and fills in what it takes from its contact and its
        /// status; sets or clears the resolution when the status enters or leaves the resolve list.
        /// </summary>
        private void Check(CSCase oCase, string key)
        {
            if (string.IsNullOrEmpty(oCase.ContactKey.Value))
                throw new MxException("A case needs a contact.", "The case has no ContactKey.");
            AbEntry contact = Store.Read<AbEntry>(oCase.ContactKey.Value);
            if (contact == null)
                throw new MxException("The contact of the case was not found.", "No address-book entry has the key '" + oCase.ContactKey.Value + "'.");
            CheckValues(oCase);
            oCase.ContactName.Value = NameOf(contact);
            oCase.ClientId.Value = contact.ClientId.Value;
            oCase.ClientNumber.Value = contact.ContactNumber.Value;
            Contact person = contact as Contact;
            string parentKey = person != null && !string.IsNullOrEmpty(person.ParentKey.Value) ? person.ParentKey.Value : Store.ParentOf(contact.Key);
            AbEntry parent = string.IsNullOrEmpty(parentKey) ? (person == null ? contact : null) : Store.Read<AbEntry>(parentKey);
            oCase.ParentKey = parent == null ? null : parent.Key;
            oCase.ParentName.Value = parent == null ? null : NameOf(parent);

            bool resolved = oCase.Status.Value != 0 && IsInList(StatusForResolveLink, oCase.Status.Value);
            if (resolved && string.IsNullOrEmpty(oCase.ResolvedDate.StoredValue))
            {
                oCase.ResolvedDate.StoredValue = MxAccess.Now();
                if (string.IsNullOrEmpty(oCase.ResolvedBy.Value))
                    oCase.ResolvedBy.Value = Session.UserKey;
            }
            else if (!resolved && key != null)
            {
                oCase.ResolvedDate.StoredValue = null;
                oCase.ResolvedBy.Value = null;
            }
        }

        /// <summary>
        /// Checks what a case and a default entry share: a known status, users where users belong
        /// and dates.
        /// </summary>
        private void CheckValues(CSCase oCase)
        {
            if (oCase.Status.Value != 0)
                oCase.StatusName.Value = RequireStatus(oCase.Status.Value).Name.Value;
            else
                oCase.StatusName.Value = null;
            oCase.PriorityName.Value = OptionAccess.CaseLevels.ElementAtOrDefault(oCase.Priority.Value) ?? "";
            oCase.SeverityName.Value = OptionAccess.CaseLevels.ElementAtOrDefault(oCase.Severity.Value) ?? "";
            RequireUserOrEmpty(oCase.CaseOwner.Value, "owner");
            RequireUserOrEmpty(oCase.AssignedTo.Value, "assignee");
            RequireUserOrEmpty(oCase.ResolvedBy.Value, "resolver");
            ServiceRules.CheckDate(oCase.DeadlineDate, "The deadline");
            ServiceRules.CheckDate(oCase.ResolvedDate, "The resolution date");
        }

        /// <summary>
        /// Fills in what is worked out on reading: the age of the case (until it was resolved).
        /// </summary>
        private static void Complete(CSCase oCase)
        {
            DateTime? created = ServiceRules.DateOf(oCase.CreationDate);
            if (created == null)
                return;
            DateTime until = ServiceRules.DateOf(oCase.ResolvedDate) ?? DateTime.Now;
            TimeSpan age = until > created.Value ? until - created.Value : TimeSpan.Zero;
            oCase.CaseAgeMinutes.Value = (int)age.TotalMinutes;
            oCase.CaseAge.Value = string.Format(CultureInfo.InvariantCulture, "{0}d {1}h {2}m", age.Days, age.Hours, age.Minutes);
        }

        private void RequireUserOrEmpty(string userKey, string what)
        {
            if (!string.IsNullOrEmpty(userKey) && Store.Read<User>(userKey) == null)
                throw new MxException("The " + what + " of the case is not a user.", "No user has the key '" + userKey + "'.");
        }

        private void RequireOwnOrAdministrator(string userKey)
        {
            if (string.IsNullOrEmpty(userKey) || Store.Read<User>(userKey) == null)
                throw new MxException("The user was not found.", "No user has the key '" + userKey + "'.");
            if (userKey != Session.UserKey && !Session.IsAdministrator())
                throw new MxException("You may only see and set your own default case entry.", "'" + Session.UserId + "' asked for the default case entry of '" + userKey + "'.");
        }

        private static string NameOf(AbEntry entry)
        {
            if (!string.IsNullOrEmpty(entry.FullName.Value))
                return entry.FullName.Value;
            Company company = entry as Company;
            if (company != null)
                return company.CompanyName.Value;
            Contact contact = entry as Contact;
            if (contact != null)
                return (contact.FirstName.Value + " " + contact.LastName.Value).Trim();
            Individual individual = entry as Individual;
            if (individual != null)
                return (individual.FirstName.Value + " " + individual.LastName.Value).Trim();
            return null;
        }

        /// <summary>
        /// Every case status: the table items whose availability for case actions was saved.
        /// </summary>
        private IEnumerable<UdfSetupTableItem> AllStatuses()
        {
            return Store.Linked(StatusMemberLink, StatusLinkOwner, null).Select(k => Store.Read<UdfSetupTableItem>(k)).Where(s => s != null);
        }

        internal static int StatusId(UdfSetupTableItem status)
        {
            uint machine, sequence;
            MxStore.SplitKey(status.Key, out machine, out sequence);
            return (int)sequence;
        }

        /// <summary>
        /// The table item whose key's sequence number is the status id; null when there is none.
        /// </summary>
        private UdfSetupTableItem FindStatus(int id)
        {
            if (id <= 0)
                return null;
            return AllStatuses().FirstOrDefault(s => StatusId(s) == id);
        }

        private UdfSetupTableItem RequireStatus(int id)
        {
            UdfSetupTableItem status = FindStatus(id);
            if (status == null)
                throw new MxException("The case status was not found.", "No case status has the id " + id + ".");
            return status;
        }

        private bool IsInList(string kind, int statusId)
        {
            UdfSetupTableItem status = FindStatus(statusId);
            return status != null && Store.Linked(kind, StatusLinkOwner, null).Contains(status.Key);
        }

        private void SetLink(string kind, string statusKey, bool on)
        {
            if (on)
                Store.Link(kind, StatusLinkOwner, statusKey);
            else
                Store.Unlink(kind, StatusLinkOwner, statusKey);
        }

        /// <summary>
        /// The statuses available for a case action, as options whose value is the status id,
        /// ordered by sort value, else name; inactive ones are marked.
        /// </summary>
        private OptionList ReadStatusOptionList(string kind)
        {
            OptionList list = new OptionList();
            IEnumerable<UdfSetupTableItem> statuses = Store.Linked(kind, StatusLinkOwner, null)
                .Select(k => Store.Read<UdfSetupTableItem>(k)).Where(s => s != null);
            foreach (UdfSetupTableItem status in statuses)
            {
                Option option = new Option();
                option.Key = status.Key;
                option.FieldValue = StatusId(status).ToString(CultureInfo.InvariantCulture);
                option.DisplayValue = status.Name.Value;
                option.AlternateSortValue = status.AlternateSortValue.Value;
                option.Inactive = status.IsInactive.Value;
                list.Add(option);
            }
            list.Sort((a, b) => string.Compare(SortText(a), SortText(b), StringComparison.CurrentCultureIgnoreCase));
            return list;
        }

        private static string SortText(Option option)
        {
            return string.IsNullOrEmpty(option.AlternateSortValue) ? option.DisplayValue ?? "" : option.AlternateSortValue;
        }

        private OptionList UserOptions(Func<User, bool> has)
        {
            OptionList list = new OptionList();
            foreach (User user in Store.ReadAll<User>().Where(u => !u.Hidden && has(u)))
            {
                Option option = new Option();
                option.Key = user.Key;
                option.FieldValue = user.Key;
                option.DisplayValue = string.IsNullOrEmpty(user.DisplayName) ? user.UserId.Value : user.DisplayName;
                list.Add(option);
            }
            list.Sort((a, b) => string.Compare(a.DisplayValue, b.DisplayValue, StringComparison.CurrentCultureIgnoreCase));
            return list;
        }

        private bool IsTemplateDefined(string templateType)
        {
            return Store.ReadAll<TemplateDocument>().Any(t => string.Equals(t.TemplateType.Value, templateType, StringComparison.OrdinalIgnoreCase));
        }

        private static string NullIfEmpty(string text)
        {
            return string.IsNullOrEmpty(text) ? null : text;
        }

        #endregion
    }
}
