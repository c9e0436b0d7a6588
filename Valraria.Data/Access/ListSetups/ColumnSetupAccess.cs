using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public ColumnSetupAccess CreateColumnSetupAccess(string loginString)
        {
            return new ColumnSetupAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Column setups: named sets of columns for the lists of address book entries,
    /// opportunities, cases, campaigns and tasks (ObjectType). The columns are the setup's
    /// children, in ColumnId order.
    /// </summary>
    public partial class ColumnSetupAccess : MxAccess
    {
        internal const string UdfMergeFieldPrefix = "UDF:";

        private ArrayList sortedUserList;
        private int mergeFieldsType; // the list whose UDF merge fields were read last: a new setup of no type is for it

        internal ColumnSetupAccess(MxSession session) : base(session)
        {
        }

        #region Setups

        /// <summary>
        /// Stores a new setup, owned by the user it names (the logged-in user when none), and
        /// gives it its ColumnSetupId. One of no ObjectType is for the list whose UDF merge fields
        /// this access read last (the properties dialog reads those of its list).
        /// </summary>
        public void Insert(ColumnSetup pColumnSetup)
        {
            if (pColumnSetup.ObjectType.Value == 0)
                pColumnSetup.ObjectType.Value = mergeFieldsType;
            Check(pColumnSetup);
            InsertObject(pColumnSetup);
            pColumnSetup.ColumnSetupId.Value = OwnedRecordRules.SequenceOf(pColumnSetup.Key);
            Store.Update(pColumnSetup);
        }

        /// <summary>
        /// Saves the values given (not null) over the stored setup's; an ObjectType of 0 (none)
        /// keeps the stored one. The object gets the stored setup's values back.
        /// </summary>
        public void Update(ColumnSetup pColumnSetup)
        {
            ColumnSetup current = ReadVisible(pColumnSetup.Key);
            OwnedRecordRules.CheckModify(Session, current, "column setup");
            if (pColumnSetup.ObjectType.Value == 0)
                pColumnSetup.ObjectType.Value = current.ObjectType.Value;
            ColumnSetup stored = OwnedRecordRules.Merge(this, pColumnSetup);
            Check(stored);
            UpdateObject(stored);
            OwnedRecordRules.CopyBack(stored, pColumnSetup);
        }

        /// <summary>
        /// Removes a setup with its columns.
        /// </summary>
        public void Delete(string sKey)
        {
            OwnedRecordRules.CheckModify(Session, ReadVisible(sKey), "column setup");
            DeleteObject<ColumnSetup>(sKey);
        }

        /// <summary>
        /// The setups the user may see that the search string matches, at most iMaxRecords of
        /// them when that is above 0.
        /// </summary>
        public ColumnSetupList ReadList(string sSearchString = null, int iMaxRecords = 0)
        {
            ColumnSetupList setups = new ColumnSetupList();
            setups.AddRange(ReadObjects<ColumnSetup>(SetupSearch(sSearchString)).Where(s => OwnedRecordRules.CanRead(Session, s)));
            if (iMaxRecords > 0 && setups.Count > iMaxRecords)
                setups.RemoveRange(iMaxRecords, setups.Count - iMaxRecords);
            return setups;
        }

        public ColumnSetupList ReadAbEntryColumnSetupList()
        {
            return ReadOfType(ColumnSetup.ObjectTypeType.ADDRESSBOOK);
        }

        public ColumnSetupList ReadOpportunityColumnSetupList()
        {
            return ReadOfType(ColumnSetup.ObjectTypeType.OPPORTUNITY);
        }

        public ColumnSetupList ReadCSCaseColumnSetupList()
        {
            return ReadOfType(ColumnSetup.ObjectTypeType.CSCASE);
        }

        public ColumnSetupList ReadCampaignColumnSetupList()
        {
            return ReadOfType(ColumnSetup.ObjectTypeType.CAMPAIGN);
        }

        public ColumnSetupList ReadTaskColumnSetupList()
        {
            return ReadOfType(ColumnSetup.ObjectTypeType.TASK);
        }

        #endregion

        #region Columns

        /// <summary>
        /// The columns of a setup in order. With bStripProblemColumns the columns whose text names
        /// a merge field that the setup's lists don't have (a removed or unreadable UDF, an unknown
        /// field) are left out.
        /// </summary>
        public ColumnList ReadColumnList(string sColumnSetupKey, bool bStripProblemColumns = false)
        {
            ColumnSetup setup = ReadVisible(sColumnSetupKey);
            ColumnList columns = new ColumnList();
            columns.AddRange(Store.ReadChildren<Column>(setup.Key).OrderBy(c => c.ColumnId.Value));
            if (bStripProblemColumns)
            {
                HashSet<string> known = new HashSet<string>(
                    Column.GetMergeFieldList(setup.ObjectType.Value).Concat(UdfMergeFields(setup.ObjectType.Value)).Select(o => o.FieldValue),
                    StringComparer.OrdinalIgnoreCase);
                columns.RemoveAll(c => Column.MergeFieldsIn(c.Text.Value).Any(f => !known.Contains(f)));
            }
            return columns;
        }

        /// <summary>
        /// Replaces the columns of a setup with these, numbered in this order.
        /// </summary>
        public void UpdateColumnList(string sColumnSetupKey, ColumnList pColumnList)
        {
            ColumnSetup setup = ReadVisible(sColumnSetupKey);
            OwnedRecordRules.CheckModify(Session, setup, "column setup");
            foreach (Column old in Store.ReadChildren<Column>(setup.Key))
                Store.Delete(old.Key);
            int id = 0;
            foreach (Column column in pColumnList ?? new ColumnList())
            {
                if (column.Width.Value < 0)
                    throw new MxException("A column can't have a negative width.", "Column '" + column.Header.Value + "' has the width " + column.Width.Value + ".");
                column.ColumnSetupId.Value = setup.ColumnSetupId.Value;
                column.ColumnId.Value = ++id;
                Store.Insert(column, setup.Key);
            }
            UpdateObject(setup);
        }

        /// <summary>
        /// The UDFs that address book entry columns can show: the active UDFs for entries that the
        /// user may see, as merge fields "{UDF:key}".
        /// </summary>
        public OptionList ReadAbEntryUdfColumnSetupMergeFields()
        {
            return UdfMergeFields((int)ColumnSetup.ObjectTypeType.ADDRESSBOOK);
        }

        public OptionList ReadOpportunityUdfColumnSetupMergeFields()
        {
            return UdfMergeFields((int)ColumnSetup.ObjectTypeType.OPPORTUNITY);
        }

        public OptionList ReadCSCaseUdfColumnSetupMergeFields()
        {
            return UdfMergeFields((int)ColumnSetup.ObjectTypeType.CSCASE);
        }

        public OptionList ReadCampaignUdfColumnSetupMergeFields()
        {
            return UdfMergeFields((int)ColumnSetup.ObjectTypeType.CAMPAIGN);
        }

        /// <summary>
        /// A task belongs to an address book entry, so task columns show the entry's UDFs.
        /// </summary>
        public OptionList ReadTaskUdfColumnSetupMergeFields()
        {
            return UdfMergeFields((int)ColumnSetup.ObjectTypeType.TASK);
        }

        #endregion

        #region Users

        /// <summary>
        /// The users and groups that a list can be sorted by, sorted by name: the keys of every
        /// user and group. A list handed in by SetSortedUserList (a cache the caller keeps) is
        /// given back instead.
        /// </summary>
        public ArrayList GetSortedUserList()
        {
            if (sortedUserList != null)
                return sortedUserList;
            List<KeyValuePair<string, string>> named = new List<KeyValuePair<string, string>>();
            foreach (User user in Store.ReadAll<User>())
                named.Add(new KeyValuePair<string, string>(user.Key, string.IsNullOrEmpty(user.DisplayName) ? user.UserId.Value : user.DisplayName));
            foreach (Group group in Store.ReadAll<Group>())
                named.Add(new KeyValuePair<string, string>(group.Key, group.Name.Value ?? group.Id.Value));
            sortedUserList = new ArrayList(named.OrderBy(n => n.Value ?? "", StringComparer.CurrentCultureIgnoreCase).Select(n => n.Key).ToList());
            return sortedUserList;
        }

        /// <summary>
        /// Hands in a list that GetSortedUserList gave before, so it is not made again; anything
        /// but such a list (null included) is ignored.
        /// </summary>
        public void SetSortedUserList(object pSortedUserList)
        {
            ArrayList list = pSortedUserList as ArrayList;
            if (list != null && list.Cast<object>().All(o => o is string))
                sortedUserList = list;
        }

        #endregion

        #region Helpers

        private ColumnSetupList ReadOfType(ColumnSetup.ObjectTypeType type)
        {
            ColumnSetupList setups = new ColumnSetupList();
            setups.AddRange(ReadList().Where(s => s.ObjectType.Value == (int)type));
            return setups;
        }

        private ColumnSetup ReadVisible(string key)
        {
            ColumnSetup setup = ReadObject<ColumnSetup>(key);
            if (!OwnedRecordRules.CanRead(Session, setup))
                throw new MxException("You are not allowed to see this column setup.", "The column setup '" + key + "' is not readable by '" + Session.UserId + "'.");
            return setup;
        }

        private void Check(ColumnSetup setup)
        {
            OwnedRecordRules.CheckMandatory(setup.Name, "name of the column setup");
            if (setup.Name.MaximumCharacters > 0 && setup.Name.Value.Length > setup.Name.MaximumCharacters)
                throw new MxException("The name of the column setup is too long.", "It may have " + setup.Name.MaximumCharacters + " characters.");
            if (!Enum.IsDefined(typeof(ColumnSetup.ObjectTypeType), setup.ObjectType.Value))
                throw new MxException("Unknown column setup type.", "ObjectType " + setup.ObjectType.Value + " is not a list that column setups are for.");
            OwnedRecordRules.CheckOwnerAndReadAccess(Session, setup.Owner, setup.ReadAccess);
        }

        /// <summary>
        /// The active UDFs (not folders) for the lists of a column setup type that the user may
        /// see, as options: FieldValue the merge field "UDF:key", DisplayValue the UDF's name.
        /// </summary>
        private OptionList UdfMergeFields(int objectType)
        {
            mergeFieldsType = objectType;
            OptionList options = new OptionList();
            foreach (UdfSetup udf in Store.ReadAll<UdfSetup>())
            {
                if (udf is UdfSetupFolder || udf.Inactive.Value || !OwnedRecordRules.CanRead(Session, udf))
                    continue;
                bool forType;
                switch ((ColumnSetup.ObjectTypeType)objectType)
                {
                    case ColumnSetup.ObjectTypeType.ADDRESSBOOK:
                    case ColumnSetup.ObjectTypeType.TASK:
                        forType = udf.ForAbEntry;
                        break;
                    case ColumnSetup.ObjectTypeType.OPPORTUNITY: forType = udf.ForOpportunity; break;
                    case ColumnSetup.ObjectTypeType.CSCASE: forType = udf.ForCSCase; break;
                    case ColumnSetup.ObjectTypeType.CAMPAIGN: forType = udf.ForCampaign; break;
                    default: forType = false; break;
                }
                if (!forType)
                    continue;
                Option option = new Option();
                option.Key = udf.Key;
                option.FieldValue = UdfMergeFieldPrefix + udf.Key;
                option.DisplayValue = udf.Name.Value;
                options.Add(option);
            }
            return options;
        }

        #endregion
    }
}
