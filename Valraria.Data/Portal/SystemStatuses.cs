using System.Globalization;

// The built-in case statuses: the statuses that pages name by their fixed ids.
namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        /// <summary>The id, name and case action (whose list offers it) of each built-in case status.</summary>
        private static readonly object[][] SystemStatuses =
        {
            new object[] { 57999, "Unassigned", null },
            new object[] { 57998, "Assigned", CSCaseAccess.StatusForAssignLink },
            new object[] { 57997, "Escalated", CSCaseAccess.StatusForEscalateLink },
            new object[] { 57993, "Closed", CSCaseAccess.StatusForResolveLink },
            new object[] { 57994, "Cancelled", CSCaseAccess.StatusForResolveLink },
        };

        /// <summary>
        /// Stores each built-in case status that the address book lacks as a system item of the case-status table, under
        /// the key whose sequence number is its id and whose data machine id, 0, no other record's key has (user-defined
        /// fields keep their numbers, the sequence numbers, below those the pages treat as built-in).
        /// </summary>
        private static void StoreSystemStatuses(MxStore store, string ownerKey)
        {
            string tableKey = new UdfAccess(MxSession.ForStore(store)).ReadCSCaseStatusUdfSetup().Key;
            for (int i = 0; i < SystemStatuses.Length; i++)
            {
                UdfSetupTableItem status = new UdfSetupTableItem();
                status.Name.Value = (string)SystemStatuses[i][1];
                status.AlternateSortValue.Value = (i + 1).ToString(CultureInfo.InvariantCulture);
                status.IsSystemField.Value = true;
                status.Owner.Value = ownerKey;
                string key = "0-" + ((int)SystemStatuses[i][0]).ToString(CultureInfo.InvariantCulture);
                if (store.Read<UdfSetupTableItem>(key) != null)
                    continue;
                store.Insert(status, tableKey, key);
                store.Link(CSCaseAccess.StatusMemberLink, CSCaseAccess.StatusLinkOwner, status.Key);
                if (SystemStatuses[i][2] != null)
                    store.Link((string)SystemStatuses[i][2], CSCaseAccess.StatusLinkOwner, status.Key);
            }
        }
    }
}
