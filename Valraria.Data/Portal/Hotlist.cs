using System;
using System.Linq;

// What the Employee portal's hotlist form calls that the rest of the library doesn't have.
namespace Valraria.Data
{
    public partial class Task
    {
        /// <summary>
        /// The key of the action plan the task is stored under (the first address book that has
        /// the task); empty for a task of no plan.
        /// </summary>
        public string GetActionPlanKey()
        {
            if (string.IsNullOrEmpty(Key))
                return "";
            foreach (MxStore store in MxStore.All().Where(s => s.HasSchema()))
            {
                if (store.Read<Task>(Key) == null)
                    continue;
                ActionPlan plan = ActivityRules.PlanOf(store, store.ParentOf(Key));
                return plan == null ? "" : plan.Key;
            }
            return "";
        }
    }

    public partial class ActionPlan
    {
        /// <summary>
        /// Whether the user key is the generic "current user" of an action plan's activities.
        /// </summary>
        public static bool IsGenericCurrentUser(string userKey)
        {
            return userKey == ComposeGenericCurrentUserKey();
        }
    }

    /// <summary>
    /// The field has no list of choices.
    /// </summary>
    [Serializable]
    public class MxOptionListDefinedException : MxException
    {
        public MxOptionListDefinedException(string errorMessage, string errorDetail)
            : base(errorMessage, errorDetail)
        {
        }
    }
}
