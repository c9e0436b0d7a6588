using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class UdfAccess
    {
        #region Key-field lists

        /// <summary>
        /// Stores a new key-field list; its name must be new among the lists of its kind of entry.
        /// </summary>
        public void InsertKeyFieldDefinitionList(KeyFieldDefinitionList list)
        {
            CheckKeyFieldList(list, null);
            if (string.IsNullOrEmpty(list.Owner.Value))
                list.Owner.Value = Session.UserKey;
            list.DisplayName = list.Name.Value;
            InsertObject(list);
        }

        /// <summary>
        /// The entry type that stands for any kind of entry when a key-field list is read.
        /// </summary>
        internal const int AnyEntryType = 9999;

        /// <summary>
        /// Saves a stored key-field list's name and owners; its kind of entry stays. A list not
        /// stored yet is refused with MxFindObjectException.
        /// </summary>
        public void UpdateKeyFieldDefinitionList(KeyFieldDefinitionList list)
        {
            KeyFieldDefinitionList stored = string.IsNullOrEmpty(list.Key) ? null : Store.Read<KeyFieldDefinitionList>(list.Key);
            if (stored == null)
                throw new MxFindObjectException("The key-field list was not found.", "No key-field list has the key '" + list.Key + "'.");
            list.EntryType = stored.EntryType;
            CheckKeyFieldList(list, list.Key);
            list.Creator.Value = stored.Creator.Value;
            list.CreationDate.Value = stored.CreationDate.Value;
            if (string.IsNullOrEmpty(list.Owner.Value))
                list.Owner.Value = stored.Owner.Value;
            list.DisplayName = list.Name.Value;
            UpdateObject(list);
        }

        /// <summary>
        /// Removes a key-field list (its fields stay).
        /// </summary>
        public void DeleteKeyFieldList(string sKeyFieldListKey)
        {
            DeleteObject<KeyFieldDefinitionList>(sKeyFieldListKey);
        }

        /// <summary>
        /// Stores a key-field list (a new one when it has no key) for the entry type iEntryType (as
        /// KeyFieldEntryType numbers them) with the fields of AssignedUdfList, in that order. Each
        /// assigned definition names its field by Key, Field.Key or Tag, and comes back as the
        /// field's key-field definition. The fields for another entry type than a stored list's go
        /// to the list made from it for that type (its child, of its name and owners), which is made
        /// when it gets fields and removed when it has none.
        /// </summary>
        public void ModifyKeyFieldDefinitionList(KeyFieldDefinitionList list, int iEntryType, UdfDefinitionList AssignedUdfList)
        {
            if (iEntryType < 0 || iEntryType > 8)
                throw new MxException("Unknown kind of entry.", "Entry type " + iEntryType.ToString(CultureInfo.InvariantCulture) + ".");
            Dictionary<string, UdfSetup> byKey = Store.ReadAll<UdfSetup>().ToDictionary(s => s.Key);
            List<string> keys = new List<string>();
            foreach (UdfDefinition assigned in AssignedUdfList)
            {
                string key = assigned == null ? null : IdentityOf(assigned);
                UdfSetup setup;
                if (key == null || !byKey.TryGetValue(key, out setup) || setup is UdfSetupFolder || KindOfSetup(setup) != KindOfEntryType(iEntryType))
                    throw new MxException("A key field is not a user-defined field of this kind of entry.", "'" + key + "' is no field of " + KindOfEntryType(iEntryType) + " records.");
                if (keys.Contains(key))
                    throw new MxException("A field is in the key-field list twice.", "'" + byKey[key].Name.Value + "'.");
                keys.Add(key);
            }
            KeyFieldDefinitionList family = string.IsNullOrEmpty(list.Key) ? null : Store.Read<KeyFieldDefinitionList>(list.Key);
            if (family != null && family.EntryType != iEntryType)
            {
                KeyFieldDefinitionList made = Store.ReadChildren<KeyFieldDefinitionList>(family.Key).FirstOrDefault(l => l.EntryType == iEntryType);
                if (made != null && keys.Count == 0)
                    Store.Delete(made.Key);
                if (keys.Count == 0)
                    return;
                if (made == null)
                    made = new KeyFieldDefinitionList { EntryType = iEntryType };
                made.Name.Value = family.Name.Value;
                made.Owner.Value = family.Owner.Value;
                made.RequestedBy.Value = family.RequestedBy.Value;
                made.DisplayName = family.Name.Value;
                if (string.IsNullOrEmpty(made.Key))
                    InsertObject(made, family.Key);
                else
                    UpdateObject(made);
                StoreKeyFields(made.Key, keys, AssignedUdfList);
                return;
            }
            list.EntryType = iEntryType;
            if (family == null)
            {
                list.Key = null;
                InsertKeyFieldDefinitionList(list);
            }
            else
            {
                KeyFieldDefinitionList stored = ReadObject<KeyFieldDefinitionList>(list.Key);
                CheckKeyFieldList(list, list.Key);
                list.Creator.Value = stored.Creator.Value;
                list.CreationDate.Value = stored.CreationDate.Value;
                list.DisplayName = list.Name.Value;
                UpdateObject(list);
            }
            StoreKeyFields(list.Key, keys, AssignedUdfList);
        }

        private void StoreKeyFields(string listKey, List<string> keys, UdfDefinitionList AssignedUdfList)
        {
            foreach (KeyFieldEntry old in Store.ReadChildren<KeyFieldEntry>(listKey))
                Store.Delete(old.Key);
            for (int i = 0; i < keys.Count; i++)
            {
                KeyFieldEntry entry = new KeyFieldEntry();
                entry.SetupKey.Value = keys[i];
                entry.Position.Value = i + 1;
                Store.Insert(entry, listKey);
            }
            UdfDefinitionList stored = ReadKeyFieldList(listKey);
            for (int i = 0; i < AssignedUdfList.Count && i < stored.Count; i++)
                AssignedUdfList[i] = stored[i];
        }

        /// <summary>
        /// The entry type of the key-field lists for records like record: 0 to 5 a company, an
        /// individual or a contact, each a lead (the even number) or not; 6 an opportunity, 7 a
        /// campaign, 8 a case (as the preferences page numbers them).
        /// </summary>
        internal static int KeyFieldEntryType(MxAbObject record)
        {
            AbEntry entry = record as AbEntry;
            if (entry != null)
                return (entry is Contact ? 4 : entry is Individual ? 2 : 0) + (entry.LeadStatus.Value == 1 ? 0 : 1);
            return record is Opportunity ? 6 : record is Campaign ? 7 : 8;
        }

        /// <summary>
        /// The kind of record whose fields a key-field list of that entry type holds.
        /// </summary>
        internal static UdfSetupFor KindOfEntryType(int entryType)
        {
            return entryType < 6 ? UdfSetupFor.AbEntry : entryType == 6 ? UdfSetupFor.Opportunity : entryType == 7 ? UdfSetupFor.Campaign : UdfSetupFor.CSCase;
        }

        /// <summary>
        /// A stored key-field list, which must be for the entry type iEntryType unless that is
        /// 9999 (any); with 9999, no key (a list being made) gives a new list.
        /// </summary>
        public KeyFieldDefinitionList ReadKeyFieldDefinitionList(string sKeyFieldListKey, int iEntryType)
        {
            if (string.IsNullOrEmpty(sKeyFieldListKey) && iEntryType == AnyEntryType)
                return new KeyFieldDefinitionList();
            KeyFieldDefinitionList list = ReadObject<KeyFieldDefinitionList>(sKeyFieldListKey);
            if (list.EntryType != iEntryType && iEntryType != AnyEntryType)
                throw new MxException("The key-field list is for another kind of entry.", "'" + list.Name.Value + "' is for entry type " + list.EntryType + ".");
            list.DisplayName = list.Name.Value;
            return list;
        }

        /// <summary>
        /// The fields of a key-field list in their order, as key-field definitions
        /// (KeyFieldSortValue 1, 2, …); no list (an empty key, as an empty list box gives) has none.
        /// </summary>
        public UdfDefinitionList ReadKeyFieldList(string sKeyFieldListKey)
        {
            if (string.IsNullOrEmpty(sKeyFieldListKey))
                return new UdfDefinitionList();
            ReadObject<KeyFieldDefinitionList>(sKeyFieldListKey);
            UdfDefinitionList list = new UdfDefinitionList();
            Dictionary<string, UdfDefinition> definitions = Definitions(null, s => true, false, true).ToDictionary(d => d.Key);
            int position = 0;
            foreach (KeyFieldEntry entry in Store.ReadChildren<KeyFieldEntry>(sKeyFieldListKey).OrderBy(e => e.Position.Value))
            {
                UdfDefinition definition;
                if (!definitions.TryGetValue(entry.SetupKey.Value, out definition))
                    continue;
                ((KeyFieldDefinition)definition).KeyFieldSortValue = (++position).ToString(CultureInfo.InvariantCulture);
                list.Add(definition);
            }
            return list;
        }

        /// <summary>
        /// Moves the definition named KeyFieldDefinitionKey (by Key, Field.Key or Tag) one place up
        /// or down in a key-field list being edited; the list is reordered in place, its key-field
        /// definitions renumbered (KeyFieldSortValue 1, 2, …), and returned. A definition at the
        /// end it moves towards stays.
        /// </summary>
        public UdfDefinitionList MoveUdfDefinitionInKeyFieldsList(UdfDefinitionList KeyFieldsList, string KeyFieldDefinitionKey, bool DirectionUp)
        {
            int at = -1;
            for (int i = 0; i < KeyFieldsList.Count; i++)
            {
                UdfDefinition definition = KeyFieldsList[i];
                if (definition == null)
                    continue;
                string key = IdentityOf(definition);
                if (string.IsNullOrEmpty(definition.Key))
                    definition.Key = key;
                if (at < 0 && key != null && key == KeyFieldDefinitionKey)
                    at = i;
            }
            if (at < 0)
                throw new MxException("The field is not in the key-field list.", "'" + KeyFieldDefinitionKey + "' was not found.");
            int to = DirectionUp ? at - 1 : at + 1;
            if (to >= 0 && to < KeyFieldsList.Count)
            {
                UdfDefinition moving = KeyFieldsList[at];
                KeyFieldsList[at] = KeyFieldsList[to];
                KeyFieldsList[to] = moving;
            }
            int position = 0;
            foreach (KeyFieldDefinition definition in KeyFieldsList.OfType<KeyFieldDefinition>())
                definition.KeyFieldSortValue = (++position).ToString(CultureInfo.InvariantCulture);
            UdfDefinitionList moved = new UdfDefinitionList();
            moved.AddRange(KeyFieldsList);
            return moved;
        }

        public string GetKeyFieldDefinitionListDescription(string sKeyFieldDefinitionList)
        {
            return GetDescription(ReadObject<KeyFieldDefinitionList>(sKeyFieldDefinitionList).Key);
        }

        /// <summary>
        /// Saves the description of a stored key-field list; the list comes back as stored.
        /// </summary>
        public void SetKeyFieldDefinitionListDescription(KeyFieldDefinitionList list, string sDescription)
        {
            KeyFieldDefinitionList stored = ReadObject<KeyFieldDefinitionList>(list.Key);
            SetDescription(stored.Key, sDescription ?? "");
            list.SetValues(stored.GetValues());
            list.DisplayName = stored.Name.Value;
        }

        /// <summary>
        /// The stored key-field lists (of one kind of entry when entryType is given), by name.
        /// </summary>
        internal List<KeyFieldDefinitionList> KeyFieldLists(int? entryType)
        {
            List<KeyFieldDefinitionList> lists = Store.ReadAll<KeyFieldDefinitionList>()
                .Where(l => entryType == null || l.EntryType == entryType.Value)
                .OrderBy(l => l.Name.Value, StringComparer.CurrentCultureIgnoreCase).ToList();
            foreach (KeyFieldDefinitionList list in lists)
                list.DisplayName = list.Name.Value;
            return lists;
        }

        private void CheckKeyFieldList(KeyFieldDefinitionList list, string ignoreKey)
        {
            if (string.IsNullOrWhiteSpace(list.Name.Value))
                throw new MxException("The key-field list needs a name.", "The name is empty.");
            list.Name.Value = list.Name.Value.Trim();
            if (KeyFieldLists(list.EntryType).Any(l => l.Key != ignoreKey && string.Equals(l.Name.Value, list.Name.Value, StringComparison.OrdinalIgnoreCase)))
                throw new MxException("A key-field list of that name exists.", "'" + list.Name.Value + "' is taken.");
        }

        #endregion
    }
}
