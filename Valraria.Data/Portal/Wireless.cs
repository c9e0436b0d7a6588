using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// What the Wireless portal's pages call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class MxLoginException
    {
        /// <summary>
        /// A login refused for want of an address book, a user ID or a password.
        /// </summary>
        public MxLoginException() : base("The user ID or password is not correct.", string.Empty) { }
    }

    /// <summary>
    /// The address book's database server is not running.
    /// </summary>
    [Serializable]
    public class MxDbServerRunningException : MxException
    {
        public MxDbServerRunningException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// The database's password policy asks the user for a new password; ErrorDetail is the token
    /// that completes the change.
    /// </summary>
    [Serializable]
    public class MxDbPasswordPolicyException : MxException
    {
        public MxDbPasswordPolicyException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// A forced password change refused: the new password does not meet the policy.
    /// </summary>
    [Serializable]
    public class MxValidPasswordPolicyTokenException : MxException
    {
        public MxValidPasswordPolicyTokenException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// The address book's database is of another version than the library; ErrorDetail is "NEW",
    /// "OLD" or "SQLONLY".
    /// </summary>
    [Serializable]
    public class MxCompatibleDbVersionException : MxException
    {
        public MxCompatibleDbVersionException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class UserAccess
    {
        /// <summary>
        /// The groups the user is a member of.
        /// </summary>
        public GroupList ReadGroupList(User user)
        {
            return ReadGroupList(user.Key);
        }
    }

    public partial class UserAccess
    {
        /// <summary>
        /// The users that the search string matches.
        /// </summary>
        public UserList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }

        /// <summary>
        /// The users that the search string matches, for lookups by key or ID (the library reads
        /// a user whole, so this is ReadList).
        /// </summary>
        public UserList ReadListLight(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }
    }

    public partial class GroupAccess
    {
        /// <summary>
        /// The groups that the search string matches.
        /// </summary>
        public GroupList ReadList(string sSearchString)
        {
            return ReadList(sSearchString, 0);
        }
    }

    public partial class User
    {
        /// <summary>
        /// What a user that no longer exists is shown as.
        /// </summary>
        public static string ComposeDeletedUserDisplayName(string sUserKey)
        {
            return "(deleted user " + sUserKey + ")";
        }
    }

    public partial class AbEntry
    {
        /// <summary>
        /// The address-book entry key of a key that names an entry; every entry key of this library
        /// is already one.
        /// </summary>
        public static string ToAbEntryKey(string sKey)
        {
            return sKey;
        }
    }

    /// <summary>
    /// A key of another kind of record than the one asked for.
    /// </summary>
    [Serializable]
    public class MxKeyTypeException : MxException
    {
        public MxKeyTypeException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class AbEntryAccess
    {
        /// <summary>
        /// The cases of an address-book entry, those whose contact or parent it is; MxKeyTypeException
        /// when the key is not an entry's.
        /// </summary>
        public CSCaseList ReadCSCaseList(string sAbEntryKey)
        {
            CheckEntryKey(sAbEntryKey);
            CSCaseList list = new CSCaseList();
            list.AddRange(Store.ReadAll<CSCase>().Where(c => c.GetType() == typeof(CSCase) && (c.ContactKey.Value == sAbEntryKey || c.ParentKey == sAbEntryKey)));
            return list;
        }

        /// <summary>
        /// The opportunities of an address-book entry; MxKeyTypeException when the key is not an
        /// entry's.
        /// </summary>
        public OpportunityList ReadOpportunityList(string sAbEntryKey)
        {
            CheckEntryKey(sAbEntryKey);
            OpportunityList list = new OpportunityList();
            list.AddRange(Store.ReadChildren<Opportunity>(sAbEntryKey));
            return list;
        }

        /// <summary>
        /// Sets which fields of the entry must be filled: the library's rule for its kind of entry.
        /// </summary>
        public void RefreshMandatoryFieldProperty(AbEntry entry)
        {
            entry.TakeMandatoryFrom((MxAbObject)Activator.CreateInstance(entry.GetType()));
        }

        /// <summary>
        /// The partners of an entry; each partner's description goes in hashAdditionalInfo under
        /// the partner's key.
        /// </summary>
        public AbEntryList ReadPartnerList(AbEntry entry, ref Hashtable hashAdditionalInfo)
        {
            AbEntryList list = new AbEntryList();
            foreach (string key in Store.Linked(AbEntryRules.PartnerLink, entry.Key, null))
            {
                AbEntry partner = Store.Read<AbEntry>(key);
                if (partner == null)
                    continue;
                list.Add(partner);
                if (hashAdditionalInfo != null)
                    hashAdditionalInfo[partner.Key] = Store.GetInfo(PartnerDescriptionName(entry.Key, partner.Key)) ?? "";
            }
            return list;
        }

        private void CheckEntryKey(string sKey)
        {
            if (string.IsNullOrEmpty(sKey) || Store.Read<AbEntry>(sKey) == null)
                throw new MxKeyTypeException("The key is not of an address book entry.", sKey ?? "");
        }
    }

    public partial class MxAbObject
    {
        /// <summary>
        /// Every field of the object, nested objects' included.
        /// </summary>
        public List<MxField> FieldList
        {
            get { return Fields().Select(f => f.Value).ToList(); }
        }

        /// <summary>
        /// Gives each field without a label its name in words as label ("StateProvince" is "State Province").
        /// </summary>
        public void SetFieldLabels()
        {
            foreach (KeyValuePair<string, MxField> field in Fields())
                if (field.Value.FieldLabel == null)
                    field.Value.FieldLabel = LabelOf(field.Value.FieldName ?? field.Key);
        }
    }

    public partial class UdfDefinition
    {
        /// <summary>
        /// A new field of the definition's data type with no value, keyed by the definition; with
        /// its name, label and flags when bDescribed.
        /// </summary>
        public MxField NewEmptyField(bool bDescribed)
        {
            MxField field;
            switch (DataType)
            {
                case dtSTRING:
                    field = new MxString { MaximumCharacters = MaximumCharacters };
                    break;
                case dtDOUBLE:
                    field = new MxDouble();
                    break;
                case dtDATE:
                    field = new MxDateTime();
                    break;
                case dtTABLE:
                    field = new MxTable();
                    break;
                default:
                    field = new MxField();
                    break;
            }
            field.Key = Key;
            if (bDescribed)
            {
                field.FieldName = FieldName;
                field.FieldLabel = FieldName;
                field.Mandatory = Mandatory;
                field.Modifiable = Modifiable;
            }
            return field;
        }
    }

    public partial class Individual
    {
        /// <summary>
        /// A new individual with the values of the user's default entry.
        /// </summary>
        public Individual(DefaultEntry defaultEntry) : this()
        {
            ApplyDefaultEntry(defaultEntry);
        }
    }
}
