using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

// What the Employee portal's dialogs call that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class OptionAccess
    {
        // The option list of a note's Category: the note-category system table of the kind of record the note is
        // under (iVariable: 1 address-book entry, 2 case, 3 opportunity). The choices' values are the category names
        // that the field holds.
        internal const int NoteCategoryList = 22106;

        private static readonly Dictionary<int, string> NoteCategoryTables = new Dictionary<int, string>
        {
            { 1, "AbEntryNoteCategory" }, { 2, "CSCaseNoteCategory" }, { 3, "OpportunityNoteCategory" },
        };

        /// <summary>
        /// The choices of a note's category for a note under that kind of record, none for another kind; null when
        /// the list is no note category's. For a new note inactive choices are left out; for a stored one the
        /// current category stays among them.
        /// </summary>
        internal OptionList NoteCategoryOptions(int iOptionListId, string sFieldValue, int iRecordKind, bool bNewRecord)
        {
            return iOptionListId == NoteCategoryList ? CategoryOptions(NoteCategoryTables, iOptionListId, sFieldValue, iRecordKind, bNewRecord) : null;
        }

        /// <summary>The choices of a category list over the system tables of the kinds of record.</summary>
        private OptionList CategoryOptions(Dictionary<int, string> tables, int iOptionListId, string sFieldValue, int iRecordKind, bool bNewRecord)
        {
            OptionList list = new OptionList();
            string table;
            string tableKey = tables.TryGetValue(iRecordKind, out table) ? Store.GetInfo(UdfAccess.SystemSetupInfo + table) : null;
            if (string.IsNullOrEmpty(tableKey))
                return list;
            foreach (UdfSetupTableItem item in new UdfAccess(Session).ItemsOf(tableKey))
            {
                if (item.IsInactive.Value && (bNewRecord || item.Name.Value != sFieldValue))
                    continue;
                Option option = UdfAccess.ItemOption(item);
                option.FieldValue = item.Name.Value;
                option.OptionListId = iOptionListId;
                list.Add(option);
            }
            return list;
        }
    }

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
    /// <summary>
    /// TypeId of the user-defined fields that the address book's global edit sets beside the
    /// entries' basic fields.
    /// </summary>
    public enum MxUDF
    {
        MXUDF_EMAIL1 = 58850,
        MXUDF_WEBSITE = 58851,
        MXUDF_EMAIL2 = 58852,
        MXUDF_EMAIL3 = 58853,
        MXUDF_AB_MXEX_DIST = 59900,
        MXUDF_AB_CATEGORY = 60030,
        MXUDF_AB_DONOTCONTACT = 60031,
    }

    /// <summary>
    /// An entry's TerritoryStatus after a user set its territory or account manager: set by a
    /// manager, alignment leaves it alone (see TerritoryAccess).
    /// </summary>
    public enum MxTerritoryStatusTypes
    {
        MX_TERRITORY_ASSIGNED_TO_SELF = TerritoryAccess.StatusAligned,
        MX_TERRITORY_ASSIGNED_TO_SELF_SALES_MGR = TerritoryAccess.StatusSetByManager,
    }

    public partial class UdfDefinition
    {
        /// <summary>The value the definition holds for a record.</summary>
        public void SetField(MxField field)
        {
            Field = field;
        }
    }

    public partial class AbEntryAccess
    {
        /// <summary>The partners of the entry with that key (see ReadPartnerList(AbEntry, ...)).</summary>
        public AbEntryList ReadPartnerList(string sAbEntryKey, ref Hashtable hashAdditionalInfo)
        {
            return ReadPartnerList(AbEntryRules.ReadEntry<AbEntry>(Store, sAbEntryKey), ref hashAdditionalInfo);
        }

        public void DeletePartnerLink(AbEntry parent, AbEntry partner)
        {
            DeletePartnerLink(parent.Key, partner.Key);
        }
    }
    public partial class UdfAccess
    {
        /// <summary>
        /// The fields (without values) of a kind of record: "ABENTRY", "OPPORTUNITY", "CSCASE",
        /// "CAMPAIGN" or "USER"; any other kind has none.
        /// </summary>
        public UdfDefinitionList ReadUdfDefinitionListOfKind(string sOwnerType)
        {
            UdfDefinitionList list = new UdfDefinitionList();
            UdfSetupFor kind;
            switch ((sOwnerType ?? "").ToUpperInvariant())
            {
                case "ABENTRY": kind = UdfSetupFor.AbEntry; break;
                case "OPPORTUNITY": kind = UdfSetupFor.Opportunity; break;
                case "CSCASE": kind = UdfSetupFor.CSCase; break;
                case "CAMPAIGN": kind = UdfSetupFor.Campaign; break;
                case "USER": kind = UdfSetupFor.User; break;
                default: return list;
            }
            foreach (UdfDefinition definition in Definitions(null, s => KindOfSetup(s) == kind))
                list.Add(definition);
            return list;
        }
    }
    public partial class Opportunity
    {
        private static readonly System.Collections.Generic.HashSet<string> NotDefaulted = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ParentKey", "ContactKey", "Creator", "ModifiedBy", "CreationDate", "LastModifyDate"
        };

        public Opportunity()
        {
            // The lengths the dialogs check the objective, description and completion comment against.
            Objective.MaximumCharacters = 255;
            Comment.MaximumCharacters = 2000;
            CompletionComment.MaximumCharacters = 2000;
        }

        /// <summary>
        /// A new opportunity of the entry of the key, starting with the values the user's default
        /// opportunity sets.
        /// </summary>
        public Opportunity(string sParentKey, DefaultOpportunityEntry defaults) : this()
        {
            ParentKey = sParentKey;
            BlankUnsetTexts();
            if (defaults == null)
                return;
            System.Collections.Generic.Dictionary<string, string> unset = new DefaultOpportunityEntry().GetValues();
            foreach (System.Collections.Generic.KeyValuePair<string, string> value in defaults.GetValues())
            {
                string was;
                if (!NotDefaulted.Contains(value.Key) && !(unset.TryGetValue(value.Key, out was) && (was ?? "") == (value.Value ?? "")))
                    SetValue(value.Key, value.Value);
            }
        }
    }
    /// <summary>Records of another address book could not be read.</summary>
    public class MxMaAccessReadException : MxException
    {
        public MxMaAccessReadException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }

    public partial class Appointment
    {
        /// <summary>A new appointment of the case (the case is its parent record).</summary>
        public Appointment(CSCase csCase) : this(csCase.Key)
        {
        }

        /// <summary>A new appointment of the opportunity.</summary>
        public Appointment(Opportunity opportunity) : this(opportunity.Key)
        {
        }

        /// <summary>A new appointment of the campaign.</summary>
        public Appointment(Campaign campaign) : this(campaign.Key)
        {
        }
    }

    public partial class ActionPlan
    {
        // The member Id that stands for whoever the action plan's activities are given to.
        private const string GenericCurrentUserId = "@CUSER";

        /// <summary>
        /// The key of the generic "current user" of an action plan's activities: the placeholder member that
        /// becomes the user the plan is applied for.
        /// </summary>
        public static string ComposeGenericCurrentUserKey()
        {
            return GenericCurrentUserId;
        }
    }
}
