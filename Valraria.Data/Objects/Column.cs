using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// One column of a column setup. Text is what the column shows: text with merge fields
    /// "{FieldValue}" of the setup's merge field list (GetAbEntryMergeFieldList, …) or of its UDF
    /// merge fields.
    /// </summary>
    public partial class Column : MxAbObject
    {
        public MxInteger ColumnSetupId = new MxInteger();
        public MxInteger ColumnId = new MxInteger();
        public MxString Header = new MxString();
        public MxInteger Width = new MxInteger();
        public MxString Text = new MxString();
        public MxString SortText = new MxString();
        public MxBoolean IncludeIcon = new MxBoolean();

        public Column()
        {
            Width.MinimumValue = 0;
            ColumnSetupId.Modifiable = false;
            BlankUnsetTexts(); // a new column's texts read "" as a stored one's do
        }

        /// <summary>
        /// The merge fields of address book entries: every field of a company, individual or
        /// contact.
        /// </summary>
        public static OptionList GetAbEntryMergeFieldList()
        {
            return MergeFieldsOf(typeof(AbEntry));
        }

        public static OptionList GetOpportunityMergeFieldList()
        {
            return MergeFieldsOf(typeof(Opportunity));
        }

        public static OptionList GetCSCaseMergeFieldList()
        {
            return MergeFieldsOf(typeof(CSCase));
        }

        public static OptionList GetCampaignMergeFieldList()
        {
            return MergeFieldsOf(typeof(Campaign));
        }

        public static OptionList GetTaskMergeFieldList()
        {
            return MergeFieldsOf(typeof(Task));
        }

        /// <summary>
        /// The merge fields of the lists a column setup of that ObjectType is for; an empty list
        /// for an unknown type.
        /// </summary>
        internal static OptionList GetMergeFieldList(int objectType)
        {
            switch ((ColumnSetup.ObjectTypeType)objectType)
            {
                case ColumnSetup.ObjectTypeType.ADDRESSBOOK: return GetAbEntryMergeFieldList();
                case ColumnSetup.ObjectTypeType.OPPORTUNITY: return GetOpportunityMergeFieldList();
                case ColumnSetup.ObjectTypeType.CSCASE: return GetCSCaseMergeFieldList();
                case ColumnSetup.ObjectTypeType.CAMPAIGN: return GetCampaignMergeFieldList();
                case ColumnSetup.ObjectTypeType.TASK: return GetTaskMergeFieldList();
                default: return new OptionList();
            }
        }

        /// <summary>
        /// The merge fields "{…}" that a column text names.
        /// </summary>
        internal static IEnumerable<string> MergeFieldsIn(string text)
        {
            int at = 0;
            while (text != null && (at = text.IndexOf('{', at)) >= 0)
            {
                int end = text.IndexOf('}', at + 1);
                if (end < 0)
                    yield break;
                yield return text.Substring(at + 1, end - at - 1);
                at = end + 1;
            }
        }

        /// <summary>
        /// One option per stored field of the type and of its subtypes, by stored name, in the
        /// order of the fields.
        /// </summary>
        private static OptionList MergeFieldsOf(Type type)
        {
            OptionList options = new OptionList();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            IEnumerable<Type> types = new[] { type }.Concat(type.Assembly.GetTypes()
                .Where(t => t != type && type.IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null));
            foreach (Type t in types)
            {
                MxAbObject sample = (MxAbObject)Activator.CreateInstance(t);
                foreach (KeyValuePair<string, MxField> field in sample.Fields())
                {
                    if (!seen.Add(field.Key))
                        continue;
                    Option option = new Option();
                    option.FieldValue = field.Key;
                    option.DisplayValue = field.Key;
                    options.Add(option);
                }
            }
            return options;
        }
    }
}
