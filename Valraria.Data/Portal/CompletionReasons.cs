// How the completion reasons' statuses meet the opportunities' statuses.
namespace Valraria.Data
{
    public partial class OpportunityAccess
    {
        /// <summary>
        /// The completion statuses that reasons are filed under, as the web administrator numbers
        /// them (10 won, 11 lost, 12 abandoned, 16 suspended), in the order of the opportunity
        /// statuses 3 to 6 that they complete.
        /// </summary>
        internal static readonly int[] CompletionStatusIds = { 10, 11, 12, 16 };

        /// <summary>
        /// The completion status whose reasons an opportunity of the status takes; 0 (no reasons)
        /// for a status that completes none.
        /// </summary>
        internal static int CompletionStatusId(int status)
        {
            return status >= FirstCompletedStatus && status <= LastStatus ? CompletionStatusIds[status - FirstCompletedStatus] : 0;
        }
    }
}
