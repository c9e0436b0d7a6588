using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Valraria.Data
{
    // The lists that the address book entry and address accesses return.

    [Serializable] public class AbEntryList : MxList<AbEntry> { }
    [Serializable] public class CompanyList : MxList<Company> { }
    [Serializable] public class ContactList : MxList<Contact> { }
    [Serializable] public class AddressList : MxList<Address> { }

    /// <summary>
    /// The old password given to ChangeExternalPassword is not the entry's portal password.
    /// </summary>
    [Serializable]
    public class MxChangePasswordOldPasswordCorrectException : MxException
    {
        public MxChangePasswordOldPasswordCorrectException(string errorMessage, string errorDetail)
            : base(errorMessage, errorDetail)
        {
        }
    }

    /// <summary>
    /// What the entry and address accesses share: who may see and change an entry, the settings
    /// kept per user, the entries' portal passwords and the moving of related records from one
    /// entry to another in the generic store.
    /// </summary>
    internal static partial class AbEntryRules
    {
        // Link kinds between entries (owner, member): an entry's partners and competitors, and
        // entries related to each other.
        internal const string PartnerLink = "Partner";
        internal const string CompetitorLink = "Competitor";
        internal const string RelatedEntryLink = "RelatedEntry";
        internal const string OrderDeskLink = "OrderDesk";

        internal const int RecentEntryCount = 20;

        #region Access to entries

        internal static bool Same(string a, string b)
        {
            return !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The user itself and the groups it belongs to.
        /// </summary>
        private static HashSet<string> Identities(MxSession session)
        {
            HashSet<string> keys = new HashSet<string>(session.Store.Linked(MxAccess.GroupMemberLink, null, session.UserKey), StringComparer.OrdinalIgnoreCase);
            keys.Add(session.UserKey);
            return keys;
        }

        /// <summary>
        /// Whether the session's user may see an entry: administrators every entry; others the
        /// public ones (no read access or no owner), those whose read access or owner is the user
        /// or one of its groups.
        /// </summary>
        internal static bool CanRead(MxSession session, AbEntry entry)
        {
            return Viewer(session)(entry, false);
        }

        /// <summary>
        /// Whether the session's user has full access to (may change) an entry: administrators to
        /// every entry; others to the public ones (no owner) and those owned by the user or one
        /// of its groups.
        /// </summary>
        internal static bool HasFullAccess(MxSession session, AbEntry entry)
        {
            return Viewer(session)(entry, true);
        }

        /// <summary>
        /// CanRead (fullAccess false) and HasFullAccess (true) for many entries, with the user's
        /// rights and groups read once.
        /// </summary>
        internal static Func<AbEntry, bool, bool> Viewer(MxSession session)
        {
            if (session.IsAdministrator())
                return (entry, fullAccess) => true;
            HashSet<string> me = Identities(session);
            return (entry, fullAccess) => string.IsNullOrEmpty(entry.Owner.Value) || me.Contains(entry.Owner.Value)
                || (!fullAccess && (string.IsNullOrEmpty(entry.ReadAccess.Value) || me.Contains(entry.ReadAccess.Value)));
        }

        internal static void CheckFullAccess(MxSession session, AbEntry entry)
        {
            if (!HasFullAccess(session, entry))
                throw new MxException("You are not allowed to change this entry.", "The entry '" + entry.Key + "' belongs to '" + entry.Owner.Value + "'.");
        }

        /// <summary>
        /// Throws MxException unless the user is an administrator or holds the right.
        /// </summary>
        internal static void CheckRight(MxSession session, Func<User.RightsClass, MxBoolean> right, string what)
        {
            if (session.Admin)
                return;
            User user = session.ReadActingUser();
            if (user != null && (user.Rights.Administrator.Value || right(user.Rights).Value))
                return;
            throw new MxException("You are not allowed to " + what + ".", "User '" + session.UserId + "' lacks the right to " + what + ".");
        }

        /// <summary>
        /// The stored entry (company, individual or contact) of a key; MxException when there is
        /// none. Users' default entries are not entries of the address book.
        /// </summary>
        internal static T ReadEntry<T>(MxStore store, string key) where T : AbEntry
        {
            T entry = string.IsNullOrEmpty(key) ? null : store.Read<T>(key);
            if (entry == null || entry is DefaultEntry)
                throw new MxException("The address book entry was not found.", "No " + typeof(T).Name + " has the key '" + key + "'.");
            return entry;
        }

        /// <summary>
        /// Every stored entry of type T that the user may see and the search string matches, at
        /// most maxRecords of them when that is above 0.
        /// </summary>
        internal static List<T> ReadEntries<T>(MxSession session, string searchString, int maxRecords) where T : AbEntry
        {
            SearchEvaluator search = SearchEvaluator.Parse(searchString);
            SearchContext context = new SearchContext(session.Store);
            Func<AbEntry, bool, bool> viewer = Viewer(session);
            IEnumerable<T> found = session.Store.ReadAll<T>()
                .Where(e => !(e is DefaultEntry) && viewer(e, false) && search.Matches(e, context));
            return (maxRecords > 0 ? found.Take(maxRecords) : found).ToList();
        }

        /// <summary>
        /// The name an entry is listed by: a company's name, a person's first, middle and last
        /// names.
        /// </summary>
        internal static string ComposeFullName(AbEntry entry)
        {
            Company company = entry as Company;
            if (company != null)
                return (company.CompanyName.Value ?? "").Trim();
            Contact contact = entry as Contact;
            if (contact != null)
                return Join(contact.FirstName.Value, contact.MiddleName.Value, contact.LastName.Value);
            Individual individual = entry as Individual;
            if (individual != null)
                return Join(individual.FirstName.Value, individual.MiddleName.Value, individual.LastName.Value);
            return entry.FullName.Value;
        }

        private static string Join(params string[] parts)
        {
            return string.Join(" ", parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
        }

        #endregion

        #region Settings per user

        private static string UserSettingName(MxSession session, string name)
        {
            return "User:" + session.UserKey + ":" + name;
        }

        internal static string GetUserSetting(MxSession session, string name)
        {
            string value = session.Store.GetInfo(UserSettingName(session, name));
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// Keeps a setting of the session's user; null removes it.
        /// </summary>
        internal static void SetUserSetting(MxSession session, string name, string value)
        {
            session.Store.SetInfo(UserSettingName(session, name), value);
        }

        internal static List<string> GetUserKeyList(MxSession session, string name)
        {
            string value = GetUserSetting(session, name);
            return value == null ? new List<string>() : value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        internal static void SetUserKeyList(MxSession session, string name, IEnumerable<string> keys)
        {
            string value = string.Join(",", keys);
            SetUserSetting(session, name, value.Length == 0 ? null : value);
        }

        /// <summary>
        /// Puts an entry at the top of the user's recent entries, which keep the latest
        /// RecentEntryCount entries, each once.
        /// </summary>
        internal static void AddRecentEntry(MxSession session, string entryKey)
        {
            ReadEntry<AbEntry>(session.Store, entryKey);
            List<string> keys = GetUserKeyList(session, "RecentEntries");
            keys.RemoveAll(k => Same(k, entryKey));
            keys.Insert(0, entryKey);
            SetUserKeyList(session, "RecentEntries", keys.Take(RecentEntryCount));
        }

        #endregion

        #region Portal passwords

        private static string PasswordName(string entryKey)
        {
            return "AbEntry:" + entryKey + ":ExternalPassword";
        }

        /// <summary>
        /// Whether the password is the entry's portal password. An entry whose password was never
        /// set takes its portal PIN.
        /// </summary>
        internal static bool CheckExternalPassword(MxStore store, AbEntry entry, string password)
        {
            string stored = store.GetInfo(PasswordName(entry.Key));
            if (string.IsNullOrEmpty(stored))
                return string.Equals(entry.PortalPin.Value ?? "", password ?? "", StringComparison.Ordinal);
            string[] parts = stored.Split(':');
            return parts.Length == 2 && AddressBookMaster.Hash(password, Convert.FromBase64String(parts[0])) == parts[1];
        }

        internal static void SetExternalPassword(MxStore store, string entryKey, string password)
        {
            byte[] salt = AddressBookMaster.NewSalt();
            store.SetInfo(PasswordName(entryKey), Convert.ToBase64String(salt) + ":" + AddressBookMaster.Hash(password, salt));
        }

        #endregion

        #region Related records

        /// <summary>
        /// A new object of the same type with the same values, not stored.
        /// </summary>
        internal static T Clone<T>(T obj) where T : MxAbObject
        {
            T copy = (T)Activator.CreateInstance(obj.GetType());
            copy.SetValues(obj.GetValues());
            return copy;
        }

        /// <summary>
        /// Moves the links of one kind from the source to the target, where the source is the
        /// member and, when asOwner, where it is the owner; a link of the target to itself is
        /// dropped.
        /// </summary>
        internal static void Relink(MxStore store, string kind, string sourceKey, string targetKey, bool asOwner)
        {
            foreach (string owner in store.Linked(kind, null, sourceKey))
            {
                store.Unlink(kind, owner, sourceKey);
                if (!Same(owner, targetKey))
                    store.Link(kind, owner, targetKey);
            }
            if (!asOwner)
                return;
            foreach (string member in store.Linked(kind, sourceKey, null))
            {
                store.Unlink(kind, sourceKey, member);
                if (!Same(member, targetKey))
                    store.Link(kind, targetKey, member);
            }
        }

        /// <summary>
        /// Moves the memberships of the source in objects of type TOwner (of any link kind but
        /// the ones excepted) to the target.
        /// </summary>
        internal static void RelinkMemberships<TOwner>(MxStore store, string sourceKey, string targetKey, params string[] exceptKinds) where TOwner : MxAbObject
        {
            foreach (KeyValuePair<string, string> link in store.LinksOf(null, sourceKey))
            {
                if (exceptKinds.Contains(link.Key) || store.Read<TOwner>(link.Value) == null)
                    continue;
                store.Unlink(link.Key, link.Value, sourceKey);
                store.Link(link.Key, link.Value, targetKey);
            }
        }

        /// <summary>
        /// The stored T that belong to an entry: its children and those whose named fields hold
        /// its key.
        /// </summary>
        internal static List<T> Belonging<T>(MxStore store, string entryKey, params string[] fieldNames) where T : MxAbObject
        {
            HashSet<string> children = new HashSet<string>(store.ReadChildren<T>(entryKey).Select(o => o.Key));
            return store.ReadAll<T>().Where(o => children.Contains(o.Key) || fieldNames.Any(f => Same(o.GetFieldValue(f), entryKey))).ToList();
        }

        /// <summary>
        /// Makes the T that belong to the source belong to the target: children become the
        /// target's, the named fields that hold the source's key get the target's.
        /// </summary>
        internal static void Repoint<T>(MxStore store, string sourceKey, string targetKey, params string[] fieldNames) where T : MxAbObject
        {
            HashSet<string> children = new HashSet<string>(store.ReadChildren<T>(sourceKey).Select(o => o.Key));
            foreach (T obj in store.ReadAll<T>())
            {
                bool changed = false;
                foreach (string field in fieldNames)
                    if (Same(obj.GetFieldValue(field), sourceKey))
                        changed |= obj.SetValue(field, targetKey);
                if (changed)
                    store.Update(obj);
                if (children.Contains(obj.Key))
                    store.SetParent(obj.Key, targetKey);
            }
        }

        /// <summary>
        /// Copies the T that belong to the source to the target (as its children when they were
        /// the source's, with the named fields pointing at the target); deleteSource removes the
        /// originals. Returns the copies.
        /// </summary>
        internal static List<T> CopyBelonging<T>(MxStore store, string sourceKey, string targetKey, bool deleteSource, Action<T> change, params string[] fieldNames) where T : MxAbObject
        {
            HashSet<string> children = new HashSet<string>(store.ReadChildren<T>(sourceKey).Select(o => o.Key));
            List<T> copies = new List<T>();
            foreach (T original in Belonging<T>(store, sourceKey, fieldNames))
            {
                T copy = Clone(original);
                foreach (string field in fieldNames)
                    if (Same(copy.GetFieldValue(field), sourceKey))
                        copy.SetValue(field, targetKey);
                if (change != null)
                    change(copy);
                store.Insert(copy, children.Contains(original.Key) ? targetKey : store.ParentOf(original.Key));
                copies.Add(copy);
                if (deleteSource)
                    store.Delete(original.Key);
            }
            return copies;
        }

        #endregion
    }
}
