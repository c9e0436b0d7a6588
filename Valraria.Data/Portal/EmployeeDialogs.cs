using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Linq;

// What the Employee portal's dialogs call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class MxAccess
    {
        /// <summary>
        /// The user of a login string.
        /// </summary>
        public User GetLoggedInUser(string sLoginString)
        {
            return MxSession.Find(sLoginString).ReadUser();
        }
    }

    public partial class SearchCatalogAccess
    {
        /// <summary>
        /// The description of a catalog (by its key).
        /// </summary>
        public string GetDescription(SearchCatalog pSearchCatalog)
        {
            return GetDescription(pSearchCatalog.Key);
        }

        public void SetDescription(SearchCatalog pSearchCatalog, string sDescription)
        {
            SetDescription(pSearchCatalog.Key, sDescription);
        }

        /// <summary>
        /// Saves the search string of the stored catalog with that key.
        /// </summary>
        public void SetSearchString(string sSearchCatalogKey, string sSearchString)
        {
            SetSearchString(ReadVisible(sSearchCatalogKey), sSearchString);
        }
    }

    /// <summary>
    /// Users are bound to lists by their field names (DataTextField "DisplayName", DataValueField "Key").
    /// </summary>
    [TypeDescriptionProvider(typeof(FieldsDescriptionProvider))]
    public partial class User
    {
    }

    /// <summary>
    /// The order in which a list is read.
    /// </summary>
    public enum SortType
    {
        Ascending
    }

    public partial class CampaignAccess
    {
        /// <summary>
        /// The campaigns the search string matches, by name in the order given.
        /// </summary>
        public CampaignList ReadList(string sSearchString, SortType eSortType)
        {
            CampaignList list = new CampaignList();
            list.AddRange(ReadList(sSearchString).Cast<Campaign>().OrderBy(c => c.Name.Value, StringComparer.CurrentCultureIgnoreCase));
            return list;
        }
    }

    public partial class Column
    {
        /// <summary>
        /// Gives the column the key it has in its setup's column list: its ColumnId, eight digits.
        /// </summary>
        public void ComposeKey()
        {
            Key = ColumnList.KeyOf(ColumnId.Value);
        }
    }

    /// <summary>
    /// A setup's columns also by key: a column's ColumnId, eight digits; the list stays in ColumnId order.
    /// </summary>
    public partial class ColumnList
    {
        internal static string KeyOf(int columnId)
        {
            return columnId.ToString("D8", System.Globalization.CultureInfo.InvariantCulture);
        }

        public bool ContainsKey(string sKey)
        {
            return this.Any(c => KeyOf(c.ColumnId.Value) == sKey);
        }

        public void Add(string sKey, Column pColumn)
        {
            int at = FindIndex(c => string.CompareOrdinal(KeyOf(c.ColumnId.Value), sKey) > 0);
            Insert(at < 0 ? Count : at, pColumn);
        }

        public void Remove(string sKey)
        {
            RemoveAll(c => KeyOf(c.ColumnId.Value) == sKey);
        }
    }

    public partial class ColumnSetupAccess
    {
        /// <summary>
        /// The task view of a column setup without the lists of tasks and appointments it was made from
        /// (appointments not shown, no date range).
        /// </summary>
        public DataTable ReadTaskView(string sColumnSetupKey, string sSearchString, int iMaxRecords, string sCulture, Hashtable usersAndGroups,
            bool carryForward)
        {
            TaskList tasks = new TaskList();
            AppointmentList appointments = new AppointmentList();
            return ReadTaskView(sColumnSetupKey, sSearchString, iMaxRecords, sCulture, usersAndGroups, carryForward, ref tasks, ref appointments, false, null);
        }
    }

    /// <summary>
    /// Users in a list sort by display name (ignoring case), then by user ID.
    /// </summary>
    public partial class OptionListUser : IComparable
    {
        public int CompareTo(object obj)
        {
            OptionListUser other = (OptionListUser)obj;
            int byName = string.Compare(sDisplayName, other.sDisplayName, StringComparison.CurrentCultureIgnoreCase);
            return byName != 0 ? byName : string.Compare(sUserId, other.sUserId, StringComparison.OrdinalIgnoreCase);
        }
    }
}
