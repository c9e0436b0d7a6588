using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Tasks: each belongs to a user or group (Owner) and, usually, to a record (ParentKey, with
    /// ParentContactKey for a contact of a company); it is stored as that record's child, or an
    /// action plan's. In a search a task answers to its own key and to the keys of the records it
    /// belongs to, so KEY(entryKey) lists an entry's tasks. A task is changed only by its owner,
    /// its creator or an administrator.
    /// </summary>
    public class TaskAccess : MxAccess
    {
        private bool? carryForward;

        internal TaskAccess(MxSession session) : base(session) { }

        /// <summary>
        /// Whether ReadList carries unfinished tasks of earlier days forward to today. Starts as
        /// the logged-in user's calendar setting (Calendar.ForwardUnfinished).
        /// </summary>
        public bool CarryForward
        {
            get
            {
                if (!carryForward.HasValue)
                {
                    User user = Session.ReadUser();
                    carryForward = user != null && user.Calendar.ForwardUnfinished.Value == 1;
                }
                return carryForward.Value;
            }
            set { carryForward = value; }
        }

        /// <summary>
        /// Sets CarryForward and saves it as the logged-in user's calendar setting, so later
        /// accesses of the user start with it.
        /// </summary>
        public void SetCarryForwardFlag(bool carryForward)
        {
            User user = ActivityRules.RequireUser(Store, Session.UserKey);
            user.Calendar.ForwardUnfinished.Value = carryForward ? 1 : 0;
            Store.Update(user);
            CarryForward = carryForward;
        }

        /// <summary>
        /// Stores a new task under the record it was made for. Text is required; the owner (a user
        /// or group) defaults to the logged-in user and the date to now; the task gets its key,
        /// record number, creator and creation date.
        /// </summary>
        public void Insert(Task task)
        {
            if (task == null)
                throw new MxException("No task was given.", "Insert needs a task.");
            if (string.IsNullOrEmpty(task.Owner.Value))
                task.Owner.Value = Session.UserKey;
            if (string.IsNullOrEmpty(task.DateTime.StoredValue))
                task.DateTime.StoredValue = MxAccess.Now();
            Check(task);
            foreach (string key in new string[] { task.ParentKey.Value, task.ParentContactKey.Value })
                if (!string.IsNullOrEmpty(key) && ActivityRules.Find(Store, key) == null)
                    throw new MxException("The record of the task was not found.", "No record has the key '" + key + "'.");
            task.RecordId.Value = Store.NextNumber("Task");
            task.IsScheduledActionPlanTask = false;
            InsertObject(task, string.IsNullOrEmpty(task.ParentKey.Value) ? null : task.ParentKey.Value);
            Describe(task, Store.ParentOf(task.Key));
        }

        /// <summary>
        /// Saves the fields of a stored task that callers may change and that were given; the task
        /// then holds what is stored.
        /// </summary>
        public void Update(Task task)
        {
            Task stored = ReadForChange(task);
            stored.MergeFrom(task);
            Save(stored, task);
        }

        /// <summary>
        /// Gives a stored task (with the changes the caller made) to another user.
        /// </summary>
        public void Reassign(Task task, string sUserKey)
        {
            User user = ActivityRules.RequireUser(Store, sUserKey);
            Task stored = ReadForChange(task);
            stored.MergeFrom(task);
            stored.Owner.Value = user.Key;
            Save(stored, task);
        }

        public void Delete(string key)
        {
            Task stored = ReadObject<Task>(key);
            RequireChangeable(stored);
            Store.Delete(key);
        }

        /// <summary>
        /// How many tasks the record parentKey has.
        /// </summary>
        public int ReadTaskCount(string parentKey)
        {
            if (string.IsNullOrEmpty(parentKey))
                throw new MxException("No record was given.", "ReadTaskCount needs the key of the tasks' record.");
            return Store.ReadAll<Task>().Count(t =>
            {
                string parent = Store.ParentOf(t.Key);
                return !ActivityRules.IsTemplate(Store, t.IsTemplated, parent) && KeysOf(t, parent).Contains(parentKey);
            });
        }

        public TaskList ReadList(string searchString)
        {
            return ReadList(searchString, 0);
        }

        /// <summary>
        /// The tasks (not those of action plan templates) that the search string matches, at most
        /// maxRecords when that is above 0. With CarryForward an unfinished task of an earlier day
        /// is matched as if it were dated today.
        /// </summary>
        public TaskList ReadList(string searchString, int maxRecords)
        {
            return Read(searchString, null, maxRecords);
        }

        /// <summary>
        /// As ReadList, for the tasks of the given action plans only (of any, when none is given).
        /// </summary>
        public TaskList ReadList(string searchString, ArrayList planKeys, int maxRecords)
        {
            return Read(searchString, ActivityRules.PlanFilter(planKeys), maxRecords);
        }

        public TaskList ReadList(string searchString, string planKey, int maxRecords)
        {
            return Read(searchString, ActivityRules.PlanFilter(new string[] { planKey }), maxRecords);
        }

        #region Rules

        private TaskList Read(string searchString, HashSet<string> planKeys, int maxRecords)
        {
            SearchEvaluator search = SearchEvaluator.Parse(searchString);
            SearchContext context = new SearchContext(Store);
            bool carry = CarryForward;
            DateTime today = DateTime.Today;
            TaskList list = new TaskList();
            foreach (Task task in Store.ReadAll<Task>())
            {
                string parent = Store.ParentOf(task.Key);
                if (ActivityRules.IsTemplate(Store, task.IsTemplated, parent))
                    continue;
                if (planKeys != null && (parent == null || !planKeys.Contains(parent)))
                    continue;
                List<string> keys = KeysOf(task, parent);
                bool match = ActivityRules.Matches(search, context, task, keys);
                DateTime? date = ActivityRules.DateOf(task.DateTime);
                if (!match && carry && task.Completed.Value == 0 && date.HasValue && date.Value.Date < today)
                {
                    Task forward = new Task();
                    forward.CopyFrom(task);
                    forward.DateTime.SetValue(today + date.Value.TimeOfDay);
                    match = ActivityRules.Matches(search, context, forward, keys);
                }
                if (!match)
                    continue;
                Describe(task, parent);
                list.Add(task);
                if (maxRecords > 0 && list.Count >= maxRecords)
                    break;
            }
            return list;
        }

        /// <summary>
        /// The keys a task answers to in a search: its own, its records' and its store parent's.
        /// </summary>
        private static List<string> KeysOf(Task task, string parent)
        {
            return new List<string> { task.Key, task.ParentKey.Value, task.ParentContactKey.Value, parent }
                .Where(k => !string.IsNullOrEmpty(k)).Distinct().ToList();
        }

        private Task ReadForChange(Task task)
        {
            if (task == null || string.IsNullOrEmpty(task.Key))
                throw new MxException("The task to save has no key.", "The key of a stored task is needed.");
            Task stored = ReadObject<Task>(task.Key);
            RequireChangeable(stored);
            return stored;
        }

        private void Save(Task stored, Task task)
        {
            Check(stored);
            UpdateObject(stored);
            Describe(stored, Store.ParentOf(stored.Key));
            task.CopyFrom(stored);
            task.IsModifiable = stored.IsModifiable;
            task.IsScheduledActionPlanTask = stored.IsScheduledActionPlanTask;
        }

        /// <summary>
        /// Text is required, the owner must be a user or group, and the alarm time follows the
        /// date and the lead minutes.
        /// </summary>
        private void Check(Task task)
        {
            if (string.IsNullOrEmpty(task.Text.Value) || task.Text.Value.Trim().Length == 0)
                throw new MxException("A task needs text.", "The task's Text is empty.");
            if (Store.Read<User>(task.Owner.Value) == null && Store.Read<Group>(task.Owner.Value) == null)
                throw new MxException("The owner of the task was not found.", "No user or group has the key '" + task.Owner.Value + "'.");
            if (task.LeadMinutes.Value < 0)
                throw new MxException("The alarm lead time can't be negative.", "LeadMinutes is " + task.LeadMinutes.Value.ToString(CultureInfo.InvariantCulture) + ".");
            DateTime? date = ActivityRules.DateOf(task.DateTime);
            if (!date.HasValue)
                throw new MxException("A task needs a date.", "The task's DateTime '" + task.DateTime.StoredValue + "' is not a date.");
            ActivityRules.SetDate(task.LeadDateTime, task.Alarm.Value != 0 ? date.Value.AddMinutes(-task.LeadMinutes.Value) : (DateTime?)null);
        }

        /// <summary>
        /// The flags a task is read with: whether the logged-in user may change it and whether it
        /// belongs to a scheduled action plan.
        /// </summary>
        private void Describe(Task task, string parent)
        {
            task.IsModifiable = IsChangeable(task);
            ActionPlan plan = ActivityRules.PlanOf(Store, parent);
            task.IsScheduledActionPlanTask = plan != null && !plan.IsTemplate;
        }

        private bool IsChangeable(Task task)
        {
            string me = Session.UserKey;
            return task.Owner.Value == me || task.Creator.Value == me || Session.IsAdministrator()
                || ActivityRules.GroupsOfLoggedInUser(this).Contains(task.Owner.Value ?? "");
        }

        private void RequireChangeable(Task task)
        {
            if (!IsChangeable(task))
                throw new MxException("You are not allowed to change this task.", "Only the task's owner, its creator or an administrator changes task '" + task.Key + "'.");
        }

        #endregion
    }
}
