using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace Valraria.Data
{
    // What the External portal (its login pages, content and admin pages) calls that the service did not.

    /// <summary>
    /// The errors the portal login pages tell apart; each is an MxException.
    /// </summary>
    public class MxForgottenCredentialMandatoryConfigurationException : MxException
    {
        public MxForgottenCredentialMandatoryConfigurationException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public class MxForgottenCredentialMandatoryFieldsException : MxException
    {
        public MxForgottenCredentialMandatoryFieldsException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public class MxExternalLoginRetrieveException : MxException
    {
        public MxExternalLoginRetrieveException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public class MxLoginAddressBookDefinitionException : MxException
    {
        public MxLoginAddressBookDefinitionException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public class MxExternalLoginCreateException : MxException
    {
        public MxExternalLoginCreateException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public class MxExternalLoginCategoryRequirementException : MxException
    {
        public MxExternalLoginCategoryRequirementException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public class MxMaConfigConnectionException : MxException
    {
        public MxMaConfigConnectionException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    /// <summary>
    /// A text longer or shorter than its field allows.
    /// </summary>
    public class MxStringCheckCharacterCountException : MxException
    {
        public MxStringCheckCharacterCountException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class AbEntry
    {
        /// <summary>
        /// A person's full name from its parts, the empty ones left out: "First Middle Last", or
        /// with bFirstNameFirst false "Last, First Middle".
        /// </summary>
        public static string ConstructFullName(string sFirstName, string sMiddleName, string sLastName, bool bFirstNameFirst)
        {
            string given = string.Join(" ", new[] { sFirstName, sMiddleName }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            string last = (sLastName ?? "").Trim();
            if (bFirstNameFirst)
                return string.Join(" ", new[] { given, last }.Where(s => s.Length > 0));
            return last.Length == 0 ? given : given.Length == 0 ? last : last + ", " + given;
        }
    }

    public partial class MxAbObject
    {
        /// <summary>
        /// A stored record's texts that were never set read as empty, as the portals' pages read them.
        /// </summary>
        internal void BlankUnsetTexts()
        {
            foreach (System.Collections.Generic.KeyValuePair<string, MxField> field in Fields())
            {
                MxString text = field.Value as MxString;
                if (text != null && text.Value == null)
                    text.Value = "";
            }
        }
    }

    public partial class MxString
    {
        public static explicit operator string(MxString field)
        {
            return field == null ? null : field.Value;
        }
    }

    public partial class ConfigSettingAccess
    {
        public ConfigSettingList ReadList(string sSearchString, FetchStrategy fetchStrategy)
        {
            return ReadList(sSearchString, 0);
        }

        public void Delete(ConfigSetting setting)
        {
            if (setting == null || string.IsNullOrEmpty(setting.Key))
                throw new MxException("The setting to remove has no key.", "Delete needs a stored setting.");
            Delete(setting.Key);
        }
    }

    public partial class NewsItemAccess
    {
        public void Delete(NewsItem pNewsItem)
        {
            if (pNewsItem == null || string.IsNullOrEmpty(pNewsItem.Key))
                throw new MxException("The news item to remove has no key.", "Delete needs a stored news item.");
            Delete(pNewsItem.Key);
        }
    }

    public partial class OptionAccess
    {
        /// <summary>
        /// The names of the user-defined fields of address-book entries; an option's FieldValue is
        /// the field's TypeId, which the quick-info links name their field by.
        /// </summary>
        public OptionList ReadUdfNames()
        {
            OptionList list = new OptionList();
            foreach (UdfDefinition definition in new UdfAccess(Session).Definitions(null, s => UdfAccess.KindOfSetup(s) == UdfSetupFor.AbEntry))
            {
                Option option = NewOption(definition.Key, definition.FieldName);
                option.FieldValue = definition.TypeId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                list.Add(option);
            }
            return list;
        }

        /// <summary>
        /// The choices a field without a table has: a news item's LinkType, the kinds of story
        /// (a message, a web link, an attached file, a knowledge-base link); none for other fields.
        /// </summary>
        private static OptionList FixedChoices(MxField field)
        {
            OptionList list = new OptionList();
            if (string.Equals(field.FieldName, "LinkType", StringComparison.OrdinalIgnoreCase))
            {
                string[] kinds = { "Message", "Web link", "Attached file", "Knowledge base link" };
                for (int i = 0; i < kinds.Length; i++)
                    list.Add(NewOption(i.ToString(System.Globalization.CultureInfo.InvariantCulture), kinds[i]));
            }
            return list;
        }

        // The news topics: the items of the table field the portal keeps its visitors' interests in.
        private const int TopicsList = 22032;

        /// <summary>
        /// The choices of a table field as for a stored record (see the five-argument ReadList);
        /// for the news topics list, the items of the interests table field numbered iVariable, none
        /// when the address book has no such field.
        /// </summary>
        public OptionList ReadList(int iOptionListId, string sFieldName, string sFieldValue, int iVariable)
        {
            if (iOptionListId != TopicsList)
                return ReadList(iOptionListId, sFieldName, sFieldValue, iVariable, false);
            try
            {
                return ReadList(iVariable, sFieldName, sFieldValue, 0, false);
            }
            catch (MxException)
            {
                return new OptionList();
            }
        }
    }

    public partial class Email
    {
        /// <summary>
        /// Whether the text is one e-mail address (name@domain), as System.Net.Mail reads it.
        /// </summary>
        public static bool IsValidEmailAddress(string sEmailAddress)
        {
            if (string.IsNullOrWhiteSpace(sEmailAddress) || sEmailAddress.IndexOfAny(new[] { ',', ';' }) >= 0)
                return false;
            try
            {
                System.Net.Mail.MailAddress address = new System.Net.Mail.MailAddress(sEmailAddress.Trim());
                return address.Address == sEmailAddress.Trim() && address.Host.Length > 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }

    public partial class UserAccess
    {
        /// <summary>
        /// The users shown on the whereabouts pegboard: those who log in to the address book, at
        /// most iMaxRecords of them when that is above 0.
        /// </summary>
        public UserList ReadPegboardUsersList(int iMaxRecords)
        {
            UserList list = new UserList();
            foreach (User user in ReadList("", 0))
            {
                if (!user.Rights.AllowValrariaLogin.Value)
                    continue;
                if (iMaxRecords > 0 && list.Count >= iMaxRecords)
                    break;
                list.Add(user);
            }
            return list;
        }
    }

    public partial class UdfAccess
    {
        /// <summary>
        /// The values (fields) of a record that has them.
        /// </summary>
        /// <summary>
        /// Whether records of the record's kind have user-defined fields (a knowledge-base article,
        /// for one, has none).
        /// </summary>
        internal static bool HasUdfs(MxAbObject record)
        {
            try
            {
                KindOf(record);
                return true;
            }
            catch (MxException)
            {
                return false;
            }
        }

        public MxFieldList ReadUdfList(string sParentKey)
        {
            return ReadUdfList(sParentKey, null);
        }
    }

    public partial class ColumnSetupAccess
    {
        /// <summary>
        /// The search over column setups with the portals' terms in the store's: ColumnSetupType
        /// (AbEntry, Opportunity, CSCase, Campaign, Task) is the setup's ObjectType; VisibilityCheck
        /// matches every setup (the setups a login may see are the only ones read).
        /// </summary>
        private static string SetupSearch(string sSearchString)
        {
            if (string.IsNullOrEmpty(sSearchString))
                return sSearchString;
            string search = System.Text.RegularExpressions.Regex.Replace(sSearchString, @"EQ\(\s*ColumnSetupType\s*,\s*""?(\w+)""?\s*\)", m =>
            {
                switch (m.Groups[1].Value.ToUpperInvariant())
                {
                    case "ABENTRY": case "ADDRESSBOOK": return MxSearchString.MakeEQ("ObjectType", ((int)ColumnSetup.ObjectTypeType.ADDRESSBOOK).ToString());
                    case "OPPORTUNITY": return MxSearchString.MakeEQ("ObjectType", ((int)ColumnSetup.ObjectTypeType.OPPORTUNITY).ToString());
                    case "CSCASE": return MxSearchString.MakeEQ("ObjectType", ((int)ColumnSetup.ObjectTypeType.CSCASE).ToString());
                    case "CAMPAIGN": return MxSearchString.MakeEQ("ObjectType", ((int)ColumnSetup.ObjectTypeType.CAMPAIGN).ToString());
                    case "TASK": return MxSearchString.MakeEQ("ObjectType", ((int)ColumnSetup.ObjectTypeType.TASK).ToString());
                    default: return m.Value;
                }
            }, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return System.Text.RegularExpressions.Regex.Replace(search, @"EQ\(\s*VisibilityCheck\s*,\s*""?\w*""?\s*\)", "AND()", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// The campaigns of the search as the column setup shows them (see View).
        /// </summary>
        public DataTable ReadCampaignView(string sColumnSetupKey, string sSearchString, int iMaxRecords, string sCulture, Hashtable usersAndGroups)
        {
            return View(sColumnSetupKey, new CampaignAccess(Session).ReadList(sSearchString, iMaxRecords).Cast<MxAbObject>(), usersAndGroups);
        }
    }

    public partial class OpportunityAccess
    {
        /// <summary>
        /// The search with each EQ(PartnerKey,"entry") made the opportunities that entry is a
        /// partner of (linked as a partner, or its assigned partner), as the partner portal asks.
        /// </summary>
        private string PartnerSearch(string sSearchString)
        {
            if (string.IsNullOrEmpty(sSearchString) || sSearchString.IndexOf("PartnerKey", StringComparison.OrdinalIgnoreCase) < 0)
                return sSearchString;
            return System.Text.RegularExpressions.Regex.Replace(sSearchString, @"EQ\(\s*""?PartnerKey""?\s*,\s*""?([^"",)]*)""?\s*\)", m =>
            {
                string partner = m.Groups[1].Value.Trim();
                string[] keys = Store.Linked(PartnerLink, null, partner)
                    .Concat(Store.ReadAll<Opportunity>().Where(o => o.PartnerAssigned.Value == partner).Select(o => o.Key))
                    .Distinct().Select(k => MxSearchString.MakeKEY(k)).ToArray();
                return "OR(" + string.Join(",", keys) + ")";
            }, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
