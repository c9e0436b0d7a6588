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
        /// Stores each built-in case status as a system item of the case-status table whose key's sequence number
        /// is its id, unless that number is taken (by the status stored before).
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
                if (store.Insert(status, tableKey, (int)SystemStatuses[i][0]) == null)
                    continue;
                store.Link(CSCaseAccess.StatusMemberLink, CSCaseAccess.StatusLinkOwner, status.Key);
                if (SystemStatuses[i][2] != null)
                    store.Link((string)SystemStatuses[i][2], CSCaseAccess.StatusLinkOwner, status.Key);
            }
        }
    }
}
