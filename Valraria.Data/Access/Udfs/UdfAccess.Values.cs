using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Valraria.Data
{
    public partial class UdfAccess
    {
        internal const string ShowTreeViewSetting = "ShowTreeView";

        #region Values on records

        /// <summary>
        /// Gives a record the value of a field it has none of. field.Key is the field's setup key;
        /// a table field's Items are the chosen items (by Key, FieldValue or DisplayValue).
        /// </summary>
        public void Insert(MxField field, string parentKey)
        {
            RequireRight(r => r.UdfInsert, "add user-defined field values");
            Write(field, parentKey, true);
        }

        /// <summary>
        /// Sets the value of a field on a record; an empty value removes it.
        /// </summary>
        public void Update(MxField field, string parentKey)
        {
            RequireRight(r => r.UdfModify, "change user-defined field values");
            Write(field, parentKey, false);
        }

        /// <summary>
        /// Removes the value of a field from a record.
        /// </summary>
        public void Delete(MxField field, string parentKey)
        {
            RequireRight(r => r.UdfDelete, "remove user-defined field values");
            UdfSetup setup = SetupOfField(field);
            MxAbObject record = ReadRecord(parentKey);
            CheckApplies(setup, record);
            if (setup.Mandatory.Value)
                throw new MxException("The field '" + setup.Name.Value + "' is mandatory.", "A mandatory field's value can't be removed.");
            Clear(setup, record.Key);
        }

        /// <summary>
        /// The fields (without values) that records like parentKey have, or only the field
        /// sFieldKey (none when it is no field of theirs: callers then ask the detail fields);
        /// with no parentKey, every field of every kind of record.
        /// </summary>
        public virtual UdfDefinitionList ReadUdfDefinitionList(string sParentKey, string sFieldKey = null)
        {
            Func<UdfSetup, bool> applies = AppliesTo(sParentKey);
            UdfDefinitionList list = new UdfDefinitionList();
            foreach (UdfDefinition definition in Definitions(null, s => applies(s) && (string.IsNullOrEmpty(sFieldKey) || s.Key == sFieldKey)))
                list.Add(definition);
            return list;
        }

        /// <summary>
        /// The active fields of a record with their values; those without a value only when
        /// bEvenEmpty (a detail-field read of an entry with its system fields). With no key (a record not yet stored) the
        /// fields of every kind, none with a value.
        /// </summary>
        public UdfDefinitionList ReadUdfDefinitionAndUdfList(string sParentKey, bool bEvenEmpty)
        {
            if (string.IsNullOrEmpty(sParentKey) || MxKey.NewKindOf(sParentKey) != null)   // no record (a new one): no values; the active fields as ReadUdfDefinitionList gives them
                return bEvenEmpty ? ActiveOnly(ReadUdfDefinitionList(sParentKey)) : new UdfDefinitionList();
            MxAbObject record = ReadRecord(sParentKey);
            UdfDefinitionList list = new UdfDefinitionList();
            AddProductAndCategory(record, list);
            AddEntryAddresses(record, list, bEvenEmpty);
            if (!HasUdfs(record))
                return list;
            HashSet<UdfDefinition> withValue;
            Func<UdfSetup, bool> applies = AppliesTo(record);
            bool details = this is DetailFieldAccess && record is AbEntry;
            if (details)
                StoreSystemFields();
            foreach (UdfDefinition definition in Definitions(record.Key, s => applies(s) || (details && IsRecordSystemField(s, record)), false, false, out withValue))
            {
                bool hasValue = withValue.Contains(definition);
                if ((bEvenEmpty || hasValue) && (hasValue || !(definition.Inactive || definition.InInactiveFolder)))
                    list.Add(definition);
            }
            return list;
        }

        private static UdfDefinitionList ActiveOnly(UdfDefinitionList all)
        {
            UdfDefinitionList list = new UdfDefinitionList();
            foreach (UdfDefinition definition in all)
                if (!(definition.Inactive || definition.InInactiveFolder))
                    list.Add(definition);
            return list;
        }

        /// <summary>
        /// The values (fields) of a record, or the value of the one field sFieldKey.
        /// </summary>
        public MxFieldList ReadUdfList(string sParentKey, string sFieldKey)
        {
            MxAbObject record = ReadRecord(sParentKey);
            Func<UdfSetup, bool> applies = AppliesTo(record);
            MxFieldList fields = new MxFieldList();
            HashSet<UdfDefinition> withValue;
            foreach (UdfDefinition definition in Definitions(record.Key, s => applies(s) && (string.IsNullOrEmpty(sFieldKey) || s.Key == sFieldKey), false, false, out withValue))
                if (!string.IsNullOrEmpty(sFieldKey) || withValue.Contains(definition))
                    fields.Add(definition.Field);
            if (!string.IsNullOrEmpty(sFieldKey) && fields.Count == 0)
                throw new MxException("The user-defined field was not found.", "'" + sFieldKey + "' is no field of this kind of record.");
            return fields;
        }

        /// <summary>
        /// The value of one field on a record. The field is named by pUdfDefinition's Key, its
        /// Field's Key or its Tag; pUdfDefinition comes back filled with the field's definition.
        /// </summary>
        public MxField ReadUdf(UdfDefinition pUdfDefinition, string sParentKey)
        {
            UdfSetup setup = SetupOfDefinition(pUdfDefinition);
            MxAbObject record = ReadRecord(sParentKey);
            CheckApplies(setup, record);
            UdfDefinition read = Definitions(record.Key, s => s.Key == setup.Key).First();
            CopyDefinition(read, pUdfDefinition);
            return read.Field;
        }

        /// <summary>
        /// The value of the field numbered iFieldId (its CodeId) on a record as text; a table
        /// field's chosen items joined by sSeparator. Empty when the record has no value.
        /// </summary>
        public string GetFieldValue(int iFieldId, string sParentKey, string sSeparator)
        {
            string system = SystemFieldValue(iFieldId, sParentKey, sSeparator);
            if (system != null)
                return system;
            MxAbObject record = ReadRecord(sParentKey);
            Func<UdfSetup, bool> applies = AppliesTo(record);
            UdfDefinition definition = Definitions(record.Key, s => applies(s) && CodeOf(s.Key) == iFieldId).FirstOrDefault();
            if (definition == null)
                throw new MxException("The user-defined field was not found.", "No field numbered " + iFieldId.ToString(CultureInfo.InvariantCulture) + " is a field of this kind of record.");
            MxTable table = definition.Field as MxTable;
            if (table != null)
                return string.Join(sSeparator ?? ", ", table.Items.Select(o => o.DisplayValue).ToArray());
            return definition.Field.StoredValue ?? "";
        }

        /// <summary>
        /// The fields (of any kind of record) that are in an inactive folder.
        /// </summary>
        public UdfDefinitionList ReadInactiveFolders()
        {
            UdfDefinitionList list = new UdfDefinitionList();
            foreach (UdfDefinition definition in Definitions(null, s => true))
                if (definition.InInactiveFolder)
                    list.Add(definition);
            return list;
        }

        /// <summary>
        /// For each inactive folder of the list (named by Key, Field.Key or Tag), makes everything
        /// inside it inactive too. Each entry that names a setup comes back as its definition, with the
        /// record's value the entry held. Reading needs no setup right: making an active folder
        /// inactive needs the right to change user-defined fields, and only a user who has it stores
        /// the inactive state on what an inactive folder holds (the definitions show it either way).
        /// </summary>
        public void PropagateInactiveFolders(UdfDefinitionList list)
        {
            bool maySetUp = HasRight(this, r => r.SetupUdfModify);
            Dictionary<string, UdfSetup> byKey = Store.ReadAll<UdfSetup>().ToDictionary(s => s.Key);
            for (int i = 0; i < list.Count; i++)
            {
                string key = list[i] == null ? null : IdentityOf(list[i]);
                UdfSetup setup;
                if (key == null || !byKey.TryGetValue(key, out setup))
                    continue;
                if (setup is UdfSetupFolder && (setup.Inactive.Value || list[i].Inactive))
                {
                    if (!setup.Inactive.Value)
                    {
                        RequireRight(r => r.SetupUdfModify, "change user-defined fields");
                        setup.Inactive.Value = true;
                        Store.Update(setup);
                    }
                    foreach (UdfSetup inside in Descendants(setup).Where(d => maySetUp && !d.Inactive.Value))
                    {
                        inside.Inactive.Value = true;
                        Store.Update(inside);
                    }
                }
                UdfDefinition definition = Definitions(null, s => s.Key == key, true).FirstOrDefault();
                if (definition != null && list[i].Field != null && list[i].Field.GetType() != typeof(MxField))
                    definition.Field = list[i].Field;
                if (definition != null)
                    list[i] = definition;
            }
        }

        /// <summary>
        /// The fields that a key-field list for records like sParentKey may hold (sParentKey may
        /// also be a key-field list), as key-field definitions.
        /// </summary>
        public UdfDefinitionList ReadUdfDefinitionListForKeyFields(string sParentKey)
        {
            KeyFieldDefinitionList keyList = string.IsNullOrEmpty(sParentKey) ? null : Store.Read<KeyFieldDefinitionList>(sParentKey);
            Func<UdfSetup, bool> applies = keyList != null ? (s => KindOfSetup(s) == KindOfEntryType(keyList.EntryType)) : AppliesTo(sParentKey);
            UdfDefinitionList list = new UdfDefinitionList();
            int position = 0;
            foreach (UdfDefinition definition in Definitions(null, applies, false, true))
                if (!definition.Inactive && !definition.InInactiveFolder)
                {
                    ((KeyFieldDefinition)definition).KeyFieldSortValue = (++position).ToString(CultureInfo.InvariantCulture);
                    list.Add(definition);
                }
            return list;
        }

        /// <summary>
        /// Fills each definition of the list (named by Key, Field.Key or Tag) with the field's
        /// definition and the value that the logged-in user's default entry has; an entry that
        /// names no address-book field becomes null.
        /// </summary>
        public void LoadCurrentUserDefaultEntryValues(ref UdfDefinitionList list)
        {
            LoadDefaults(list, UdfSetupFor.AbEntry, DefaultRecord<DefaultEntry>());
        }

        public void LoadCurrentUserDefaultOpportunityEntryValues(ref UdfDefinitionList list)
        {
            LoadDefaults(list, UdfSetupFor.Opportunity, DefaultRecord<DefaultOpportunityEntry>());
        }

        public void LoadCurrentUserDefaultCSCaseEntryValues(ref UdfDefinitionList list)
        {
            LoadDefaults(list, UdfSetupFor.CSCase, DefaultRecord<DefaultCSCaseEntry>());
        }

        /// <summary>
        /// Whether the logged-in user shows user-defined fields as a tree (the default).
        /// </summary>
        public bool GetShowTreeViewSetting()
        {
            ConfigSetting setting = ConfigSettingAccess.FindUserSetting(Store, Session.UserKey, ShowTreeViewSetting);
            return setting == null || setting.IntegerValue.Value != 0;
        }

        public void SetShowTreeViewSetting(bool bVal)
        {
            ConfigSettingAccess.SaveUserSetting(this, Session.UserKey, ShowTreeViewSetting, bVal ? 1 : 0, null);
        }

        /// <summary>
        /// The name of the address-book field that holds the Exchange distribution list: the
        /// system table the preferences edit (ReadAbEntryMaxExchangeDistributionUdfSetup).
        /// </summary>
        public string ReadMaxExchangeDistributionFieldName()
        {
            return ReadAbEntryMaxExchangeDistributionUdfSetup().Name.Value ?? "";
        }

        /// <summary>
        /// The e-mail address to write to for an address-book entry: its first address, with
        /// bCheckAll any address it has; with bInherit, when it has none, that of the entry it
        /// belongs to (a contact's company). Empty when there is none.
        /// </summary>
        public string GetBestEmailAddress(string sParentKey, bool bCheckAll, bool bInherit)
        {
            string key = sParentKey;
            HashSet<string> seen = new HashSet<string>();
            while (!string.IsNullOrEmpty(key) && seen.Add(key))
            {
                AbEntry entry = Store.Read<AbEntry>(key);
                if (entry == null)
                {
                    if (seen.Count == 1)
                        throw MxStore.NotFound(sParentKey);
                    break;
                }
                List<string> addresses = new List<string> { entry.EmailAddress1.Value };
                if (bCheckAll)
                    addresses.AddRange(new[] { "EmailAddress2", "EmailAddress3" }.Select(entry.GetFieldValue));
                string found = addresses.FirstOrDefault(a => !string.IsNullOrWhiteSpace(a));
                if (found != null)
                    return found.Trim();
                if (!bInherit)
                    break;
                Contact contact = entry as Contact;
                key = contact != null && !string.IsNullOrEmpty(contact.ParentKey.Value) ? contact.ParentKey.Value : Store.ParentOf(entry.Key);
            }
            return "";
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The number of a field (or item, or list): the sequence number of its key.
        /// </summary>
        internal static int CodeOf(string key)
        {
            uint machine, sequence;
            MxStore.SplitKey(key, out machine, out sequence);
            return (int)sequence;
        }

        /// <summary>
        /// The setup key that a definition names: its Key, its Field's Key, or its Tag's text.
        /// </summary>
        internal static string IdentityOf(UdfDefinition definition)
        {
            if (!string.IsNullOrEmpty(definition.Key))
                return definition.Key;
            if (definition.Field != null && !string.IsNullOrEmpty(definition.Field.Key))
                return definition.Field.Key;
            string tag = definition.Tag as string;
            XmlNode[] nodes = definition.Tag as XmlNode[];
            if (nodes != null)
                tag = string.Concat(nodes.Select(n => n.InnerText));
            return string.IsNullOrEmpty(tag) ? null : tag.Trim();
        }

        private UdfSetup SetupOfDefinition(UdfDefinition definition)
        {
            string key = definition == null ? null : IdentityOf(definition);
            if (key == null)
                throw new MxException("The field definition names no user-defined field.", "Give the definition's Key, its Field's Key or its Tag.");
            return ReadSetup(key);
        }

        private UdfSetup SetupOfField(MxField field)
        {
            if (field == null || string.IsNullOrEmpty(field.Key))
                throw new MxException("The field names no user-defined field.", "The field's Key must be the key of a user-defined field.");
            UdfSetup setup = ReadSetup(field.Key);
            if (setup is UdfSetupFolder)
                throw new MxException("A folder has no value.", "'" + setup.Name.Value + "' is a folder.");
            return setup;
        }

        private MxAbObject ReadRecord(string key)
        {
            MxAbObject record = string.IsNullOrEmpty(key) ? null : Store.Read<MxAbObject>(key);
            if (record == null)
                throw MxStore.NotFound(key);
            return record;
        }

        /// <summary>
        /// The kind of record that user-defined fields are set up for that record is.
        /// </summary>
        internal static UdfSetupFor KindOf(MxAbObject record)
        {
            if (record is AbEntry) return UdfSetupFor.AbEntry;
            if (record is Opportunity) return UdfSetupFor.Opportunity;
            if (record is CSCase) return UdfSetupFor.CSCase;
            if (record is Campaign) return UdfSetupFor.Campaign;
            if (record is User) return UdfSetupFor.User;
            throw new MxException("Records of this kind have no user-defined fields.", "'" + record.Key + "' is a " + record.GetType().Name + ".");
        }

        /// <summary>
        /// Whether a setup is for records like record: the same kind of record, and for
        /// address-book entries, set for companies, individuals or contacts as the entry is
        /// (a field set for none of them is for all).
        /// </summary>
        private static Func<UdfSetup, bool> AppliesTo(MxAbObject record)
        {
            UdfSetupFor kind = KindOf(record);
            return s =>
            {
                if (KindOfSetup(s) != kind)
                    return false;
                if (kind != UdfSetupFor.AbEntry || !(s.Company.Value || s.Individual.Value || s.Contact.Value) || record.GetType() == typeof(AbEntry))
                    return true;
                return record is Company ? s.Company.Value : record is Contact ? s.Contact.Value : s.Individual.Value;
            };
        }

        private Func<UdfSetup, bool> AppliesTo(string recordKey)
        {
            if (string.IsNullOrEmpty(recordKey))
                return s => this is DetailFieldAccess || SystemFieldTypeId(s) == null;   // system fields are detail fields
            Type newKind = MxKey.NewKindOf(recordKey); // a new record's key: the fields of its kind
            return AppliesTo(newKind != null ? (MxAbObject)Activator.CreateInstance(newKind) : ReadRecord(recordKey));
        }

        private static void CheckApplies(UdfSetup setup, MxAbObject record)
        {
            if (!AppliesTo(record)(setup) && !IsRecordSystemField(setup, record))
                throw new MxException("The user-defined field is not a field of this record.", "'" + setup.Name.Value + "' is for " + KindOfSetup(setup) + " records; '" + record.Key + "' is a " + record.GetType().Name + ".");
        }

        /// <summary>
        /// The definitions of the fields (folders too with includeFolders) that pass the filter, in
        /// tree order (each folder's setups by place, a folder's contents after it), with the
        /// values of recordKey when that is given. Inactive ones are flagged, not left out.
        /// </summary>
        internal List<UdfDefinition> Definitions(string recordKey, Func<UdfSetup, bool> filter, bool includeFolders = false, bool asKeyFields = false)
        {
            HashSet<UdfDefinition> withValue;
            return Definitions(recordKey, filter, includeFolders, asKeyFields, out withValue);
        }

        private List<UdfDefinition> Definitions(string recordKey, Func<UdfSetup, bool> filter, bool includeFolders, bool asKeyFields, out HashSet<UdfDefinition> withValue)
        {
            withValue = new HashSet<UdfDefinition>();
            StoreEntrySystemFields();
            List<UdfSetup> all = Store.ReadAll<UdfSetup>();
            Dictionary<string, UdfSetup> byKey = all.ToDictionary(s => s.Key);
            Dictionary<string, string> values = new Dictionary<string, string>();
            HashSet<string> chosen = new HashSet<string>();
            if (recordKey != null)
            {
                foreach (UdfValue value in Store.ReadChildren<UdfValue>(recordKey))
                    values[value.SetupKey.Value] = value.Value.Value;
                chosen.UnionWith(Store.Linked(TableValueLink, recordKey, null));
            }
            List<UdfDefinition> definitions = new List<UdfDefinition>();
            foreach (UdfSetup setup in TreeOrder(all))
                if ((includeFolders || !(setup is UdfSetupFolder)) && filter(setup))
                {
                    UdfDefinition definition = Define(setup, byKey, values, chosen, asKeyFields);
                    definitions.Add(definition);
                    if (values.ContainsKey(setup.Key) || (definition.Field is MxTable && ((MxTable)definition.Field).Items.Count > 0))
                        withValue.Add(definition);
                }
            return definitions;
        }

        private static IEnumerable<UdfSetup> TreeOrder(List<UdfSetup> all)
        {
            ILookup<string, UdfSetup> byFolder = all.ToLookup(s => s.ParentFolder.Value ?? "");
            Stack<UdfSetup> pending = new Stack<UdfSetup>(byFolder[""].OrderByDescending(s => SortOf(s.AlternateSortValue.Value)));
            HashSet<string> seen = new HashSet<string>();
            while (pending.Count > 0)
            {
                UdfSetup setup = pending.Pop();
                if (!seen.Add(setup.Key))
                    continue;
                yield return setup;
                foreach (UdfSetup child in byFolder[setup.Key].OrderByDescending(s => SortOf(s.AlternateSortValue.Value)))
                    pending.Push(child);
            }
        }

        private UdfDefinition Define(UdfSetup setup, Dictionary<string, UdfSetup> byKey, Dictionary<string, string> values, HashSet<string> chosen, bool asKeyField)
        {
            UdfDefinition definition = asKeyField ? new KeyFieldDefinition() : new UdfDefinition();
            definition.Key = setup.Key;
            definition.CodeId = CodeOf(setup.Key);
            definition.FieldName = setup.Name.Value;
            definition.Folder = setup.ParentFolder.Value ?? "";
            definition.Owner = setup.Owner.Value;
            definition.Mandatory = setup.Mandatory.Value;
            definition.Inactive = setup.Inactive.Value;
            definition.InInactiveFolder = InInactiveFolder(setup, byKey);
            definition.AlternateSortValue = setup.AlternateSortValue.Value;
            definition.Modifiable = !definition.Inactive && !definition.InInactiveFolder;
            string value;
            values.TryGetValue(setup.Key, out value);
            MxField field;
            if (setup is UdfSetupAlphanumeric)
            {
                UdfSetupAlphanumeric text = (UdfSetupAlphanumeric)setup;
                definition.DataType = UdfDefinition.dtSTRING;
                definition.MaximumCharacters = text.MaximumCharacters.Value;
                definition.Encrypted = text.Encrypted.Value;
                field = new MxString { Value = value, MaximumCharacters = text.MaximumCharacters.Value };
            }
            else if (setup is UdfSetupNumeric)
            {
                definition.DataType = UdfDefinition.dtDOUBLE;
                field = new MxDouble { DecimalPlaces = ((UdfSetupNumeric)setup).DecimalPlaces.Value };
                if (!string.IsNullOrEmpty(value))
                    field.StoredValue = value;
            }
            else if (setup is UdfSetupDate)
            {
                UdfSetupDate date = (UdfSetupDate)setup;
                definition.DataType = UdfDefinition.dtDATE;
                definition.AnnuallyRecurringWithYear = date.AnnuallyRecurringEvent.Value && date.AnnuallyRecurringEventWithYear.Value;
                definition.AnnuallyRecurringNoYear = date.AnnuallyRecurringEvent.Value && !date.AnnuallyRecurringEventWithYear.Value;
                MxDateTime dateField = new MxDateTime();
                if (!string.IsNullOrEmpty(value))
                {
                    dateField.StoredValue = value;
                    if (dateField.DateValue == null)
                        dateField.DateValue = value;
                }
                field = dateField;
            }
            else if (setup is UdfSetupTable)
            {
                definition.DataType = UdfDefinition.dtTABLE;
                definition.SingleSelect = ((UdfSetupTable)setup).SingleSelection.Value;
                MxTable table = new MxTable();
                foreach (UdfSetupTableItem item in ItemsOf(setup.Key))
                {
                    Option option = ItemOption(item);
                    definition.Items.Add(option);
                    if (chosen.Contains(item.Key))
                        table.Items.Add(ItemOption(item));
                }
                field = table;
            }
            else
            {
                field = new MxField();
            }
            definition.TypeId = NumberOf(setup);
            field.Key = setup.Key;
            field.FieldName = setup.Name.Value;
            field.FieldLabel = PopulateFieldLabels ? setup.Name.Value : null;
            field.Mandatory = setup.Mandatory.Value;
            field.Modifiable = definition.Modifiable;
            definition.Field = field;
            return definition;
        }

        internal static Option ItemOption(UdfSetupTableItem item)
        {
            Option option = new Option();
            option.Key = item.Key;
            option.FieldValue = item.Key;
            option.DisplayValue = item.Name.Value;
            option.AlternateSortValue = item.AlternateSortValue.Value;
            option.Inactive = item.IsInactive.Value;
            option.InternalOptionListId = CodeOf(item.Key);
            return option;
        }

        internal static void CopyDefinition(UdfDefinition from, UdfDefinition to)
        {
            to.Field = from.Field;
            to.CodeId = from.CodeId;
            to.AnnuallyRecurringNoYear = from.AnnuallyRecurringNoYear;
            to.AnnuallyRecurringWithYear = from.AnnuallyRecurringWithYear;
            to.MaximumCharacters = from.MaximumCharacters;
            to.Encrypted = from.Encrypted;
            to.AlternateSortValue = from.AlternateSortValue;
            to.Items = from.Items;
            to.TypeId = from.TypeId;
            to.DataType = from.DataType;
            to.Owner = from.Owner;
            to.Key = from.Key;
            to.Folder = from.Folder;
            to.SingleSelect = from.SingleSelect;
            to.Inactive = from.Inactive;
            to.InInactiveFolder = from.InInactiveFolder;
            to.Mandatory = from.Mandatory;
            to.Modifiable = from.Modifiable;
            to.FieldName = from.FieldName;
        }

        /// <summary>
        /// Writes a field's value on a record (insert: only when it has none yet).
        /// </summary>
        private void Write(MxField field, string parentKey, bool insert)
        {
            if (WriteEntryAddress(field, parentKey))
                return;
            UdfSetup setup = SetupOfField(field);
            MxAbObject record = ReadRecord(parentKey);
            if (WriteProductOrCategory(setup, field, record))
                return;
            CheckApplies(setup, record);
            Dictionary<string, UdfSetup> byKey = Store.ReadAll<UdfSetup>().ToDictionary(s => s.Key);
            if (setup.Inactive.Value || InInactiveFolder(setup, byKey))
                throw new MxException("The field '" + setup.Name.Value + "' is inactive.", "An inactive field takes no new values.");
            UdfSetupTable table = setup as UdfSetupTable;
            if (table != null)
            {
                MxTable tableField = field as MxTable;
                if (tableField == null)
                    throw WrongField(setup, field);
                List<UdfSetupTableItem> items = ItemsOf(table.Key);
                List<string> keys = new List<string>();
                foreach (Option option in tableField.Items)
                {
                    UdfSetupTableItem item = items.FirstOrDefault(i => i.Key == option.Key || i.Key == option.FieldValue)
                        ?? items.FirstOrDefault(i => !string.IsNullOrEmpty(option.DisplayValue) && string.Equals(i.Name.Value, option.DisplayValue, StringComparison.OrdinalIgnoreCase));
                    if (item == null)
                        throw new MxException("The item is not an item of the table '" + setup.Name.Value + "'.", "Option '" + (option.Key ?? option.FieldValue ?? option.DisplayValue) + "'.");
                    if (!keys.Contains(item.Key))
                        keys.Add(item.Key);
                }
                if (table.SingleSelection.Value && keys.Count > 1)
                    throw new MxException("Only one item of the table '" + setup.Name.Value + "' can be chosen.", keys.Count.ToString(CultureInfo.InvariantCulture) + " items were given.");
                List<string> current = Store.Linked(TableValueLink, record.Key, null).Where(k => items.Any(i => i.Key == k)).ToList();
                if (insert && current.Count > 0)
                    throw new MxException("The record already has a value of '" + setup.Name.Value + "'.", "Update the value instead.");
                if (keys.Count == 0 && setup.Mandatory.Value)
                    throw new MxException("The field '" + setup.Name.Value + "' is mandatory.", "Choose at least one item.");
                foreach (string old in current.Where(k => !keys.Contains(k)))
                    Store.Unlink(TableValueLink, record.Key, old);
                foreach (string key in keys.Where(k => !current.Contains(k)))
                    Store.Link(TableValueLink, record.Key, key);
                return;
            }
            string text = ValueText(setup, field);
            UdfValue stored = Store.ReadChildren<UdfValue>(record.Key).FirstOrDefault(v => v.SetupKey.Value == setup.Key);
            if (insert && stored != null)
                throw new MxException("The record already has a value of '" + setup.Name.Value + "'.", "Update the value instead.");
            if (string.IsNullOrEmpty(text))
            {
                if (setup.Mandatory.Value)
                    throw new MxException("The field '" + setup.Name.Value + "' is mandatory.", "Give it a value.");
                if (stored != null)
                    Store.Delete(stored.Key);
                return;
            }
            if (stored == null)
            {
                stored = new UdfValue();
                stored.SetupKey.Value = setup.Key;
                stored.Value.Value = text;
                Store.Insert(stored, record.Key);
            }
            else
            {
                stored.Value.Value = text;
                Store.Update(stored);
            }
        }

        /// <summary>
        /// The stored text of a value for a field of the kind of setup; MxException when the value
        /// doesn't fit the field.
        /// </summary>
        private static string ValueText(UdfSetup setup, MxField field)
        {
            UdfSetupAlphanumeric alphanumeric = setup as UdfSetupAlphanumeric;
            if (alphanumeric != null)
            {
                MxString text = field as MxString;
                if (text == null)
                    throw WrongField(setup, field);
                int max = alphanumeric.MaximumCharacters.Value;
                if (max > 0 && text.Value != null && text.Value.Length > max)
                    throw new MxException("The value of '" + setup.Name.Value + "' is too long.", "At most " + max.ToString(CultureInfo.InvariantCulture) + " characters; " + text.Value.Length.ToString(CultureInfo.InvariantCulture) + " were given.");
                return text.Value;
            }
            if (setup is UdfSetupNumeric)
            {
                if (field is MxDouble)
                    return Math.Round(((MxDouble)field).Value, Math.Max(0, Math.Min(15, ((UdfSetupNumeric)setup).DecimalPlaces.Value))).ToString("R", CultureInfo.InvariantCulture);
                if (field is MxInteger || field is MxLong)
                    return field.StoredValue;
                throw WrongField(setup, field);
            }
            UdfSetupDate date = setup as UdfSetupDate;
            if (date != null)
            {
                MxDateTime value = field as MxDateTime;
                if (value == null)
                    throw WrongField(setup, field);
                string text = value.StoredValue;
                if (string.IsNullOrEmpty(text))
                    return null;
                DateTime parsed;
                if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                    return parsed.ToString(MxDateTime.DatePattern, CultureInfo.InvariantCulture);
                if (date.AnnuallyRecurringEvent.Value && !date.AnnuallyRecurringEventWithYear.Value
                    && DateTime.TryParseExact(text, "MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                    return parsed.ToString("MM-dd", CultureInfo.InvariantCulture);
                throw new MxException("The value of '" + setup.Name.Value + "' is not a date.", "'" + text + "' is not yyyy-MM-dd.");
            }
            throw WrongField(setup, field);
        }

        private static MxException WrongField(UdfSetup setup, MxField field)
        {
            return new MxException("The value doesn't fit the field '" + setup.Name.Value + "'.", "A " + (field == null ? "null" : field.GetType().Name) + " was given for a " + setup.GetType().Name + ".");
        }

        private void Clear(UdfSetup setup, string recordKey)
        {
            foreach (UdfValue value in Store.ReadChildren<UdfValue>(recordKey).Where(v => v.SetupKey.Value == setup.Key))
                Store.Delete(value.Key);
            HashSet<string> items = new HashSet<string>(Store.ReadChildren<UdfSetupTableItem>(setup.Key).Select(i => i.Key));
            foreach (string chosen in Store.Linked(TableValueLink, recordKey, null).Where(items.Contains))
                Store.Unlink(TableValueLink, recordKey, chosen);
        }

        /// <summary>
        /// The logged-in user's default record of type T (a child of the user); null when none.
        /// </summary>
        private string DefaultRecord<T>() where T : MxAbObject
        {
            T record = Store.ReadChildren<T>(Session.UserKey).FirstOrDefault();
            return record == null ? null : record.Key;
        }

        private void LoadDefaults(UdfDefinitionList list, UdfSetupFor kind, string defaultRecordKey)
        {
            for (int i = 0; i < list.Count; i++)
            {
                string key = list[i] == null ? null : IdentityOf(list[i]);
                UdfDefinition definition = key == null ? null
                    : Definitions(defaultRecordKey, s => s.Key == key && KindOfSetup(s) == kind, false, list[i] is KeyFieldDefinition).FirstOrDefault();
                if (definition != null && list[i] != null)
                    definition.UserClass = list[i].UserClass;
                if (definition != null && list[i] != null)
                    definition.UserInt = list[i].UserInt;
                list[i] = definition;
            }
        }

        #endregion
    }
}
