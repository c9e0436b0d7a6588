/*
 * Keeps one user-defined-field list per entry type, each tied to the session and to a descriptor
 * naming its storage, and loads every list from the UDF and detail-field access objects during
 * construction. Callers reach a list either by entry type or by a key-field-list key. The
 * three-argument SetAssignedFields records that key on the list. Later key-based calls find the
 * list through that record, or else read the key as a numeric entry type.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Valraria.Data;

namespace RenvaZa.Preferences.KeyFields
{
    public class EntryTypeUdfLists
    {
        #region Lists

        public EntryTypeUdfList[] Lists;

        /// <summary>
        /// Builds nine lists in descriptor order, which differs from the enum order, so lookups
        /// scan by Type instead of indexing by enum value.
        /// </summary>
        private void InitLists(HttpSessionState Session)
        {
            EntryTypeUdfListDescriptor[] ListDescriptors = new EntryTypeUdfListDescriptor[] {
                new EntryTypeUdfListDescriptor(EntryTypeEnum.Company, "_CompanyUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.Individual, "_IndividualUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.Contact, "_ContactUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.CompanyLead, "_CompanyLeadUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.IndividualLead, "_IndividualLeadUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.ContactLead, "_ContactUdfLeadList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.Opportunity, "_OpportunityUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.Campaign, "_CampaignUdfList"),
                new EntryTypeUdfListDescriptor(EntryTypeEnum.CSCase, "_CSCaseUdfList")};

            Lists = new EntryTypeUdfList[ListDescriptors.Length];

            int i = 0;

            foreach (EntryTypeUdfListDescriptor d in ListDescriptors)
            {
                Lists[i++] = new EntryTypeUdfList(Session, d);
            }
        }

        #endregion

        public EntryTypeUdfLists(HttpSessionState Session, UdfAccess udfAccess, DetailFieldAccess dfAccess)
        {
            // Must run before ReadAllLists, which loops over the array this fills.
            InitLists(Session);

            ReadAllLists(udfAccess, dfAccess);
        }

        public void ReadAllLists(UdfAccess udfAccess, DetailFieldAccess dfAccess)
        {
            foreach (EntryTypeUdfList l in Lists)
            {
                l.ReadList(udfAccess, dfAccess);
            }
        }

        //***************Session State Handling*************
        
        public void ClearAssignedFields(HttpSessionState Session)
        {
            // Static call, so it works on the session directly rather than on these list
            // instances.
            EntryTypeUdfList.ClearAssignedFields(Session);
        }

        #region AssignedFields

        /// <summary>
        /// A list whose recorded key matches wins; otherwise the key is parsed as an enum number,
        /// so "5" gives Contact, and a number outside the enum gives null.
        /// </summary>
        private EntryTypeUdfList GetUdfListByKeyFieldListKey(string KeyFieldListKey)
        {
            foreach (EntryTypeUdfList l in Lists)
            {
                if (l.KeyFieldListKey == KeyFieldListKey)
                    return l;
            }

            return GetUdfListByEntryType((EntryTypeEnum)Convert.ToInt32(KeyFieldListKey));
        }

        public EntryTypeUdfList GetUdfListByEntryType(EntryTypeEnum EntryType)
        {
            foreach (EntryTypeUdfList l in Lists)
            {
                if (l.Type == EntryType)
                    return l;
            }

            return null;
        }

        public void SetAssignedFields(EntryTypeEnum EntryType, UdfDefinitionList AssignedFields, string KeyFieldListKey)
        {
            EntryTypeUdfList l = GetUdfListByEntryType(EntryType);

            // Recording the key here lets the key-only overloads find this list in the first loop
            // of GetUdfListByKeyFieldListKey.
            l.KeyFieldListKey = KeyFieldListKey;
            l.SetAssignedFields(AssignedFields);
        }

        public void SetAssignedFields(UdfDefinitionList AssignedFields, string KeyFieldListKey)
        {
            // If no key was recorded earlier, this only finds a list when the key is a numeric
            // entry type.
            GetUdfListByKeyFieldListKey(KeyFieldListKey).SetAssignedFields(AssignedFields);
        }

        public UdfDefinitionList GetAssignedFields(string KeyFieldListKey)
        {
            return GetUdfListByKeyFieldListKey(KeyFieldListKey).GetAssignedFields();
        }

        public void AddToAssignedFields(string KeyFieldListKey, string UdfKey)
        {
            GetUdfListByKeyFieldListKey(KeyFieldListKey).AddToAssignedFields(UdfKey);
        }

        public void RemoveFromAssignedFields(string KeyFieldListKey, string UdfKey)
        {
            GetUdfListByKeyFieldListKey(KeyFieldListKey).RemoveFromAssignedFields(UdfKey);
        }

        #endregion
    }
}
