/*
 * Handles commands posted to a hidden frame that act on the opportunity strategy kept in session
 * state, and answers with script that calls functions in the parent window. Page_Load reads the
 * Command field and dispatches to a reweight, delete or complete handler. Each handler reads its
 * arguments from the Param fields, finds the role, success factor, step, activity or follow-up
 * task by key, and changes it. It then has the strategy reweight and recalculate itself. Reweight
 * and delete push the recalculated scores to the parent, and every request ends with a call that
 * clears the parent's wait message.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;


namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
    /// <summary>
    /// Session state is required because every command works on the strategy object stored under
    /// the session key "___strat__CurrentStrategy".
    /// </summary>
    public class StrategyHiddenFrame : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Param1 always carries the key of the object to act on. Param2 carries the standing key
        /// for reweight or the completed status for complete, and Param3 carries the follow-up flag
        /// for complete.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden Param1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Param2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Param3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Param4;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Param5;
        /// <summary>
        /// Holds the command name. Only the exact, case-sensitive values REWEIGHT, DELETE and
        /// COMPLETE trigger any work.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden Command;
        protected System.Web.UI.HtmlControls.HtmlForm hiddenFrameForm;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string script;

            // The three checks are independent ifs, but one value can match at most one of them.
            // An unknown or empty command runs no handler and only clears the wait message.
            if (Command.Value == "REWEIGHT")
                Command_Reweight();

            if (Command.Value == "DELETE")
                Command_Delete();

            if (Command.Value == "COMPLETE")
                Command_Complete();

            // Send command to main frame to clear the wait message, if UI is used
            script = "parent.clearWaitMessage()";
            // This is added after any script the handler added, so it comes later in the page
            // output than the handler's script.
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));

        }

        private void Command_Reweight()
        {
            // When no strategy is in session, the request does nothing beyond clearing the wait
            // message.
            if (Session["___strat__CurrentStrategy"] != null)
            {
                OpportunityStrategy currentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];

                string objectKey = Param1.Value;
                string standingKey = Param2.Value;
                string script;

                // If we want to reweight, bring the current object's Standing value in sync with the slider
                if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunityRole)
                {
                    // The object type is derived from the key. The standing is set only for roles
                    // and success factors, and any other type goes straight to recalculation.
                    OpportunityRole role = GetRole(currentStrategy, objectKey);
                    role.SetSelectedStanding(standingKey);
                }
                else if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunitySuccessFactor)
                {
                    // A success factor's key is matched against the strategy's success factors.
                    OpportunitySuccessFactor sf = GetSuccessFactor(currentStrategy, objectKey);
                    sf.SetSelectedStanding(standingKey);
                }

                // Cascade changes through the strategy and recalculate values
                currentStrategy.ReweightAndRecalculate();
                // Scores are sent before the probability of close, so the rescore script comes
                // before changeProbabilityOfClose in the output.
                SetScores(currentStrategy);

                script = "parent.changeProbabilityOfClose(" + currentStrategy.DisplayProbabilityOfClose.Value + ");";
                Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
            }
        }

        private void Command_Delete()
        {
            if (Session["___strat__CurrentStrategy"] != null)
            {
                OpportunityStrategy currentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];

                string objectKey = Param1.Value;
                string script;

                if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunityRole)
                {
                    // A lookup result of -1 means no match, and then nothing is removed, though
                    // the strategy is still recalculated and the parent resubmitted.
                    int index = GetRoleIndex(currentStrategy, objectKey);
                    if (index > -1)
                        currentStrategy.Roles.Remove(index);
                }
                else if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunitySuccessFactor)
                {
                    int index = GetSuccessFactorIndex(currentStrategy, objectKey);
                    if (index > -1)
                        currentStrategy.SuccessFactors.Remove(index);
                }
                else if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunityStep)
                {
                    int index = GetStepIndex(currentStrategy, objectKey);
                    if (index > -1)
                        currentStrategy.Steps.Remove(index);
                }
                else if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunityActivity)
                {
                    // Starts at -1 so that a missed lookup, which never writes stepIndex, leaves
                    // it negative and skips the removal.
                    int stepIndex = -1;
                    int index = GetActivityIndex(currentStrategy, objectKey, ref stepIndex);
                    if (index > -1 && stepIndex > -1)
                        currentStrategy.Steps[stepIndex].Activities.Remove(index);
                }

                // Cascade changes through the strategy and recalculate values
                currentStrategy.ReweightAndRecalculate();
                SetScores(currentStrategy);

                // Deleting changes the structure of the page, so the parent form is resubmitted to
                // redraw it rather than patched in place.
                script = "parent.document.forms[0].submit();";
                Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
            }
        }

        private void Command_Complete()
        {
            if (Session["___strat__CurrentStrategy"] != null)
            {
                bool createFollowUp;
                string script;
                OpportunityStrategy currentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];

                string objectKey = Param1.Value;
                string completedStatus = Param2.Value;
                // The follow-up flag is compared in lower case, so "True" and "TRUE" both count.
                // The completed status below is compared as written, and anything other than
                // exactly "true" marks the object not completed.
                createFollowUp = Param3.Value.ToLower() == "true";

                // Only actual activities or follow-up tasks are marked complete
                if (ObjectType.GetObjectType(objectKey) != ObjectType.OpportunityActivity && ObjectType.GetObjectType(objectKey) != ObjectType.Task)
                    return;

                // Set flags
                if (ObjectType.GetObjectType(objectKey) == ObjectType.OpportunityActivity)
                {
                    OpportunityActivity activity = GetActivityByKey(currentStrategy, objectKey);
                    activity.ActivityTask.Completed.Value = ((completedStatus == "true") ? 1 : 0);
                }
                else
                {
                    Task task = GetFollowUpByKey(currentStrategy, objectKey);
                    task.Completed.Value = ((completedStatus == "true") ? 1 : 0);
                }

                // Cascade changes through the strategy and recalculate values
                currentStrategy.ReweightAndRecalculate();

                // Unlike reweight and delete, completion sends no scores. It only asks the parent
                // page to create a follow-up task, with the key HTML-encoded inside the script.
                if (createFollowUp == true)
                {
                    // Ask the page to create a follow-up task for this object
                    script = "createFollowUpTask ('" + Server.HtmlEncode(objectKey) + "');";
                    Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first role whose key matches, or null for a null strategy
        /// or no match.
        /// </summary>
        private OpportunityRole GetRole(OpportunityStrategy Strategy, string RoleKey)
        {
            if (Strategy != null)
            {
                foreach (OpportunityRole role in Strategy.Roles)
                {
                    if (role.Key == RoleKey)
                        return role;
                }
            }

            // Didn't find it.
            return null;
        }

        /// <summary>
        /// Same scan as GetRole over the success factors. The first match wins when keys repeat.
        /// </summary>
        private OpportunitySuccessFactor GetSuccessFactor(OpportunityStrategy Strategy, string SuccessFactorKey)
        {
            if (Strategy != null)
            {
                foreach (OpportunitySuccessFactor sf in Strategy.SuccessFactors)
                {
                    if (sf.Key == SuccessFactorKey)
                        return sf;
                }
            }

            // Didn't find it.
            return null;
        }

        /// <summary>
        /// Returns the zero-based position of the first matching role, or -1. For roles keyed A, B,
        /// C and key "B", the result is 1.
        /// </summary>
        private int GetRoleIndex(OpportunityStrategy Strategy, string RoleKey)
        {
            int i = 0;
            if (Strategy != null)
            {
                foreach (OpportunityRole role in Strategy.Roles)
                {
                    if (role.Key == RoleKey)
                        return i;

                    i++;
                }
            }

            // Didn't find it.
            return -1;
        }

        /// <summary>
        /// Position of the first matching success factor, or -1 when the strategy is null or
        /// nothing matches.
        /// </summary>
        private int GetSuccessFactorIndex(OpportunityStrategy Strategy, string SuccessFactorKey)
        {
            int i = 0;
            if (Strategy != null)
            {
                foreach (OpportunitySuccessFactor sf in Strategy.SuccessFactors)
                {
                    if (sf.Key == SuccessFactorKey)
                        return i;

                    i++;
                }
            }

            // Didn't find it.
            return -1;
        }

        /// <summary>
        /// Position of the first matching step in Strategy.Steps, or -1.
        /// </summary>
        private int GetStepIndex(OpportunityStrategy Strategy, string StepKey)
        {
            int i = 0;
            if (Strategy != null)
            {
                foreach (OpportunityStep step in Strategy.Steps)
                {
                    if (step.Key == StepKey)
                        return i;

                    i++;
                }
            }

            // Didn't find it.
            return -1;
        }

        /// <summary>
        /// Searches every step's activities and returns the activity's position within its step,
        /// reporting the step's position through stepIndex. For steps [a, b] and [c, d, e] with key
        /// "d", stepIndex becomes 1 and the result is 1. On a miss, stepIndex is left unchanged.
        /// </summary>
        private int GetActivityIndex(OpportunityStrategy Strategy, string ActivityKey, ref int stepIndex)
        {
            int i = 0;
            if (Strategy != null)
            {
                foreach (OpportunityStep step in Strategy.Steps)
                {
                    // k restarts for each step, so it is relative to the current step and not a
                    // position across the whole strategy.
                    int k = 0;
                    foreach (OpportunityActivity activity in step.Activities)
                    {
                        if (activity.Key == ActivityKey)
                        {
                            stepIndex = i;
                            return k;
                        }

                        k++;
                    }

                    i++;
                }
            }

            // Didn't find it.
            return -1;
        }

        /// <summary>
        /// Returns the first activity with a matching key across all steps in order, or null.
        /// </summary>
        private OpportunityActivity GetActivityByKey(OpportunityStrategy Strategy, string ActivityKey)
        {
            if (Strategy != null)
            {
                foreach (OpportunityStep step in Strategy.Steps)
                {
                    foreach (OpportunityActivity activity in step.Activities)
                    {
                        if (activity.Key == ActivityKey)
                            return activity;
                    }
                }
            }

            // Didn't find it.
            return null;
        }

        /// <summary>
        /// Follow-up tasks live under steps, so every step's FollowUpTasks list is searched, and
        /// the first match is returned.
        /// </summary>
        private Task GetFollowUpByKey(OpportunityStrategy Strategy, string TaskKey)
        {
            if (Strategy != null)
            {
                foreach (OpportunityStep step in Strategy.Steps)
                {
                    foreach (Task task in step.FollowUpTasks)
                    {
                        if (task.Key == TaskKey)
                            return task;
                    }
                }
            }

            // Didn't find it.
            return null;
        }

        /// <summary>
        /// Builds a script that fills a JavaScript array of key and score pairs, roles first and
        /// then success factors, and passes it to parent.rescore.
        /// </summary>
        private void SetScores(OpportunityStrategy Strategy)
        {
            string script = "\nvar i=0; var score=new Array();\n";
            string line = "";

            // Build the array of recalculated scores
            foreach (OpportunityRole role in Strategy.Roles)
            {
                line = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
                // The score is formatted for the portal's culture and HTML-encoded, and
                // backslashes are doubled so they survive inside the double-quoted JavaScript
                // string. A role with key R1 showing 75% produces score[i++]=new Array
                // ("R1","75%");
                script += string.Format(line, role.Key, Server.HtmlEncode(role.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
            }

            foreach (OpportunitySuccessFactor sf in Strategy.SuccessFactors)
            {
                line = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
                script += string.Format(line, sf.Key, Server.HtmlEncode(sf.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
            }

            // Runs after every pair is added, so rescore receives the full list, or an empty array
            // when there are no roles or success factors.
            script += "parent.rescore(score);";

            // Write array into the dynamically generated script
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
        }

        /// <summary>
        /// Raises the init event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // The component setup runs before the base init so that the setup is in place before
            // the Init event is raised.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
