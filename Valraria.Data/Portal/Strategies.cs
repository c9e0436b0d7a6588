using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    // The strategy an opportunity follows, as the External portal's strategy dialogs work on it:
    // a strategy of the library (no parent) or an opportunity's own (the opportunity's child), with
    // its steps, roles and success factors as its children and each step's activities and
    // follow-up tasks as the step's. The dialogs change the lists in the session; Save (or
    // OpportunityAccess.UpdateOpportunityStrategy) stores them.

    [Serializable] public class OpportunityStepList : MxList<OpportunityStep> { }
    [Serializable] public class OpportunityRoleList : MxList<OpportunityRole> { }
    [Serializable] public class OpportunitySuccessFactorList : MxList<OpportunitySuccessFactor> { }
    [Serializable] public class OpportunityActivityList : MxList<OpportunityActivity> { }

    public partial class OpportunityStrategy
    {
        public OpportunityStepList Steps = new OpportunityStepList();
        public OpportunityRoleList Roles = new OpportunityRoleList();
        public OpportunitySuccessFactorList SuccessFactors = new OpportunitySuccessFactorList();

        [NonSerialized] internal OpportunityAccess access;

        /// <summary>
        /// The strategy was changed since it was read or saved.
        /// </summary>
        public bool Dirty { get; set; }

        /// <summary>
        /// Stores the strategy where it belongs (the library's or the opportunity's) with its
        /// steps, roles and success factors, when it is dirty.
        /// </summary>
        public void Save()
        {
            if (!Dirty)
                return;
            if (access == null)
                throw new MxException("The strategy can't be saved.", "The strategy was not read through an OpportunityAccess.");
            access.SaveStrategy(this);
            Dirty = false;
        }
    }

    public partial class OpportunityStep
    {
        public MxString Description = new MxString();
        public MxDouble Cost = new MxDouble();
        public MxInteger EffortSeconds = new MxInteger();
        public MxInteger DurationSeconds = new MxInteger();
        public OpportunityActivityList Activities = new OpportunityActivityList();
        public TaskList FollowUpTasks = new TaskList();
    }

    /// <summary>
    /// The opportunity's strategy is the library's, not one of its own.
    /// </summary>
    [Serializable]
    public class MxOpportunityUsingStrategyException : MxException
    {
        public MxOpportunityUsingStrategyException(string errorMessage, string errorDetail)
            : base(errorMessage, errorDetail)
        {
        }
    }

    public partial class OpportunityAccess
    {
        private const string RoleContactLink = "RoleContact";

        /// <summary>
        /// The strategy of the library of that key with its children.
        /// </summary>
        public OpportunityStrategy ReadLibraryOpportunityStrategy(string sStrategyKey)
        {
            return Complete(ReadStrategy(sStrategyKey));
        }

        /// <summary>
        /// The opportunity's own strategy with its children; MxOpportunityUsingStrategyException
        /// when the opportunity has none of its own.
        /// </summary>
        public OpportunityStrategy ReadOpportunityStrategy(string sOpportunityKey)
        {
            Opportunity opportunity = ReadObject<Opportunity>(sOpportunityKey);
            OpportunityStrategy strategy = Store.ReadChildren<OpportunityStrategy>(opportunity.Key).FirstOrDefault();
            if (strategy == null)
                throw new MxOpportunityUsingStrategyException("The opportunity has no strategy of its own.", "No strategy was scheduled for '" + opportunity.Key + "'.");
            return Complete(strategy);
        }

        /// <summary>
        /// Makes the strategy the opportunity's own and stores it: a strategy of the library (or a
        /// new one) is copied under the opportunity in place of the one it had, with its children,
        /// and becomes the opportunity's Strategy.
        /// </summary>
        public void UpdateOpportunityStrategy(Opportunity pOpportunity, OpportunityStrategy pStrategy)
        {
            if (pOpportunity == null || pStrategy == null)
                throw new MxException("No opportunity or strategy was given.", "UpdateOpportunityStrategy needs both.");
            Opportunity opportunity = ReadObject<Opportunity>(pOpportunity.Key);
            Session.RequireRight(r => r.OpportunityModify, "change opportunities");
            if (string.IsNullOrEmpty(pStrategy.Key) || Store.ParentOf(pStrategy.Key) != opportunity.Key)
            {
                foreach (OpportunityStrategy old in Store.ReadChildren<OpportunityStrategy>(opportunity.Key))
                    Store.Delete(old.Key);
                pStrategy.Key = null;
                foreach (OpportunityStep step in pStrategy.Steps) step.Key = null;
                foreach (OpportunityRole role in pStrategy.Roles) role.Key = null;
                foreach (OpportunitySuccessFactor factor in pStrategy.SuccessFactors) factor.Key = null;
                Store.Insert(pStrategy, opportunity.Key);
                opportunity.Strategy.Value = pStrategy.Key;
                opportunity.StrategyName.Value = pStrategy.Name.Value;
                Store.Update(opportunity);
                pOpportunity.Strategy.Value = pStrategy.Key;
            }
            pStrategy.access = this;
            SaveStrategy(pStrategy);
        }

        /// <summary>
        /// Stores the strategy and makes its stored children those of its lists: new ones are
        /// added, the others updated, those no longer listed deleted.
        /// </summary>
        internal void SaveStrategy(OpportunityStrategy strategy)
        {
            Session.RequireRight(r => r.OpportunityModify, "change opportunities");
            if (string.IsNullOrEmpty(strategy.Key))
                Store.Insert(strategy);
            else
                Store.Update(strategy);
            for (int i = 0; i < strategy.Steps.Count; i++)
                strategy.Steps[i].Order.Value = i + 1;
            SaveChildren(strategy.Key, strategy.Steps);
            SaveChildren(strategy.Key, strategy.Roles);
            SaveChildren(strategy.Key, strategy.SuccessFactors);
            foreach (OpportunityRole role in strategy.Roles)
            {
                SaveChildren(role.Key, role.Standings);
                foreach (string old in Store.Linked(RoleContactLink, role.Key, null))
                    Store.Unlink(RoleContactLink, role.Key, old);
                foreach (AbEntry contact in role.Contacts)
                {
                    Store.Link(RoleContactLink, role.Key, contact.Key);
                    Store.SetInfo(RoleContactLink + ":" + role.Key + ":" + contact.Key, role.ContactDescriptions[contact.Key] as string);
                }
            }
            foreach (OpportunitySuccessFactor factor in strategy.SuccessFactors)
                SaveChildren(factor.Key, factor.Standings);
            foreach (OpportunityStep step in strategy.Steps)
            {
                for (int i = 0; i < step.Activities.Count; i++)
                    step.Activities[i].Order.Value = i + 1;
                SaveChildren(step.Key, step.Activities);
                SaveChildren(step.Key, step.FollowUpTasks);
            }
        }

        private void SaveChildren<T>(string parentKey, IList<T> list) where T : MxAbObject
        {
            HashSet<string> kept = new HashSet<string>(list.Where(o => !string.IsNullOrEmpty(o.Key)).Select(o => o.Key));
            foreach (T stored in Store.ReadChildren<T>(parentKey))
                if (!kept.Contains(stored.Key))
                    Store.Delete(stored.Key);
            foreach (T item in list)
                if (string.IsNullOrEmpty(item.Key) || Store.ParentOf(item.Key) != parentKey)
                    Store.Insert(item, parentKey);
                else
                    Store.Update(item);
        }

        private OpportunityStrategy Complete(OpportunityStrategy strategy)
        {
            strategy.Steps.AddRange(Store.ReadChildren<OpportunityStep>(strategy.Key).OrderBy(s => s.Order.Value));
            strategy.Roles.AddRange(Store.ReadChildren<OpportunityRole>(strategy.Key));
            strategy.SuccessFactors.AddRange(Store.ReadChildren<OpportunitySuccessFactor>(strategy.Key));
            foreach (OpportunityStep step in strategy.Steps)
            {
                step.Activities.AddRange(Store.ReadChildren<OpportunityActivity>(step.Key).OrderBy(a => a.Order.Value));
                step.FollowUpTasks.AddRange(Store.ReadChildren<Task>(step.Key));
            }
            foreach (OpportunityRole role in strategy.Roles)
            {
                role.Standings.AddRange(Store.ReadChildren<OpportunityStanding>(role.Key));
                foreach (string contactKey in Store.Linked(RoleContactLink, role.Key, null))
                {
                    AbEntry contact = Store.Read<AbEntry>(contactKey);
                    if (contact == null)
                        continue;
                    role.Contacts.Add(contact);
                    role.ContactDescriptions[contact.Key] = Store.GetInfo(RoleContactLink + ":" + role.Key + ":" + contact.Key);
                }
            }
            foreach (OpportunitySuccessFactor factor in strategy.SuccessFactors)
                factor.Standings.AddRange(Store.ReadChildren<OpportunityStanding>(factor.Key));
            strategy.access = this;
            strategy.ReweightAndRecalculate();
            strategy.Dirty = false;
            return strategy;
        }
    }

    public partial class OpportunityStrategy
    {
        /// <summary>
        /// What the strategy costs (its steps' costs and their activities'), takes (its steps'
        /// durations) and the chance of closing its standings give; ReweightAndRecalculate sets them.
        /// </summary>
        public MxDouble DisplayCost = new MxDouble();
        public MxInteger DisplayDurationSeconds = new MxInteger();
        public MxInteger DisplayProbabilityOfClose = new MxInteger();

        /// <summary>
        /// Weighs the roles and the success factors anew (each list to 100) and sets their scores,
        /// the strategy's chance of closing (the mean of the roles' and the factors' sums, of those
        /// that there are), cost and duration.
        /// </summary>
        public void ReweightAndRecalculate()
        {
            OpportunityRole.Reweight(ref Roles);
            OpportunitySuccessFactor.Reweight(ref SuccessFactors);
            double roles = 0, factors = 0;
            foreach (OpportunityRole role in Roles)
                roles += Score(role.DisplayScore, role.Weight, role.Standings);
            foreach (OpportunitySuccessFactor factor in SuccessFactors)
                factors += Score(factor.DisplayScore, factor.Weight, factor.Standings);
            int parts = (Roles.Count > 0 ? 1 : 0) + (SuccessFactors.Count > 0 ? 1 : 0);
            DisplayProbabilityOfClose.Value = parts == 0 ? 0 : (int)Math.Round((roles + factors) / parts);
            double cost = 0;
            int duration = 0;
            foreach (OpportunityStep step in Steps)
            {
                cost += step.Cost.Value + step.Activities.Sum(a => a.Cost.Value);
                duration += step.DurationSeconds.Value;
            }
            DisplayCost.Value = cost;
            DisplayDurationSeconds.Value = duration;
            Dirty = true;
        }

        /// <summary>
        /// The weighted score of the selected standing (none: 0), written into display.
        /// </summary>
        private static double Score(MxString display, MxInteger weight, OpportunityStandingList standings)
        {
            OpportunityStanding selected = standings.FirstOrDefault(s => s.Selected.Value);
            double score = selected == null ? 0 : selected.Score.Value * weight.Value / 100.0;
            display.Value = score.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
            return score;
        }

        /// <summary>
        /// Sets the weights of a list so that they add up to 100, keeping their proportions (equal
        /// shares when none has a weight).
        /// </summary>
        internal static void Reweight(IList<MxInteger> weights)
        {
            if (weights.Count == 0)
                return;
            int total = weights.Sum(w => Math.Max(0, w.Value));
            int given = 0;
            for (int i = 0; i < weights.Count; i++)
            {
                int value = i == weights.Count - 1 ? 100 - given
                    : total == 0 ? 100 / weights.Count : (int)Math.Round(Math.Max(0, weights[i].Value) * 100.0 / total);
                weights[i].Value = value;
                given += value;
            }
        }

        /// <summary>
        /// Marks the standing of the key selected and the others not.
        /// </summary>
        internal static void Select(OpportunityStandingList standings, string standingKey)
        {
            foreach (OpportunityStanding standing in standings)
                standing.Selected.Value = standing.Key == standingKey;
        }
    }

    public partial class OpportunityRole
    {
        public MxString Name = new MxString();
        public MxString Description = new MxString();
        public MxString DisplayScore = new MxString();
        public OpportunityStandingList Standings = new OpportunityStandingList();

        /// <summary>
        /// The entries that play the role, with a comment on each (by entry key).
        /// </summary>
        public AbEntryList Contacts = new AbEntryList();
        public System.Collections.Hashtable ContactDescriptions = new System.Collections.Hashtable();

        /// <summary>
        /// The names of the entries that play the role.
        /// </summary>
        public string ContactName
        {
            get { return string.Join(", ", Contacts.Cast<AbEntry>().Select(c => c.FullName.Value)); }
        }

        public static void Reweight(ref OpportunityRoleList roles)
        {
            OpportunityStrategy.Reweight(roles.Select(r => r.Weight).ToList());
        }

        public void SetSelectedStanding(string standingKey)
        {
            OpportunityStrategy.Select(Standings, standingKey);
        }
    }

    public partial class OpportunitySuccessFactor
    {
        public static void Reweight(ref OpportunitySuccessFactorList factors)
        {
            OpportunityStrategy.Reweight(factors.Select(f => f.Weight).ToList());
        }

        public void SetSelectedStanding(string standingKey)
        {
            OpportunityStrategy.Select(Standings, standingKey);
        }
    }

    public partial class OpportunityStanding
    {
        public OpportunityStanding() { }

        /// <summary>
        /// A copy of the standing (its key included), for editing apart from the original.
        /// </summary>
        public OpportunityStanding(OpportunityStanding source)
        {
            CopyFrom(source);
        }
    }

    public partial class OpportunityActivity
    {
        public MxDouble Cost = new MxDouble();
        public MxString Name = new MxString();
        public MxString Description = new MxString();
        public MxInteger EffortSeconds = new MxInteger();
        public MxInteger IconType = new MxInteger();

        /// <summary>
        /// The key of the strategy's role that the activity is for.
        /// </summary>
        public MxString RoleKey = new MxString();

        /// <summary>
        /// The task the activity stands for (when, whose, what, done); stored with the activity.
        /// </summary>
        public Task ActivityTask = new Task();
    }

    /// <summary>
    /// The icons of tasks and appointments (IconType); None shows no icon.
    /// </summary>
    public enum TaskTypeIcon
    {
        None = 0
    }
}
