using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public ActionPlanAccess CreateActionPlanAccess(string loginString)
        {
            return new ActionPlanAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Action plans: templates and the plans scheduled for entries. A plan's tasks and
    /// appointments are stored as its children; reading a plan fills its Tasks and Appointments.
    /// </summary>
    public partial class ActionPlanAccess : MxAccess
    {
        internal ActionPlanAccess(MxSession session) : base(session) { }

        /// <summary>
        /// The plan of that key; for another key, the plans scheduled for that entry, case or
        /// opportunity (ClientKey or ParentKey); every plan for an empty key.
        /// </summary>
        public ActionPlanList ReadList(string sKey)
        {
            List<ActionPlan> plans = Store.ReadAll<ActionPlan>();
            ActionPlanList list = new ActionPlanList();
            if (string.IsNullOrEmpty(sKey))
                list.AddRange(plans);
            else
            {
                ActionPlan plan = plans.FirstOrDefault(p => p.Key == sKey);
                if (plan != null)
                    list.Add(plan);
                else
                    list.AddRange(plans.Where(p => p.ClientKey.Value == sKey || p.ParentKey.Value == sKey));
            }
            foreach (ActionPlan plan in list)
                Fill(plan);
            return list;
        }

        /// <summary>
        /// The tasks of an action plan template; for the key of one of a template's tasks, that
        /// task. The tasks come marked as templated.
        /// </summary>
        public TaskList ReadTemplateTaskList(string PlanKey)
        {
            TaskList list = new TaskList();
            ActionPlan plan = string.IsNullOrEmpty(PlanKey) ? null : Store.Read<ActionPlan>(PlanKey);
            if (plan == null)
            {
                Task task = string.IsNullOrEmpty(PlanKey) ? null : Store.Read<Task>(PlanKey);
                string parent = task == null ? null : Store.ParentOf(task.Key);
                plan = parent == null ? null : Store.Read<ActionPlan>(parent);
                if (plan == null)
                    throw new MxException("The action plan was not found.", "No action plan or action plan task has the key '" + PlanKey + "'.");
                CheckTemplate(plan);
                Mark(task, plan);
                list.Add(task);
                return list;
            }
            CheckTemplate(plan);
            foreach (Task task in Store.ReadChildren<Task>(plan.Key))
            {
                Mark(task, plan);
                list.Add(task);
            }
            return list;
        }

        private static void CheckTemplate(ActionPlan plan)
        {
            if (!plan.IsTemplate)
                throw new MxException("The action plan is not a template.", "The action plan '" + plan.Name.Value + "' is scheduled for an entry.");
        }

        /// <summary>
        /// Gives a plan its tasks and appointments, marked as belonging to a template or to a
        /// scheduled plan.
        /// </summary>
        private void Fill(ActionPlan plan)
        {
            plan.Tasks = new TaskList();
            foreach (Task task in Store.ReadChildren<Task>(plan.Key))
            {
                Mark(task, plan);
                plan.Tasks.Add(task);
            }
            plan.Appointments = new AppointmentList();
            foreach (Appointment appointment in Store.ReadChildren<Appointment>(plan.Key))
            {
                appointment.IsTemplated = plan.IsTemplate;
                appointment.IsScheduledActionPlanAppointment = !plan.IsTemplate;
                appointment.IsModifiable = true;
                plan.Appointments.Add(appointment);
            }
            plan.ActivitiesCount = plan.Tasks.Count + plan.Appointments.Count;
        }

        private static void Mark(Task task, ActionPlan plan)
        {
            task.IsTemplated = plan.IsTemplate;
            task.IsScheduledActionPlanTask = !plan.IsTemplate;
            task.IsModifiable = true;
        }
    }
}
