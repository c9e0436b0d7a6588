using System;
using System.Collections.Generic;
using System.Linq;

// What the Employee portal's e-mail dialogs call that the rest of the library doesn't have: the checks
// of the send e-mail dialog, and the entry values its merge fields take.
namespace Valraria.Data
{
    public partial class Email
    {
        /// <summary>
        /// Whether the text is one e-mail address; with bAllowName also when it is written
        /// "Name &lt;name@domain&gt;".
        /// </summary>
        public static bool IsValidEmailAddress(string sEmailAddress, bool bAllowName)
        {
            string text = (sEmailAddress ?? "").Trim();
            int open = text.LastIndexOf('<');
            if (bAllowName && open >= 0 && text.EndsWith(">"))
                text = text.Substring(open + 1, text.Length - open - 2);
            return IsValidEmailAddress(text);
        }
    }

    public partial class Territory
    {
        /// <summary>
        /// The name of an entry's territory status (TerritoryStatus: 0 none, 1 aligned, 2 set by a
        /// manager); "" for another value.
        /// </summary>
        public static string GetTerritoryStatusString(string sStatus)
        {
            switch ((sStatus ?? "").Trim())
            {
                case "0": return "None";
                case "1": return "Aligned";
                case "2": return "Set by manager";
                default: return "";
            }
        }
    }

    public partial class AbEntry
    {
        /// <summary>
        /// The entry's value of the field of that stored name or FieldName, as a user reads it
        /// (dates, numbers and table items as text); null when the entry has no such field.
        /// </summary>
        public string FieldFullValue(string sFieldName)
        {
            foreach (KeyValuePair<string, MxField> field in Fields())
                if (string.Equals(field.Key, sFieldName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(field.Value.FieldName, sFieldName, StringComparison.OrdinalIgnoreCase))
                    return field.Value.ToFriendlyString();
            return GetFieldValue(sFieldName);
        }
    }

    public partial class UdfDefinition
    {
        /// <summary>UserClass of a definition the pages keep but don't show.</summary>
        public const int USER_CLASS_HIDDEN = 1;
        /// <summary>Bit of UserInt: the field was made empty for the page, the record holds no value.</summary>
        public const int IS_FAKE_UDF = 1;
    }

    internal sealed partial class SearchCompare
    {
        /// <summary>The field name that stands for all of an entry's e-mail addresses: it matches when one of them does.</summary>
        internal const string EmailAddressesField = "EmailAddresses";

        private bool AnyEmailAddressMatches(SearchFieldView obj)
        {
            return new[] { "EmailAddress1", "EmailAddress2", "EmailAddress3" }.Select(obj.Get).Where(a => !string.IsNullOrEmpty(a)).Any(Test);
        }
    }
}
