using System;
using System.Collections.Generic;

namespace Valraria.Data
{
    /// <summary>
    /// A portal login refused: the user ID or password is not correct.
    /// </summary>
    [Serializable]
    public partial class MxLoginException : MxException
    {
        public MxLoginException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// A portal login refused because the login is disabled.
    /// </summary>
    [Serializable]
    public class MxLoginDisabledException : MxException
    {
        public MxLoginDisabledException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// A portal login whose address-book entry can't be read.
    /// </summary>
    [Serializable]
    public class MxExternalLoginResolveAbEntryException : MxException
    {
        public MxExternalLoginResolveAbEntryException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// A new portal login whose user ID is a login of the context already.
    /// </summary>
    [Serializable]
    public class MxExternalLoginUniqueIdException : MxException
    {
        public MxExternalLoginUniqueIdException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class UserAccess
    {
        /// <summary>
        /// The users that the search string matches, at most iMaxRecords of them when that is above 0.
        /// </summary>
        public UserList ReadList(string sSearchString, int iMaxRecords)
        {
            UserList list = new UserList();
            list.AddRange(ReadObjects<User>(sSearchString, iMaxRecords));
            return list;
        }
    }

    public partial class AbEntry
    {
        /// <summary>
        /// What says who made and changed an entry and which entry it is: a default entry gives none of it.
        /// </summary>
        private static readonly HashSet<string> NotDefaulted = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "FullName", "ClientId", "ContactNumber", "Creator", "CreationDate", "ModifiedBy", "LastModifyDate", "PortalPin", "AbEntryType"
        };

        /// <summary>
        /// Gives the entry's empty fields the values the default entry sets (the values a user's new
        /// entries start with); fields the entry has a value in keep it.
        /// </summary>
        public void ApplyDefaultEntry(DefaultEntry defaultEntry)
        {
            Dictionary<string, string> unset = new DefaultEntry().GetValues();
            Dictionary<string, string> blank = ((AbEntry)Activator.CreateInstance(GetType())).GetValues();
            Dictionary<string, string> current = GetValues();
            foreach (KeyValuePair<string, string> value in defaultEntry.GetValues())
            {
                string was, now;
                if (NotDefaulted.Contains(value.Key) || (unset.TryGetValue(value.Key, out was) && Same(was, value.Value)))
                    continue;
                if (current.TryGetValue(value.Key, out now) && blank.TryGetValue(value.Key, out was) && Same(was, now))
                    SetValue(value.Key, value.Value);
            }
        }

        private static bool Same(string a, string b)
        {
            return (a ?? "") == (b ?? "");
        }
    }

    internal static partial class AbEntryRules
    {
        /// <summary>
        /// Whether the login is a portal login (the e-store's, a publishing center's) and the entry is
        /// the one it stands for or, when that is a contact, its company: the shopper keeps their own
        /// details.
        /// </summary>
        internal static bool IsPortalOwnEntry(MxSession session, string entryKey)
        {
            if (session.Admin || session.ReadUser() != null || string.IsNullOrEmpty(entryKey))
                return false;
            if (Same(entryKey, session.UserKey))
                return true;
            Contact self = session.Store.Read<AbEntry>(session.UserKey) as Contact;
            return self != null && Same(self.ParentKey.Value, entryKey);
        }
    }
}
