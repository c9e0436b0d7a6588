using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public UdfAccess CreateUdfAccess(string loginString)
        {
            return new UdfAccess(Session(loginString));
        }
    }

    /// <summary>
    /// User-defined fields: their setups (alphanumeric, numeric, date and table fields in a tree of
    /// folders, one tree for each kind of record), the items of table fields, the values of the
    /// fields on records, and key-field lists. A setup's place among the setups of its folder is its
    /// AlternateSortValue (1, 2, …); a table item's place among the items of its table likewise.
    /// </summary>
    public partial class UdfAccess : MxAccess
    {
        internal UdfAccess(MxSession session) : base(session) { }

        #region Setups

        /// <summary>
        /// Stores a new setup (a folder or a field) at the end of its folder (ParentFolder; empty
        /// for the top). It must be for one kind of record (a For… flag), have a name that no other
        /// setup of its folder has, and sit in a folder for the same kind of record. A table's
        /// Items are stored with it.
        /// </summary>
        public void UdfSetupInsert(UdfSetup setup)
        {
            RequireRight(r => r.SetupUdfInsert, "add user-defined fields");
            UdfSetupFor kind = ForOf(setup);
            CheckSetup(setup, kind, null);
            setup.AlternateSortValue.Value = NextSort(Siblings(kind, setup.ParentFolder.Value)).ToString(CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(setup.Owner.Value))
                setup.Owner.Value = Session.UserKey;
            InsertObject(setup);
            UdfSetupTable table = setup as UdfSetupTable;
            if (table != null)
            {
                List<UdfSetupTableItem> items = table.Items.ToList();
                table.Items.Clear();
                foreach (UdfSetupTableItem item in items)
                {
                    UdfSetupTableItem inserted = item;
                    UdfSetupTableItemInsert(table.Key, ref inserted);
                    table.Items.Add(inserted);
                }
            }
        }

        /// <summary>
        /// Saves a stored setup: its name, flags and folder; its kind of record and place stay.
        /// </summary>
        public void UdfSetupUpdate(UdfSetup setup)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetup stored = ReadSetup(setup.Key);
            if (stored.GetType() != setup.GetType())
                throw new MxException("The kind of a user-defined field can't be changed.", "'" + setup.Key + "' is a " + stored.GetType().Name + ".");
            UdfSetupFor kind = ForOf(stored);
            SetFor(setup, kind);
            CheckSetup(setup, kind, setup.Key);
            if (setup.ParentFolder.Value != stored.ParentFolder.Value)
                setup.AlternateSortValue.Value = NextSort(Siblings(kind, setup.ParentFolder.Value)).ToString(CultureInfo.InvariantCulture);
            else
                setup.AlternateSortValue.Value = stored.AlternateSortValue.Value;
            setup.Creator.Value = stored.Creator.Value;
            setup.CreationDate.Value = stored.CreationDate.Value;
            UpdateObject(setup);
        }

        /// <summary>
        /// Removes a setup; a folder goes with everything in it. The values of the removed fields
        /// go from every record.
        /// </summary>
        public void UdfSetupDelete(string udfSetupKey)
        {
            RequireRight(r => r.SetupUdfDelete, "remove user-defined fields");
            UdfSetup setup = ReadSetup(udfSetupKey);
            List<UdfSetup> removed = new List<UdfSetup> { setup };
            removed.AddRange(Descendants(setup));
            HashSet<string> keys = new HashSet<string>(removed.Select(s => s.Key));
            foreach (UdfValue value in Store.ReadAll<UdfValue>().Where(v => keys.Contains(v.SetupKey.Value)))
                Store.Delete(value.Key);
            foreach (UdfSetup gone in removed)
                Store.Delete(gone.Key);
        }

        /// <summary>
        /// Moves a setup one place up among the setups of its folder; the first stays first.
        /// </summary>
        public void UdfSetupMoveUp(string udfSetupKey)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetup setup = ReadSetup(udfSetupKey);
            MoveAmong(Siblings(ForOf(setup), setup.ParentFolder.Value).Cast<MxAbObject>().ToList(), setup.Key, -1);
        }

        /// <summary>
        /// Moves a setup one place down among the setups of its folder; the last stays last.
        /// </summary>
        public void UdfSetupMoveDown(string udfSetupKey)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetup setup = ReadSetup(udfSetupKey);
            MoveAmong(Siblings(ForOf(setup), setup.ParentFolder.Value).Cast<MxAbObject>().ToList(), setup.Key, 1);
        }

        /// <summary>
        /// How many setups the folder of a setup holds, the setup included.
        /// </summary>
        public int GetNumberOfUdfSetupInTheSameFolder(UdfSetup setup)
        {
            return Siblings(ForOf(setup), setup.ParentFolder.Value).Count;
        }

        public bool IsAbEntryUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey)
        {
            return IsNameTaken(UdfSetupFor.AbEntry, folderKey, name, ignoreKey);
        }

        public bool IsOpportunityUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey)
        {
            return IsNameTaken(UdfSetupFor.Opportunity, folderKey, name, ignoreKey);
        }

        public bool IsCSCaseUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey)
        {
            return IsNameTaken(UdfSetupFor.CSCase, folderKey, name, ignoreKey);
        }

        public bool IsCampaignUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey)
        {
            return IsNameTaken(UdfSetupFor.Campaign, folderKey, name, ignoreKey);
        }

        public bool IsUserUdfSetupNameTakenInFolder(string folderKey, string name, string ignoreKey)
        {
            return IsNameTaken(UdfSetupFor.User, folderKey, name, ignoreKey);
        }

        public void UdfSetupCloneAbEntryFolderContents(string udfSetupFolderKey, string udfSetupFolderToCloneKey)
        {
            CloneFolderContents(UdfSetupFor.AbEntry, udfSetupFolderKey, udfSetupFolderToCloneKey);
        }

        public void UdfSetupCloneOpportunityFolderContents(string udfSetupFolderKey, string udfSetupFolderToCloneKey)
        {
            CloneFolderContents(UdfSetupFor.Opportunity, udfSetupFolderKey, udfSetupFolderToCloneKey);
        }

        public void UdfSetupCloneCSCaseFolderContents(string udfSetupFolderKey, string udfSetupFolderToCloneKey)
        {
            CloneFolderContents(UdfSetupFor.CSCase, udfSetupFolderKey, udfSetupFolderToCloneKey);
        }

        public void UdfSetupCloneCampaignFolderContents(string udfSetupFolderKey, string udfSetupFolderToCloneKey)
        {
            CloneFolderContents(UdfSetupFor.Campaign, udfSetupFolderKey, udfSetupFolderToCloneKey);
        }

        public void UdfSetupCloneUserFolderContents(string udfSetupFolderKey, string udfSetupFolderToCloneKey)
        {
            CloneFolderContents(UdfSetupFor.User, udfSetupFolderKey, udfSetupFolderToCloneKey);
        }

        public UdfSetupList ReadAbEntryUdfSetupList(string searchString = null, bool includeInactive = false)
        {
            return ReadSetupList(UdfSetupFor.AbEntry, searchString, includeInactive);
        }

        public UdfSetupList ReadOpportunityUdfSetupList(string searchString = null, bool includeInactive = false)
        {
            return ReadSetupList(UdfSetupFor.Opportunity, searchString, includeInactive);
        }

        public UdfSetupList ReadCSCaseUdfSetupList(string searchString = null, bool includeInactive = false)
        {
            return ReadSetupList(UdfSetupFor.CSCase, searchString, includeInactive);
        }

        public UdfSetupList ReadCampaignUdfSetupList(string searchString = null, bool includeInactive = false)
        {
            return ReadSetupList(UdfSetupFor.Campaign, searchString, includeInactive);
        }

        public UdfSetupList ReadUserUdfSetupList(string searchString = null, bool includeInactive = false)
        {
            return ReadSetupList(UdfSetupFor.User, searchString, includeInactive);
        }

        public string GetUdfSetupDescription(string udfSetupKey)
        {
            if (string.IsNullOrEmpty(udfSetupKey))
                return string.Empty; // a setup not stored yet has none
            return GetDescription(ReadSetup(udfSetupKey).Key);
        }

        public void SetUdfSetupDescription(string udfSetupKey, string description)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            SetDescription(ReadSetup(udfSetupKey).Key, description);
        }

        public void SetUdfSetupDescription(UdfSetup setup, string description)
        {
            SetUdfSetupDescription(setup.Key, description);
        }

        #endregion

        #region Table items

        /// <summary>
        /// Adds an item at the end of a table field; its name must be new to the table.
        /// </summary>
        public void UdfSetupTableItemInsert(string udfSetupKey, ref UdfSetupTableItem item)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetupTable table = ReadTable(udfSetupKey);
            List<UdfSetupTableItem> items = ItemsOf(table.Key);
            CheckItemName(items, item.Name.Value, null);
            item.AlternateSortValue.Value = NextSort(items).ToString(CultureInfo.InvariantCulture);
            item.IsSystemField.Value = false;
            if (string.IsNullOrEmpty(item.Owner.Value))
                item.Owner.Value = Session.UserKey;
            InsertObject(item, table.Key);
        }

        /// <summary>
        /// Saves an item of a table field: its name (new to the table), flags and owners. The item
        /// comes back as stored.
        /// </summary>
        public void UdfSetupTableItemUpdate(string udfSetupKey, ref UdfSetupTableItem item)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetupTable table = ReadTable(udfSetupKey);
            UdfSetupTableItem stored = ItemOf(table.Key, item.Key);
            CheckItemName(ItemsOf(table.Key), item.Name.Value, item.Key);
            CopyItem(item, stored);
            UpdateObject(stored);
            item.SetValues(stored.GetValues());
        }

        /// <summary>
        /// Makes the items of a table field the given ones, in their order: items with the key of
        /// an item of the table are saved, items without a key are added, the table's other items
        /// go. The given items come back as stored.
        /// </summary>
        public void UdfSetupTableItemSet(string udfSetupKey, UdfSetupTableItemList itemList)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetupTable table = ReadTable(udfSetupKey);
            List<UdfSetupTableItem> existing = ItemsOf(table.Key);
            List<string> names = itemList.Select(i => (i.Name.Value ?? "").Trim()).ToList();
            if (names.Any(n => n.Length == 0))
                throw new MxException("Every table item needs a name.", "An item of the list has no name.");
            string twice = names.GroupBy(n => n, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1).Select(g => g.Key).FirstOrDefault();
            if (twice != null)
                throw new MxException("Two table items have the same name.", "'" + twice + "' is in the list more than once.");
            foreach (UdfSetupTableItem item in itemList.Where(i => !string.IsNullOrEmpty(i.Key)))
                if (!existing.Any(e => e.Key == item.Key))
                    throw new MxException("The table item was not found.", "'" + item.Key + "' is not an item of the table '" + table.Name.Value + "'.");
            HashSet<string> kept = new HashSet<string>(itemList.Where(i => !string.IsNullOrEmpty(i.Key)).Select(i => i.Key));
            foreach (UdfSetupTableItem gone in existing.Where(e => !kept.Contains(e.Key)))
            {
                if (gone.IsSystemField.Value)
                    throw new MxException("A system item can't be removed.", "'" + gone.Name.Value + "' is a system item.");
                Store.Delete(gone.Key);
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                UdfSetupTableItem item = itemList[i];
                string sort = (i + 1).ToString(CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(item.Key))
                {
                    item.AlternateSortValue.Value = sort;
                    item.IsSystemField.Value = false;
                    if (string.IsNullOrEmpty(item.Owner.Value))
                        item.Owner.Value = Session.UserKey;
                    InsertObject(item, table.Key);
                }
                else
                {
                    UdfSetupTableItem stored = existing.First(e => e.Key == item.Key);
                    CopyItem(item, stored);
                    stored.AlternateSortValue.Value = sort;
                    UpdateObject(stored);
                    item.SetValues(stored.GetValues());
                }
            }
        }

        /// <summary>
        /// Removes an item of a table field (and its choice on every record); system items stay.
        /// </summary>
        public void UdfSetupTableItemDelete(string udfSetupTableItemKey)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetupTableItem item = ReadObject<UdfSetupTableItem>(udfSetupTableItemKey);
            if (item.IsSystemField.Value)
                throw new MxException("A system item can't be removed.", "'" + item.Name.Value + "' is a system item.");
            Store.Delete(item.Key);
        }

        public void UdfSetupTableItemMoveUp(string udfSetupTableItemKey)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            MoveItem(udfSetupTableItemKey, -1);
        }

        public void UdfSetupTableItemMoveDown(string udfSetupTableItemKey)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            MoveItem(udfSetupTableItemKey, 1);
        }

        public string GetUdfSetupTableItemDescription(string udfSetupTableItemKey)
        {
            return GetDescription(ReadObject<UdfSetupTableItem>(udfSetupTableItemKey).Key);
        }

        public void SetUdfSetupTableItemDescription(string udfSetupTableItemKey, string description)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            SetDescription(ReadObject<UdfSetupTableItem>(udfSetupTableItemKey).Key, description);
        }

        /// <summary>
        /// Makes the given items the ones that go with the table item MasterItemKey (for instance
        /// the categories that go with a product). Each element is an item key, a table item or an
        /// option naming one.
        /// </summary>
        public void SaveDependencies(string MasterItemKey, System.Collections.ArrayList DependentItems)
        {
            RequireRight(r => r.SetupUdfModify, "change user-defined fields");
            UdfSetupTableItem master = ReadObject<UdfSetupTableItem>(MasterItemKey);
            List<string> dependents = new List<string>();
            foreach (object element in DependentItems ?? new System.Collections.ArrayList())
            {
                string key = element as string;
                if (element is MxObject)
                    key = ((MxObject)element).Key;
                if (element is Option && string.IsNullOrEmpty(key))
                    key = ((Option)element).FieldValue;
                if (key == null)
                    throw new MxException("A dependent item is not a table item.", "Elements must be item keys, table items or options; one is " + (element == null ? "null" : element.GetType().Name) + ".");
                ReadObject<UdfSetupTableItem>(key);
                if (!dependents.Contains(key))
                    dependents.Add(key);
            }
            foreach (string old in Store.Linked(DependencyLink, master.Key, null))
                Store.Unlink(DependencyLink, master.Key, old);
            foreach (string key in dependents)
                Store.Link(DependencyLink, master.Key, key);
        }

        /// <summary>
        /// For each item of the table masterSetupKey, the keys (an ArrayList) of the items of the
        /// table dependentSetupKey that go with it.
        /// </summary>
        public System.Collections.Hashtable GetDependencies(string masterSetupKey, string dependentSetupKey)
        {
            HashSet<string> dependentItems = new HashSet<string>(ItemsOf(ReadTable(dependentSetupKey).Key).Select(i => i.Key));
            System.Collections.Hashtable dependencies = new System.Collections.Hashtable();
            foreach (UdfSetupTableItem item in ItemsOf(ReadTable(masterSetupKey).Key))
                dependencies[item.Key] = new System.Collections.ArrayList(Store.Linked(DependencyLink, item.Key, null).Where(dependentItems.Contains).ToList());
            return dependencies;
        }

        #endregion

        #region Helpers

        internal const string TableValueLink = "UdfTableValue";
        internal const string DependencyLink = "UdfDependency";

        /// <summary>
        /// The kind of record a setup is for; null for one set for none.
        /// </summary>
        internal static UdfSetupFor? KindOfSetup(UdfSetup setup)
        {
            if (setup.ForAbEntry) return UdfSetupFor.AbEntry;
            if (setup.ForOpportunity) return UdfSetupFor.Opportunity;
            if (setup.ForCSCase) return UdfSetupFor.CSCase;
            if (setup.ForCampaign) return UdfSetupFor.Campaign;
            if (setup.ForUser) return UdfSetupFor.User;
            if (setup.ForResult) return UdfSetupFor.Result;
            return null;
        }

        /// <summary>
        /// The kind of record a setup is for; MxException for one set for none.
        /// </summary>
        internal static UdfSetupFor ForOf(UdfSetup setup)
        {
            UdfSetupFor? kind = KindOfSetup(setup);
            if (kind != null)
                return kind.Value;
            throw new MxException("The user-defined field is for no kind of record.", "Set one of ForAbEntry, ForOpportunity, ForCSCase, ForCampaign, ForUser, ForResult.");
        }

        private static void SetFor(UdfSetup setup, UdfSetupFor kind)
        {
            setup.ForAbEntry = kind == UdfSetupFor.AbEntry;
            setup.ForOpportunity = kind == UdfSetupFor.Opportunity;
            setup.ForCSCase = kind == UdfSetupFor.CSCase;
            setup.ForCampaign = kind == UdfSetupFor.Campaign;
            setup.ForUser = kind == UdfSetupFor.User;
            setup.ForResult = kind == UdfSetupFor.Result;
        }

        internal static long SortOf(string value)
        {
            long sort;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out sort) ? sort : 0;
        }

        private static long NextSort(IEnumerable<MxAbObject> siblings)
        {
            long max = 0;
            foreach (MxAbObject sibling in siblings)
                max = Math.Max(max, SortOf(sibling.GetFieldValue("AlternateSortValue")));
            return max + 1;
        }

        internal UdfSetup ReadSetup(string key)
        {
            return ReadObject<UdfSetup>(key);
        }

        private UdfSetupTable ReadTable(string key)
        {
            UdfSetup setup = ReadSetup(key);
            UdfSetupTable table = setup as UdfSetupTable;
            if (table == null)
                throw new MxException("The user-defined field is not a table.", "'" + setup.Name.Value + "' is a " + setup.GetType().Name + ".");
            return table;
        }

        /// <summary>
        /// Every stored setup, tables with their items.
        /// </summary>
        internal List<UdfSetup> AllSetups()
        {
            List<UdfSetup> setups = Store.ReadAll<UdfSetup>();
            foreach (UdfSetupTable table in setups.OfType<UdfSetupTable>())
                table.Items.AddRange(ItemsOf(table.Key));
            return setups;
        }

        /// <summary>
        /// The items of a table in their order.
        /// </summary>
        internal List<UdfSetupTableItem> ItemsOf(string tableKey)
        {
            return Store.ReadChildren<UdfSetupTableItem>(tableKey).OrderBy(i => SortOf(i.AlternateSortValue.Value)).ToList();
        }

        private UdfSetupTableItem ItemOf(string tableKey, string itemKey)
        {
            UdfSetupTableItem item = ItemsOf(tableKey).FirstOrDefault(i => i.Key == itemKey);
            if (item == null)
                throw new MxException("The table item was not found.", "'" + itemKey + "' is not an item of the table '" + tableKey + "'.");
            return item;
        }

        private static void CheckItemName(List<UdfSetupTableItem> items, string name, string ignoreKey)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new MxException("The table item needs a name.", "The name is empty.");
            if (items.Any(i => i.Key != ignoreKey && string.Equals((i.Name.Value ?? "").Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase)))
                throw new MxException("The table already has an item of that name.", "'" + name + "' is taken.");
        }

        /// <summary>
        /// Copies what a caller may change of a table item onto the stored one.
        /// </summary>
        private static void CopyItem(UdfSetupTableItem from, UdfSetupTableItem to)
        {
            to.Name.Value = from.Name.Value.Trim();
            to.IsInactive.Value = from.IsInactive.Value;
            if (from.Owner.Value != null) to.Owner.Value = from.Owner.Value;
            if (from.ReadAccess.Value != null) to.ReadAccess.Value = from.ReadAccess.Value;
            if (from.RequestedBy.Value != null) to.RequestedBy.Value = from.RequestedBy.Value;
        }

        private void MoveItem(string itemKey, int step)
        {
            UdfSetupTableItem item = ReadObject<UdfSetupTableItem>(itemKey);
            MoveAmong(ItemsOf(Store.ParentOf(item.Key)).Cast<MxAbObject>().ToList(), item.Key, step);
        }

        /// <summary>
        /// Renumbers the ordered siblings 1, 2, … with the one of key moved step places (not past
        /// either end).
        /// </summary>
        private void MoveAmong(List<MxAbObject> siblings, string key, int step)
        {
            List<MxAbObject> ordered = siblings.OrderBy(s => SortOf(s.GetFieldValue("AlternateSortValue"))).ToList();
            int at = ordered.FindIndex(s => s.Key == key);
            int to = Math.Max(0, Math.Min(ordered.Count - 1, at + step));
            if (at < 0 || to == at)
                return;
            MxAbObject moving = ordered[at];
            ordered.RemoveAt(at);
            ordered.Insert(to, moving);
            for (int i = 0; i < ordered.Count; i++)
            {
                string sort = (i + 1).ToString(CultureInfo.InvariantCulture);
                if (ordered[i].GetFieldValue("AlternateSortValue") != sort)
                {
                    ordered[i].SetValue("AlternateSortValue", sort);
                    Store.Update(ordered[i]);
                }
            }
        }

        /// <summary>
        /// The setups of one kind of record in a folder ("" or null: the top), in their order.
        /// </summary>
        internal List<UdfSetup> Siblings(UdfSetupFor kind, string folderKey)
        {
            string folder = folderKey ?? "";
            return Store.ReadAll<UdfSetup>().Where(s => KindOfSetup(s) == kind && (s.ParentFolder.Value ?? "") == folder)
                .OrderBy(s => SortOf(s.AlternateSortValue.Value)).ToList();
        }

        /// <summary>
        /// Everything inside a folder, at any depth.
        /// </summary>
        internal List<UdfSetup> Descendants(UdfSetup folder)
        {
            List<UdfSetup> all = Store.ReadAll<UdfSetup>();
            List<UdfSetup> found = new List<UdfSetup>();
            Queue<string> folders = new Queue<string>();
            folders.Enqueue(folder.Key);
            while (folders.Count > 0)
            {
                string key = folders.Dequeue();
                foreach (UdfSetup child in all.Where(s => s.ParentFolder.Value == key))
                {
                    found.Add(child);
                    if (child is UdfSetupFolder)
                        folders.Enqueue(child.Key);
                }
            }
            return found;
        }

        /// <summary>
        /// Whether a setup or any folder above it is inactive.
        /// </summary>
        internal static bool InInactiveFolder(UdfSetup setup, Dictionary<string, UdfSetup> byKey)
        {
            string folder = setup.ParentFolder.Value;
            HashSet<string> seen = new HashSet<string>();
            UdfSetup parent;
            while (!string.IsNullOrEmpty(folder) && seen.Add(folder) && byKey.TryGetValue(folder, out parent))
            {
                if (parent.Inactive.Value)
                    return true;
                folder = parent.ParentFolder.Value;
            }
            return false;
        }

        private void CheckSetup(UdfSetup setup, UdfSetupFor kind, string ignoreKey)
        {
            if (string.IsNullOrWhiteSpace(setup.Name.Value))
                throw new MxException("The user-defined field needs a name.", "The name is empty.");
            setup.Name.Value = setup.Name.Value.Trim();
            string folder = setup.ParentFolder.Value ?? "";
            if (folder.Length > 0)
            {
                UdfSetup parent = Store.Read<UdfSetup>(folder);
                if (!(parent is UdfSetupFolder) || KindOfSetup(parent) != kind)
                    throw new MxException("The folder was not found.", "'" + folder + "' is no folder of " + kind + " fields.");
                if (setup.Key != null && (parent.Key == setup.Key || Descendants(setup).Any(d => d.Key == parent.Key)))
                    throw new MxException("A folder can't be put inside itself.", "'" + folder + "' is inside '" + setup.Name.Value + "'.");
            }
            setup.ParentFolder.Value = folder;
            if (IsNameTaken(kind, folder, setup.Name.Value, ignoreKey, true))
                throw new MxException("The folder already holds a field or folder of that name.", "'" + setup.Name.Value + "' is taken.");
            UdfSetupAlphanumeric text = setup as UdfSetupAlphanumeric;
            if (text != null && text.MaximumCharacters.Value < 0)
                throw new MxException("The maximum number of characters can't be negative.", text.MaximumCharacters.Value.ToString(CultureInfo.InvariantCulture));
        }

        private bool IsNameTaken(UdfSetupFor kind, string folderKey, string name, string ignoreKey, bool inFolderOnly = false)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            string folder = folderKey ?? "";
            return Store.ReadAll<UdfSetup>().Any(s => KindOfSetup(s) == kind && s.Key != ignoreKey
                && (folder.Length > 0 || inFolderOnly ? (s.ParentFolder.Value ?? "") == folder : true)
                && string.Equals((s.Name.Value ?? "").Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Copies what a folder holds (folders with their contents, fields, table items) into
        /// another folder of the same kind of record, after what that folder holds.
        /// </summary>
        private void CloneFolderContents(UdfSetupFor kind, string folderKey, string folderToCloneKey)
        {
            RequireRight(r => r.SetupUdfInsert, "add user-defined fields");
            UdfSetup target = ReadSetup(folderKey);
            UdfSetup source = ReadSetup(folderToCloneKey);
            foreach (UdfSetup folder in new[] { target, source })
                if (!(folder is UdfSetupFolder) || KindOfSetup(folder) != kind)
                    throw new MxException("The folder was not found.", "'" + folder.Key + "' is no folder of " + kind + " fields.");
            if (target.Key == source.Key || Descendants(source).Any(d => d.Key == target.Key))
                throw new MxException("A folder can't be copied into itself.", "'" + target.Name.Value + "' is inside '" + source.Name.Value + "'.");
            CloneInto(kind, source.Key, target.Key);
        }

        private void CloneInto(UdfSetupFor kind, string fromFolder, string toFolder)
        {
            foreach (UdfSetup original in Siblings(kind, fromFolder))
            {
                UdfSetup copy = (UdfSetup)Activator.CreateInstance(original.GetType());
                Dictionary<string, string> values = original.GetValues();
                values.Remove("Creator");
                values.Remove("CreationDate");
                copy.SetValues(values);
                copy.ParentFolder.Value = toFolder;
                int n = 1;
                string name = original.Name.Value;
                while (IsNameTaken(kind, toFolder, copy.Name.Value, null, true))
                    copy.Name.Value = name + " (" + (++n).ToString(CultureInfo.InvariantCulture) + ")";
                copy.AlternateSortValue.Value = NextSort(Siblings(kind, toFolder)).ToString(CultureInfo.InvariantCulture);
                InsertObject(copy);
                string description = GetDescription(original.Key);
                if (!string.IsNullOrEmpty(description))
                    SetDescription(copy.Key, description);
                foreach (UdfSetupTableItem item in ItemsOf(original.Key))
                {
                    UdfSetupTableItem itemCopy = new UdfSetupTableItem();
                    itemCopy.SetValues(item.GetValues());
                    InsertObject(itemCopy, copy.Key);
                }
                if (original is UdfSetupFolder)
                    CloneInto(kind, original.Key, copy.Key);
            }
        }

        private UdfSetupList ReadSetupList(UdfSetupFor kind, string searchString, bool includeInactive)
        {
            if (kind == UdfSetupFor.AbEntry)
                StoreEntrySystemFields();
            Dictionary<string, UdfSetup> byKey = Store.ReadAll<UdfSetup>().ToDictionary(s => s.Key);
            UdfSetupList list = new UdfSetupList();
            foreach (UdfSetup setup in ReadObjects<UdfSetup>(searchString))
            {
                if (!ListedAs(setup, kind, searchString) || (!includeInactive && (setup.Inactive.Value || InInactiveFolder(setup, byKey))))
                    continue;
                setup.Deletable = SystemFieldTypeId(setup) == null; // a system table stays
                UdfSetupTable table = setup as UdfSetupTable;
                if (table != null)
                    table.Items.AddRange(ItemsOf(table.Key));
                list.Add(setup);
            }
            list.Sort((a, b) => SortOf(a.AlternateSortValue.Value).CompareTo(SortOf(b.AlternateSortValue.Value)));
            return list;
        }

        internal string GetDescription(string ownerKey)
        {
            UdfDescription description = Store.ReadChildren<UdfDescription>(ownerKey).FirstOrDefault();
            return description == null ? "" : description.Text.Value ?? "";
        }

        internal void SetDescription(string ownerKey, string text)
        {
            UdfDescription description = Store.ReadChildren<UdfDescription>(ownerKey).FirstOrDefault();
            if (description == null)
            {
                description = new UdfDescription();
                description.Text.Value = text;
                Store.Insert(description, ownerKey);
            }
            else
            {
                description.Text.Value = text;
                Store.Update(description);
            }
        }

        /// <summary>
        /// The logged-in user; null for a login that is not a user's (a portal entry's).
        /// </summary>
        internal User CurrentUser()
        {
            return Store.Read<User>(Session.UserKey);
        }

        /// <summary>
        /// MxException unless the logged-in user is an administrator or has the right.
        /// </summary>
        internal void RequireRight(Func<User.RightsClass, MxBoolean> right, string what)
        {
            RequireRight(this, right, what);
        }

        internal static void RequireRight(MxAccess access, Func<User.RightsClass, MxBoolean> right, string what)
        {
            if (!HasRight(access, right))
                throw new MxException("You are not allowed to " + what + ".", "User '" + access.Session.UserId + "' lacks the right.");
        }

        internal static bool HasRight(MxAccess access, Func<User.RightsClass, MxBoolean> right)
        {
            if (access.Session.Admin)
                return true;
            User user = access.Session.ReadActingUser();   // a portal login has its web user's rights
            return user != null && (user.Rights.Administrator.Value || right(user.Rights).Value);
        }

        #endregion
    }
}
