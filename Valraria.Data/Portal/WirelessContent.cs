using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

// What the Wireless portal's content pages call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class AppMember
    {
        /// <summary>
        /// A place given by its name rather than a key (an appointment's "other" location).
        /// </summary>
        public static implicit operator AppMember(string placeName)
        {
            return new AppMember { DisplayName = placeName };
        }

        /// <summary>
        /// The name of a place given by name.
        /// </summary>
        public static explicit operator string(AppMember member)
        {
            return member == null ? null : member.DisplayName ?? member.Id;
        }
    }

    public partial class AppMemberList
    {
        /// <summary>
        /// The member of that key; MxException when the list has none.
        /// </summary>
        public AppMember GetItem(string sKey)
        {
            AppMember member = this.FirstOrDefault(m => m != null && string.Equals(m.Key, sKey, StringComparison.OrdinalIgnoreCase));
            if (member == null)
                throw MxStore.NotFound(sKey);
            return member;
        }
    }

    public partial class Appointment
    {
        /// <summary>
        /// A new appointment of the record of the key (an entry, case or opportunity).
        /// </summary>
        public Appointment(string parentKey) : this()
        {
            ParentKey.Value = parentKey;
        }
    }

    public partial class Task
    {
        /// <summary>
        /// A new task of the record of the key.
        /// </summary>
        public Task(string parentKey) : this()
        {
            ParentKey.Value = parentKey;
        }
    }

    public partial class MxString
    {
        public MxString() { }

        /// <summary>
        /// A field with its value, label, length limits and whether callers may change it.
        /// </summary>
        public MxString(string value, string fieldLabel, int minimumCharacters, int maximumCharacters, bool modifiable)
        {
            Value = value;
            FieldLabel = fieldLabel;
            MinimumCharacters = minimumCharacters;
            MaximumCharacters = maximumCharacters;
            Modifiable = modifiable;
        }
    }

    public partial class MxDouble
    {
        /// <summary>
        /// An amount as the culture writes numbers (two decimals), after the currency's prefix.
        /// </summary>
        public static string ToCurrencyString(double value, string cultureName, string currencyPrefix)
        {
            CultureInfo culture;
            try { culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(cultureName); }
            catch (ArgumentException) { culture = CultureInfo.InvariantCulture; }
            return (currencyPrefix ?? "") + value.ToString("N2", culture);
        }
    }

    public partial class UdfDefinition
    {
        // TypeId of the system fields of products and of categories.
        public const int tidPROD_UDF = 60028;
        public const int tidCATEGORY_UDF = 60025;

        public UdfDefinition() { }

        /// <summary>
        /// A copy of the definition: what the field is and its items, with a field of its own.
        /// </summary>
        public UdfDefinition(UdfDefinition source)
        {
            UdfAccess.CopyDefinition(source, this);
        }
    }

    /// <summary>
    /// TypeId of the system fields that hold an entry's further e-mail addresses; an address book
    /// that keeps them as its entries' own fields has no such user-defined field.
    /// </summary>
    public enum UdfIdField
    {
        EM1 = 60101,
        EM2 = 60102,
        EM3 = 60103,
    }

    public partial class UdfSetupTableItem
    {
        /// <summary>
        /// Whether the option is this item (an item's option has the item's key as its value).
        /// </summary>
        public bool CompareWithOption(Option option)
        {
            return option != null && !string.IsNullOrEmpty(Key) && string.Equals(option.FieldValue, Key, StringComparison.OrdinalIgnoreCase);
        }
    }

    public partial class Note
    {
        /// <summary>
        /// The kinds of note (Type): a plain note is the one with a category.
        /// </summary>
        public static class NoteType
        {
            public const int NOTE = 0;
        }
    }

    public partial class MxObject
    {
        /// <summary>
        /// The kind number of a record that is a person who logs in (a user).
        /// </summary>
        public const int PhysPerson = 5;
    }

    public partial class CSCase
    {
        /// <summary>
        /// What a default case gives no new case: which case it is and who made and changed it.
        /// </summary>
        private static readonly HashSet<string> NotDefaulted = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ParentKey", "DataMachineName", "CaseNumber", "RecordId", "CaseId", "ClientId", "ClientNumber", "ContactKey",
            "Creator", "ModifiedBy", "ResolvedBy", "CreationDate", "LastModifyDate", "ResolvedDate"
        };

        /// <summary>
        /// A new case of the entry of the key, starting with the values the user's default case sets.
        /// </summary>
        public CSCase(string sContactKey, DefaultCSCaseEntry defaults) : this(sContactKey)
        {
            BlankUnsetTexts();
            if (defaults == null)
                return;
            Dictionary<string, string> unset = new DefaultCSCaseEntry().GetValues();
            foreach (KeyValuePair<string, string> value in defaults.GetValues())
            {
                string was;
                if (!NotDefaulted.Contains(value.Key) && !(unset.TryGetValue(value.Key, out was) && (was ?? "") == (value.Value ?? "")))
                    SetValue(value.Key, value.Value);
            }
        }
    }

    public partial class CSCaseAccess
    {
        /// <summary>
        /// Sets which fields of the case must be filled: the library's rule for cases.
        /// </summary>
        public void RefreshMandatoryFieldProperty(CSCase oCase)
        {
            oCase.TakeMandatoryFrom(new CSCase());
        }
    }

    public partial class MxAbObject
    {
        /// <summary>Marks the fields that must be filled as they are marked on rule, a new record of the same kind.</summary>
        internal void TakeMandatoryFrom(MxAbObject rule)
        {
            Dictionary<string, MxField> ruleFields = rule.Fields().ToDictionary(f => f.Key, f => f.Value, StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, MxField> field in Fields())
            {
                MxField ruleField;
                if (ruleFields.TryGetValue(field.Key, out ruleField))
                    field.Value.Mandatory = ruleField.Mandatory;
            }
        }
    }

    public partial class Contact
    {
        /// <summary>
        /// A new contact of the company, starting with the values of the user's default entry.
        /// </summary>
        public Contact(AbEntry company, DefaultEntry defaultEntry) : this()
        {
            if (defaultEntry != null)
                ApplyDefaultEntry(defaultEntry);
            ParentKey.Value = company.Key;
        }
    }

    public partial class AbEntryAccess
    {
        /// <summary>
        /// Stores a new entry whose current address is the stored address of the key.
        /// </summary>
        public void Insert(AbEntry entry, string sAddressKey)
        {
            UseAddress(entry, sAddressKey);
            Insert(entry);
        }

        /// <summary>
        /// Saves a stored entry, its current address now the stored address of the key.
        /// </summary>
        public void Update(AbEntry entry, string sAddressKey)
        {
            UseAddress(entry, sAddressKey);
            Update(entry);
        }

        private void UseAddress(AbEntry entry, string sAddressKey)
        {
            Address address = Store.Read<Address>(sAddressKey);
            if (address == null)
                throw MxStore.NotFound(sAddressKey);
            entry.CurrentAddress = AbEntryRules.Clone(address);
            entry.CurrentAddress.Key = address.Key;
        }
    }

    public partial class OpportunityAccess
    {
        /// <summary>
        /// The partners of an opportunity, with each one's comment in comments under its key.
        /// </summary>
        public AbEntryList ReadPartnerList(Opportunity opportunity, ref Hashtable comments)
        {
            return ReadPartnerList(opportunity.Key, ref comments);
        }
    }

    public partial class MECISyncScheduleAccess
    {
        private static string MobileSyncSettingName(string sUserId)
        {
            return "MobileSyncSetting:" + (sUserId ?? "").ToUpperInvariant();
        }

        /// <summary>
        /// What the user has chosen to synchronize with a mobile device; the defaults (nothing) when
        /// the user has saved nothing or bDefault asks for them.
        /// </summary>
        public MobileSyncSetting ReadMobileSyncSetting(string sUserId, bool bDefault)
        {
            MobileSyncSetting setting = new MobileSyncSetting();
            setting.BlankUnsetTexts();
            string saved = bDefault ? null : Store.GetInfo(MobileSyncSettingName(sUserId));
            if (string.IsNullOrEmpty(saved))
                return setting;
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in saved.Split('\n'))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                    values[line.Substring(0, tab)] = Uri.UnescapeDataString(line.Substring(tab + 1));
            }
            setting.SetValues(values.Where(v => v.Key.IndexOf('#') < 0).ToDictionary(v => v.Key, v => v.Value));
            foreach (FieldInfo list in ListFields())
            {
                IList items = (IList)list.GetValue(setting);
                Type itemType = list.FieldType.BaseType.GetGenericArguments()[0];
                for (int i = 0; values.ContainsKey(list.Name + "#" + i + ".Key"); i++)
                {
                    string prefix = list.Name + "#" + i + ".";
                    MxAbObject item = (MxAbObject)Activator.CreateInstance(itemType);
                    item.SetValues(values.Where(v => v.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                        .ToDictionary(v => v.Key.Substring(prefix.Length), v => v.Value));
                    item.Key = values[prefix + "Key"];
                    items.Add(item);
                }
            }
            return setting;
        }

        /// <summary>
        /// Keeps what the user has chosen to synchronize with a mobile device.
        /// </summary>
        public void SaveMobileSyncSetting(string sUserId, MobileSyncSetting setting)
        {
            if (setting == null)
                throw new MxException("No settings were given.", "SaveMobileSyncSetting needs the settings.");
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> value in setting.GetValues())
                lines.Add(value.Key + "\t" + Uri.EscapeDataString(value.Value ?? ""));
            foreach (FieldInfo list in ListFields())
            {
                int i = 0;
                foreach (MxAbObject item in (IEnumerable)list.GetValue(setting))
                {
                    string prefix = list.Name + "#" + i++ + ".";
                    lines.Add(prefix + "Key\t" + Uri.EscapeDataString(item.Key ?? ""));
                    foreach (KeyValuePair<string, string> value in item.GetValues())
                        lines.Add(prefix + value.Key + "\t" + Uri.EscapeDataString(value.Value ?? ""));
                }
            }
            Store.SetInfo(MobileSyncSettingName(sUserId), string.Join("\n", lines));
        }

        private static IEnumerable<FieldInfo> ListFields()
        {
            return typeof(MobileSyncSetting).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => typeof(IList).IsAssignableFrom(f.FieldType));
        }
    }
}

namespace Valraria.Data
{
    public partial class OptionAccess
    {
        // The option lists of a case's table fields (OptionListId): the case statuses, and the system tables whose
        // items the preferences edit. The choices' values are the ids that the fields hold.
        internal const int CaseStatusList = 22100;
        internal const int CaseBillingTypeList = 22101;
        internal const int CaseOriginList = 22102;
        internal const int CaseQueueList = 22103;
        internal const int CaseReasonList = 22104;
        internal const int CaseTypeList = 22105;
        internal const int CaseProductList = 22110;
        internal const int CaseCategoryList = 22111;
        internal const int CasePriorityList = 22112;
        internal const int CaseSeverityList = 22113;

        private static readonly Dictionary<int, string> CaseSystemTables = new Dictionary<int, string>
        {
            { CaseBillingTypeList, "CSCaseBillingType" }, { CaseOriginList, "CSCaseOrigin" }, { CaseQueueList, "CSCaseQueue" },
            { CaseReasonList, "CSCaseReason" }, { CaseTypeList, "CSCaseType" }, { CaseProductList, "CSCaseProduct" }, { CaseCategoryList, "CSCaseCategory" },
        };

        /// <summary>The fixed levels of a case's priority and severity, by id (the External case wizard's default is "Medium").</summary>
        internal static readonly string[] CaseLevels = { "", "Low", "Medium", "High" };

        /// <summary>
        /// The choices of a case's table field by its option list; null when the list is no case field's. For a new
        /// case inactive choices are left out; for a stored one the current id stays among them.
        /// </summary>
        internal OptionList CaseFieldOptions(int iOptionListId, string sFieldValue, bool bNewRecord)
        {
            IEnumerable<UdfSetupTableItem> items;
            string table;
            if (iOptionListId == CasePriorityList || iOptionListId == CaseSeverityList)
            {
                OptionList levels = new OptionList();
                for (int i = 1; i < CaseLevels.Length; i++)
                    levels.Add(NewOption(i.ToString(CultureInfo.InvariantCulture), CaseLevels[i]));
                return levels;
            }
            if (iOptionListId == CaseStatusList)
                items = Store.Linked(CSCaseAccess.StatusMemberLink, CSCaseAccess.StatusLinkOwner, null).Select(k => Store.Read<UdfSetupTableItem>(k)).Where(s => s != null);
            else if (CaseSystemTables.TryGetValue(iOptionListId, out table))
            {
                string tableKey = Store.GetInfo(UdfAccess.SystemSetupInfo + table);
                items = string.IsNullOrEmpty(tableKey) ? new List<UdfSetupTableItem>() : new UdfAccess(Session).ItemsOf(tableKey);
            }
            else
                return null;
            OptionList list = new OptionList();
            foreach (UdfSetupTableItem item in items)
            {
                string id = CSCaseAccess.StatusId(item).ToString(CultureInfo.InvariantCulture);
                if (item.IsInactive.Value && (bNewRecord || id != sFieldValue))
                    continue;
                Option option = UdfAccess.ItemOption(item);
                option.FieldValue = id;
                option.OptionListId = iOptionListId;
                list.Add(option);
            }
            return list;
        }
    }
}

namespace Valraria.Data
{
    public partial class UdfAccess
    {
        /// <summary>
        /// The value of a system field that cases, opportunities and appointments have of their own, by its TypeId:
        /// the products (tidPROD_UDF) or categories (tidCATEGORY_UDF) of the record; null for any other field or
        /// record.
        /// </summary>
        internal string SystemFieldValue(int iFieldId, string sParentKey, string sSeparator)
        {
            if (iFieldId != UdfDefinition.tidPROD_UDF && iFieldId != UdfDefinition.tidCATEGORY_UDF)
                return null;
            MxAbObject record = string.IsNullOrEmpty(sParentKey) ? null : Store.Read<MxAbObject>(sParentKey);
            CSCase oCase = record as CSCase;
            if (oCase != null)
                return (iFieldId == UdfDefinition.tidPROD_UDF ? oCase.ProductName.Value : oCase.CategoryName.Value) ?? "";
            Opportunity opportunity = record as Opportunity;
            if (opportunity != null)
                return (iFieldId == UdfDefinition.tidPROD_UDF ? opportunity.ProductName.Value : opportunity.CategoryName.Value) ?? "";
            if (!(record is Appointment))
                return null;
            string kind = iFieldId == UdfDefinition.tidPROD_UDF ? AppointmentAccess.ProductLink : AppointmentAccess.CategoryLink;
            return string.Join(sSeparator ?? ", ", Store.Linked(kind, record.Key, null)
                .Select(k => Store.Read<UdfSetupTableItem>(k)).Where(i => i != null).Select(i => i.Name.Value).ToArray());
        }
    }
}

namespace Valraria.Data
{
    public partial class MxAbObject
    {
        /// <summary>
        /// A stored record's dates that were never set read as empty text, as its texts do.
        /// </summary>
        internal void BlankUnsetDates()
        {
            foreach (KeyValuePair<string, MxField> field in Fields())
            {
                MxDateTime date = field.Value as MxDateTime;
                if (date != null && date.Value == null)
                    date.Value = "";
            }
        }
    }
}
