using System;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    // What the External portal's dialogs call that the service did not.

    public partial class AddressAccess
    {
        public AddressList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }
    }

    public partial class AbEntryAccess
    {
        public AddressList ReadAddressList(AbEntry entry)
        {
            if (entry == null)
                throw new MxException("No entry was given.", "ReadAddressList needs an entry.");
            return ReadAddressList(entry.Key);
        }

        public AbEntryList ReadContactList(AbEntry entry)
        {
            if (entry == null)
                throw new MxException("No entry was given.", "ReadContactList needs an entry.");
            return ReadContactList(entry.Key);
        }

        /// <summary>
        /// The contacts of a company that the user may see.
        /// </summary>
        public AbEntryList ReadContactList(string sCompanyKey)
        {
            AbEntryList list = new AbEntryList();
            list.AddRange(ReadContactOnlyList(ComposeSearchStringForContactList(sCompanyKey), 0));
            return list;
        }
    }

    public partial class CSCase
    {
        /// <summary>
        /// A new case of the address-book entry of the key.
        /// </summary>
        public CSCase(string sContactKey) : this()
        {
            ContactKey.Value = sContactKey;
        }
    }

    public partial class CSCaseAccess
    {
        /// <summary>
        /// Assigns (or, with bEscalate, escalates) a stored case to a user with a status of the
        /// assign (escalate) list; a note text given is added to the case as a note. The flags, as
        /// the Employee dialog passes them: notify the assignee, notify the case owner, notify the
        /// customer (from the customer notification template of the action; MxFindObjectException
        /// when none is kept) and add a task to follow the case up in the user's hotlist. The case
        /// then holds what is stored. Needs the right to change cases.
        /// </summary>
        public void Assign(CSCase oCase, bool bEscalate, int iStatus, string sAssignToKey, string sNote,
            bool bFlag1, bool bFlag2, bool bFlag3, bool bFlag4)
        {
            if (oCase == null || string.IsNullOrEmpty(oCase.Key))
                throw new MxException("The case to assign has no key.", "Assign needs the key of a stored case.");
            Session.RequireRight(r => r.CustomerServiceModify, "change cases");
            CSCase stored = ReadCase(oCase.Key);
            if (iStatus != 0 && !IsInList(bEscalate ? StatusForEscalateLink : StatusForAssignLink, iStatus))
                throw new MxException("The status can't be chosen when a case is " + (bEscalate ? "escalated." : "assigned."),
                    "The status " + iStatus + " is not in the " + (bEscalate ? "escalate" : "assign") + " list.");
            if (string.IsNullOrEmpty(sAssignToKey))
                throw new MxException("No user was chosen to assign the case to.", "Assign needs the key of a user.");
            string action = bEscalate ? "Escalate" : "Assign";
            TemplateDocument customerTemplate = CustomerTemplate(action, bFlag3);
            if (iStatus != 0)
                stored.Status.Value = iStatus;
            stored.AssignedTo.Value = sAssignToKey;
            Check(stored, stored.Key);
            UpdateObject(stored);
            if (!string.IsNullOrEmpty(sNote) && sNote.Trim().Length > 0)
            {
                Note note = new Note();
                note.Text.Value = sNote;
                note.Owner.Value = Session.UserKey;
                note.DateTime.StoredValue = MxAccess.Now();
                InsertObject(note, stored.Key);
            }
            if (bFlag4)
                AddFollowUpTask(stored);
            Complete(stored);
            oCase.CopyFrom(stored);
            SendNotices(stored, action, new[] { bFlag1 ? sAssignToKey : null, bFlag2 ? stored.CaseOwner.Value : null }, customerTemplate, null, false, false);
        }

        public void Resolve(CSCase oCase, int iStatus, string sResolvedByKey, int iBillingType, double dFee, double dBillingRate,
            double dBillableTime, string sArticleNumber, string sResolution, bool bCreateDraftArticle,
            bool bFlag1, bool bFlag2, bool bFlag3)
        {
            Resolve(oCase, iStatus, sResolvedByKey, iBillingType, dFee, dBillingRate, dBillableTime, sArticleNumber, sResolution,
                bCreateDraftArticle, bFlag1, bFlag2, bFlag3, false, false);
        }

        /// <summary>
        /// Resolves a stored case with a status of the resolve list: who resolved it, the billing
        /// type, fee, rate and time, the article it refers to; the resolution text becomes its
        /// solution note. With bCreateDraftArticle a draft article is made from the case and its
        /// resolution, and the case refers to it. The flags, in the Employee dialog's order: notify
        /// the assignee, notify the case owner, notify the customer (as for Assign), and give the
        /// users' and the customer's notices the article. The case then holds what is stored.
        /// Needs the right to change cases.
        /// </summary>
        public void Resolve(CSCase oCase, int iStatus, string sResolvedByKey, int iBillingType, double dFee, double dBillingRate,
            double dBillableTime, string sArticleNumber, string sResolution, bool bCreateDraftArticle,
            bool bFlag1, bool bFlag2, bool bFlag3, bool bFlag4, bool bFlag5)
        {
            if (oCase == null || string.IsNullOrEmpty(oCase.Key))
                throw new MxException("The case to resolve has no key.", "Resolve needs the key of a stored case.");
            Session.RequireRight(r => r.CustomerServiceModify, "change cases");
            CSCase stored = ReadCase(oCase.Key);
            if (!IsInList(StatusForResolveLink, iStatus))
                throw new MxException("The status can't be chosen when a case is resolved.", "The status " + iStatus + " is not in the resolve list.");
            TemplateDocument customerTemplate = CustomerTemplate("Resolve", bFlag3);
            if (bCreateDraftArticle)
                sArticleNumber = AddDraftArticle(stored, sResolution).ArticleNumber.Value;
            stored.Status.Value = iStatus;
            stored.ResolvedBy.Value = string.IsNullOrEmpty(sResolvedByKey) ? Session.UserKey : sResolvedByKey;
            stored.ResolvedDate.StoredValue = MxAccess.Now();
            stored.FeeType.Value = iBillingType;
            stored.Fee.Value = dFee;
            stored.BillingRate.Value = dBillingRate;
            stored.BillableTime.Value = dBillableTime;
            stored.ArticleNumber.Value = sArticleNumber ?? "";
            Check(stored, stored.Key);
            UpdateObject(stored);
            SetSolutionNote(stored.Key, sResolution);
            Complete(stored);
            oCase.CopyFrom(stored);
            Article article = string.IsNullOrEmpty(stored.ArticleNumber.Value) ? null
                : Store.ReadAll<Article>().FirstOrDefault(a => string.Equals(a.ArticleNumber.Value, stored.ArticleNumber.Value, StringComparison.OrdinalIgnoreCase));
            SendNotices(stored, "Resolve", new[] { bFlag1 ? stored.AssignedTo.Value : null, bFlag2 ? stored.CaseOwner.Value : null }, customerTemplate, article, bFlag4, bFlag5);
        }
    }

    public partial class UserAccess
    {
        public UserList ReadPegboardUsersList()
        {
            return ReadPegboardUsersList(0);
        }

        /// <summary>
        /// The users whose hotlist (tasks) the user of that key may change: himself and each user
        /// whose HotlistUserModify names him or a group he is a member of.
        /// </summary>
        public UserList ReadHotlistUserModifyList(string sUserKey)
        {
            UserList list = new UserList();
            foreach (User user in Store.ReadAll<User>())
            {
                bool granted = user.Key == sUserKey;
                foreach (string key in (user.Calendar.HotlistUserModify.Value ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(k => k.Trim()))
                    granted |= key == sUserKey || Store.Linked(GroupMemberLink, key, null).Contains(sUserKey);
                if (granted)
                    list.Add(user);
            }
            return list;
        }

        /// <summary>
        /// Fills each user's pegboard with the appointment he is in now (its text and icon);
        /// FoundCurrentName stays empty for a user who is in none.
        /// </summary>
        public void UpdatePegboardWithCurrentAppointments(ref UserList users)
        {
            if (users == null)
                return;
            DateTime now = DateTime.Now;
            Appointment[] current = Store.ReadAll<Appointment>().Where(a =>
            {
                DateTime start, end;
                return DateTime.TryParseExact(a.DateTime.StoredValue ?? "", MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
                    && DateTime.TryParseExact(a.EndDateTime.StoredValue ?? "", MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out end)
                    && start <= now && now < end;
            }).ToArray();
            foreach (User user in users)
            {
                Appointment appt = current.FirstOrDefault(a => string.Equals(a.OwnerId.Value, user.UserId.Value, StringComparison.OrdinalIgnoreCase));
                user.Pegboard.FoundCurrentName.Value = appt == null ? "" : appt.Text.Value;
                user.Pegboard.FoundCurrentRemarks.Value = appt == null ? "" : appt.Text.Value;
                user.Pegboard.FoundCurrentIcon.Value = appt == null ? 0 : appt.IconType.Value;
            }
        }
    }

    public partial class UdfAccess
    {
        /// <summary>
        /// What the portal's field dialog did to a definition, kept in its UserInt.
        /// </summary>
        [System.Flags]
        public enum UDFAccess_DialogFlag
        {
            DIALOG_CREATED = 1,
            DIALOG_MODIFIED = 2
        }
    }

    /// <summary>
    /// What a news item's story is (NewsItem.LinkType).
    /// </summary>
    public enum eNewsLinkType
    {
        message = 0,
        weblink = 1,
        attachedfile = 2,
        kblink = 3
    }

    /// <summary>
    /// TypeId of the user-defined fields that an entry's dialog shows among its basic details.
    /// </summary>
    public static class TypeEnum
    {
        public const int EmailUdf1 = 58850;
        public const int EmailUdf2 = 58851;
        public const int EmailUdf3 = 58852;
        public const int EmailUdf4 = 58853;
        public const int UdfLeadStatus = 57998;
        public const int ValrariaExchangeControllingUdf = 59900;
        public const int MaxCategory = 60030;
        public const int SolicitationCode = 60031;
    }

    public partial class AbEntry
    {
        /// <summary>
        /// Makes the basic field that holds the value of the given field (the first e-mail address
        /// for TypeEnum.EmailUdf1) mandatory when the definition is; a field the entry doesn't
        /// hold among its basic fields, or no definition, leaves the entry as it is.
        /// </summary>
        public void SetBasicFieldMandatoryProperty(UdfDefinition definition)
        {
            if (definition == null)
                return;
            if (definition.TypeId == TypeEnum.EmailUdf1)
                EmailAddress1.Mandatory = definition.Mandatory;
        }
    }

    public partial class AbEntryAccess
    {
        public void AddPartnerLink(AbEntry parent, string sPartnerKey, bool bReplace, string sDescription)
        {
            if (parent == null)
                throw new MxException("No entry was given.", "AddPartnerLink needs an entry.");
            AddPartnerLink(parent.Key, sPartnerKey, bReplace, sDescription);
        }
    }

    public partial class MxObject
    {
        // The kind of record a key names (as the External portal's ObjectType.GetObjectType gives
        // it): the address book's companies, contacts and individuals, cases, opportunities and
        // campaigns.
        public const int CUSTOMER_KT = 10;
        public const int PROSPECT_KT = 11;
        public const int SEARCH_EXTENSION_KT = 12;
        public const int CUSTOMERSERVICE_CASE_KT = 2;
        public const int OPPORTUNITY_KT = 3;
        public const int CAMPAIGN_KT = 4;
    }

    /// <summary>
    /// The kinds of record a tab of the External portal's dialogs belongs to or names, by the
    /// numbers of MxObject's key types: an address book entry (of no kind told, a company, a contact
    /// or an individual), a case, an opportunity, a campaign, a user or a group.
    /// </summary>
    public static class MaxEntryType
    {
        public const int ADDRESSBOOK = 1;
        public const int USER = 5;
        public const int GROUP = 6;
        public const int MAIN = MxObject.CUSTOMER_KT;
        public const int TEAM = MxObject.PROSPECT_KT;
        public const int PERSON = MxObject.SEARCH_EXTENSION_KT;
        public const int CASE = MxObject.CUSTOMERSERVICE_CASE_KT;
        public const int OPPORTUNITY = MxObject.OPPORTUNITY_KT;
        public const int CAMPAIGN = MxObject.CAMPAIGN_KT;
    }

    /// <summary>
    /// The document only links to a file kept elsewhere and can't be handed out.
    /// </summary>
    [Serializable]
    public class MxLinkedDocumentException : MxException
    {
        public MxLinkedDocumentException(string errorMessage, string errorDetail)
            : base(errorMessage, errorDetail)
        {
        }
    }

    public partial class UdfDefinition
    {
        // What the portal's field dialog is to do with the value (kept in UserInt, as
        // UdfAccess.UDFAccess_DialogFlag): insert it, update it, or clear it (delete the stored value).
        public const int USER_INT_PERFORM_INSERT = 1;
        public const int USER_INT_PERFORM_UPDATE = 2;
        public const int USER_INT_USE_EMPTY_STRING = 4;
    }

    public partial class MxDateTime
    {
        public MxDateTime() { }

        /// <summary>
        /// A date and time of the given parts (DatePattern, TimePattern); NullPossible when either
        /// part may be left empty.
        /// </summary>
        public MxDateTime(string sDateValue, string sTimeValue, bool bDateNullPossible, bool bTimeNullPossible)
        {
            DateValue = sDateValue;
            TimeValue = sTimeValue;
            NullPossible = bDateNullPossible || bTimeNullPossible ? 1 : 0;
        }
    }

    public partial class UdfDefinition
    {
        /// <summary>
        /// The data types of a field by the names the case dialog uses: a table field, a date and a
        /// numeric field (others are alphanumeric).
        /// </summary>
        public static class DataTypes
        {
            public const int Integer = dtTABLE;
            public const int DateTime = dtDATE;
            public const int Memo = dtDOUBLE;
        }
    }

    public partial class CSCase
    {
        /// <summary>
        /// A new case of the entry of the key, starting with the values the user's default case
        /// sets, its fields marked mandatory as the library's rule for cases has them.
        /// </summary>
        public CSCase(string sContactKey, DefaultCSCaseEntry defaults, CSCaseAccess access) : this(sContactKey, defaults)
        {
            if (access != null)
                access.RefreshMandatoryFieldProperty(this);
        }
    }

    public partial class AppointmentAccess
    {
        /// <summary>
        /// Removes the record alone: the other users' records and the set's other occurrences stay.
        /// </summary>
        public void Delete(string sKey)
        {
            Delete(sKey, false, false);
        }
    }
}
