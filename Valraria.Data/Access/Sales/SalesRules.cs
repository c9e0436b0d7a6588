using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    // The lists that the sales accesses (opportunities, campaigns, territories, teams) return.

    [Serializable] public class OpportunityList : MxList<Opportunity> { }
    [Serializable] public class OpportunityStageList : MxList<OpportunityStage> { }
    [Serializable] public class OpportunityCompletionReasonList : MxList<OpportunityCompletionReason> { }
    [Serializable] public class CampaignList : MxList<Campaign> { }
    [Serializable] public class CampaignAccountList : MxList<CampaignAccount> { }
    [Serializable] public class TerritoryList : MxList<Territory> { }
    [Serializable] public class TeamList : MxList<Team> { }
    [Serializable] public class TeamMemberList : MxList<TeamMember> { }

    public partial class AddressBookMaster
    {
        public OpportunityAccess CreateOpportunityAccess(string loginString)
        {
            return new OpportunityAccess(Session(loginString));
        }

        public CampaignAccess CreateCampaignAccess(string loginString)
        {
            return new CampaignAccess(Session(loginString));
        }

        public CampaignAccountAccess CreateCampaignAccountAccess(string loginString)
        {
            return new CampaignAccountAccess(Session(loginString));
        }

        public TerritoryAccess CreateTerritoryAccess(string loginString)
        {
            return new TerritoryAccess(Session(loginString));
        }

        public TeamAccess CreateTeamAccess(string loginString)
        {
            return new TeamAccess(Session(loginString));
        }
    }

    /// <summary>
    /// A strategy of the strategy library (no parent) or the strategy that an opportunity follows
    /// (the opportunity's child); its steps are its OpportunityStep children.
    /// </summary>
    public partial class OpportunityStrategy : MxAbObject
    {
        public MxString Name = new MxString();
        public MxString Description = new MxString();
    }

    /// <summary>
    /// One step of an OpportunityStrategy (its child).
    /// </summary>
    public partial class OpportunityStep : MxAbObject
    {
        public MxString Name = new MxString();
    }

    /// <summary>
    /// What the sales accesses share: who is an administrator, the users' rights and names, the
    /// stored record a partly sent object stands for, the whole number of a key.
    /// </summary>
    internal static class SalesRules
    {

        internal static User RequireUser(MxStore store, string userKey)
        {
            User user = string.IsNullOrEmpty(userKey) ? null : store.Read<User>(userKey);
            if (user == null)
                throw new MxException("The user was not found.", "No user has the key '" + userKey + "'.");
            return user;
        }

        internal static string NameOf(User user)
        {
            if (!string.IsNullOrEmpty(user.DisplayName))
                return user.DisplayName;
            return user.UserId.Value;
        }

        /// <summary>
        /// The address book entry of a key: a company, an individual or a contact (not a default
        /// entry); MxException when there is none.
        /// </summary>
        internal static AbEntry RequireEntry(MxStore store, string key, string what)
        {
            AbEntry entry = string.IsNullOrEmpty(key) ? null : store.Read<AbEntry>(key);
            if (entry == null || entry is DefaultEntry)
                throw new MxException("The " + what + " was not found.", "No address book entry has the key '" + key + "'.");
            return entry;
        }

        internal static string NameOf(AbEntry entry)
        {
            string name = entry.GetFieldValue("CompanyName");
            if (entry is Company && !string.IsNullOrEmpty(name))
                return name;
            return string.IsNullOrEmpty(entry.FullName.Value) ? name : entry.FullName.Value;
        }

        /// <summary>
        /// The whole number that stands for a record in option lists and integer fields: the
        /// sequence number of its key.
        /// </summary>
        internal static int NumberOf(string key)
        {
            uint machine, sequence;
            MxStore.SplitKey(key, out machine, out sequence);
            return (int)sequence;
        }

        /// <summary>
        /// The stored record that a sent object stands for, with the sent values laid over it: a
        /// value the sender left unset (null) keeps the stored one.
        /// </summary>
        internal static T Merge<T>(MxStore store, T sent, string what) where T : MxAbObject
        {
            T stored = string.IsNullOrEmpty(sent.Key) ? null : store.Read<T>(sent.Key);
            if (stored == null || stored.GetType() != sent.GetType())
                throw new MxException("The " + what + " was not found.", "No " + what + " has the key '" + sent.Key + "'.");
            foreach (KeyValuePair<string, string> value in sent.GetValues())
                if (value.Value != null)
                    stored.SetValue(value.Key, value.Value);
            return stored;
        }

        internal static bool Same(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The notes of a record that the logged-in user may read: administrators all; others the
        /// public ones (no read access), their own and those readable by them or a group of theirs.
        /// </summary>
        internal static NoteList NotesOf(MxSession session, string parentKey)
        {
            NoteList notes = new NoteList();
            bool admin = session.IsAdministrator();
            HashSet<string> groups = new HashSet<string>(session.Store.Linked(MxAccess.GroupMemberLink, null, session.UserKey));
            foreach (Note note in session.Store.ReadChildren<Note>(parentKey))
                if (note.GetType() == typeof(Note) && (admin || string.IsNullOrEmpty(note.ReadAccess.Value) || note.ReadAccess.Value == session.UserKey
                    || note.Owner.Value == session.UserKey || note.Creator.Value == session.UserKey || groups.Contains(note.ReadAccess.Value)))
                    notes.Add(note);
            return notes;
        }

        /// <summary>
        /// The documents of a record that the logged-in user may read (owned by them or anyone's
        /// when no owner is set, all for an administrator).
        /// </summary>
        internal static DocumentList DocumentsOf(MxSession session, string parentKey)
        {
            DocumentList documents = new DocumentList();
            bool admin = session.IsAdministrator();
            foreach (Document document in session.Store.ReadChildren<Document>(parentKey))
                if (admin || string.IsNullOrEmpty(document.Owner.Value) || document.Owner.Value == session.UserKey || document.Creator.Value == session.UserKey)
                    documents.Add(document);
            return documents;
        }

        /// <summary>
        /// The key-field list (a KeyFieldDefinitionList) chosen by the logged-in user for a kind of
        /// record, kept as an address-book setting per user; "" when none is chosen.
        /// </summary>
        internal static string ReadKeyFieldSettings(MxSession session, string kind)
        {
            return session.Store.GetInfo(KeyFieldSettingName(session, kind)) ?? "";
        }

        /// <summary>
        /// Chooses the key-field list for the logged-in user; an empty key clears the choice. The
        /// key must be that of a key-field list.
        /// </summary>
        internal static void SaveKeyFieldSettings(MxSession session, string kind, string keyFieldListKey)
        {
            if (!string.IsNullOrEmpty(keyFieldListKey) && session.Store.Read<KeyFieldDefinitionList>(keyFieldListKey) == null)
                throw new MxException("The key field list was not found.", "No key field list has the key '" + keyFieldListKey + "'.");
            session.Store.SetInfo(KeyFieldSettingName(session, kind), keyFieldListKey ?? "");
        }

        private static string KeyFieldSettingName(MxSession session, string kind)
        {
            return kind + "KeyFields:" + session.UserKey;
        }

        /// <summary>
        /// The key-field lists for records like record that the logged-in user may choose: the
        /// public ones (no owner), their own and their groups'; all for an administrator. Sorted by name.
        /// </summary>
        internal static OptionList KeyFieldListOptions(MxSession session, MxAbObject record)
        {
            int entryType = UdfAccess.KeyFieldEntryType(record);
            bool admin = session.IsAdministrator();
            HashSet<string> groups = new HashSet<string>(session.Store.Linked(MxAccess.GroupMemberLink, null, session.UserKey));
            OptionList options = new OptionList();
            foreach (KeyFieldDefinitionList list in session.Store.ReadAll<KeyFieldDefinitionList>().Where(l => l.EntryType == entryType)
                .Where(l => admin || string.IsNullOrEmpty(l.Owner.Value) || l.Owner.Value == session.UserKey || groups.Contains(l.Owner.Value))
                .OrderBy(l => l.Name.Value, StringComparer.CurrentCultureIgnoreCase))
                options.Add(NewOption(list.Key, list.Name.Value, list.Key));
            return options;
        }

        internal static Option NewOption(string key, string displayValue, string fieldValue)
        {
            Option option = new Option();
            option.Key = key;
            option.DisplayValue = displayValue;
            option.FieldValue = fieldValue;
            option.AlternateSortValue = displayValue;
            return option;
        }
    }
}
