/*
 * Keeps the working state of a strategy dialog in the ASP.NET session, under string keys that
 * share the "___strat__" prefix so Clear can drop them together. Setters store objects directly.
 * Most lookup methods search the OpportunityStrategy stored under CurrentStrategy by key and fall
 * back to a separately stored current item when the key is not found. Those strategy-based lookups
 * return null when CurrentStrategy is absent, so it must be stored before they are used. The
 * scheduled date is kept as a DateTime, and its absence is signalled by
 * NoStrategyScheduledException.
 */
using System;
using System.Web;
using System.Collections;
using Valraria.Data;

using BaseClasses = Valraria;
using BusinessObjects = Valraria.Data;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public class StrategySession
	{
	public StrategySession()
		{
		}
		
		/// <summary>
		/// Session key constants; Clear depends on every one of them beginning with "___strat__".
		/// </summary>
		public const string CurrentKey = "___strat__CurrentOpportunityKey";
		public const string CurrentOpportunity = "___strat__CurrentOpportunity";
		public const string CurrentStrategy = "___strat__CurrentStrategy";
		public const string CurrentRole = "___strat__CurrentRole";
		public const string CurrentSuccessFactor = "___strat__CurrentSuccessFactor";
		public const string CurrentStep = "___strat__CurrentStep";
		public const string CurrentActivity = "___strat__CurrentActivity";
		public const string CurrentStandingList = "___strat__CurrentStandingList";
		public const string NewStandingKeys = "___strat__NewStandingKeys";
		public const string ModifiedStandings = "___strat__ModifiedStandings";
		public const string DeletedStandings = "___strat__DeletedStandings";
		public const string StandingsBeingEdited = "___strat__StandingsBeingEdited";
		public const string ScheduledStrategyDate = "___strat__ScheduledStrategyDate";

		public static void Clear(System.Web.UI.Page page)
		{
			//Remove any objects that may be left over from a previous dialog.
			ArrayList keysToRemove = new ArrayList();
			// Keys are gathered first and removed afterwards because removing from the session
			// while enumerating its Keys collection would invalidate the enumeration. Any other
			// session key that starts with the prefix is removed as well, not only the constants
			// above.
			foreach(string key in page.Session.Keys)
			{
				if(key.StartsWith("___strat__"))
				{
					keysToRemove.Add(key);
				}
			}
			for(int i = 0; i < keysToRemove.Count; i++)
				page.Session.Remove(keysToRemove[i] as string);
		}

		public static DateTime get_StrategyScheduleDate(System.Web.UI.Page page)
		{
			object scheduled = page.Session[ScheduledStrategyDate];
			// An empty-string entry also counts as unscheduled; any other non-DateTime value makes
			// the cast below throw InvalidCastException.
			if(scheduled == null || scheduled.ToString() == "")
				throw new NoStrategyScheduledException();
			return (DateTime) page.Session[ScheduledStrategyDate];
		}

		public static void set_StrategyScheduleDate(System.Web.UI.Page page, DateTime schedDate)
		{ 
			page.Session[ScheduledStrategyDate] = schedDate;
		}

		public static void set_StrategyScheduleDate(System.Web.UI.Page page, MxDateTime schedDate)
		{
			// An empty Value removes the entry, so IsStrategyScheduled then reports false.
			// Otherwise the value goes through MaxData.ParseMxDateToDateTime and then
			// DateTime.Parse, which throws if the resulting string is not a date.
			if(schedDate.Value != "")
				page.Session[ScheduledStrategyDate] = DateTime.Parse(MaxData.ParseMxDateToDateTime(schedDate));
			else
				page.Session.Remove(ScheduledStrategyDate);
		}
		
		public static void clear_StrategyScheduleDate(System.Web.UI.Page page)
		{
			page.Session.Remove(ScheduledStrategyDate);
		}

		public static bool IsStrategyScheduled(System.Web.UI.Page page)
		{
			// A strategy is scheduled when get_StrategyScheduleDate succeeds. Only
			// NoStrategyScheduledException is caught, so an InvalidCastException from a bad
			// session value still propagates.
			try
			{
				get_StrategyScheduleDate(page);
				return true;
			}
			catch(NoStrategyScheduledException)
			{
				return false;
			}			
		}
	

		public static void SetCurrentRole(System.Web.UI.Page page, OpportunityRole Role)
		{
			page.Session[CurrentRole] = Role;
		}

		public static OpportunityRole GetRoleByKey(System.Web.UI.Page page, string RoleKey)
		{
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				foreach(OpportunityRole role in strat.Roles)
					if(role.Key == RoleKey)
						return role;
				// When the key is not among the strategy's Roles, this returns the role last
				// stored by SetCurrentRole whatever its key, so the result may not match RoleKey.
				if(page.Session[CurrentRole] != null)
					return (OpportunityRole) page.Session[CurrentRole];
			}

			return null;
		}

		public static void SetCurrentSuccessFactor(System.Web.UI.Page page, OpportunitySuccessFactor SuccessFactor)
		{
			page.Session[CurrentSuccessFactor] = SuccessFactor;
		}

		public static OpportunitySuccessFactor GetSuccessFactorByKey(System.Web.UI.Page page, string SuccessFactorKey)
		{
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				foreach(OpportunitySuccessFactor sf in strat.SuccessFactors)
					if(sf.Key == SuccessFactorKey)
						return sf;
				if(page.Session[CurrentSuccessFactor] != null)
					return (OpportunitySuccessFactor) page.Session[CurrentSuccessFactor];
			}
			return null;
		}

		public static OpportunityStanding GetStandingByKey(System.Web.UI.Page page, string StandingKey)
		{
			// Standings are searched in the StandingsBeingEdited list, not in the strategy, and
			// there is no fallback.
			if(page.Session[StandingsBeingEdited] != null)
			{
				OpportunityStandingList standings = (OpportunityStandingList) page.Session[StandingsBeingEdited] ;
				foreach(OpportunityStanding standing in standings)
					if(standing.Key == StandingKey)
						return standing;
			}
			return null;
		}
	
		public static OpportunityStep GetStepByKey(System.Web.UI.Page page, string StepKey)
		{
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				foreach(OpportunityStep step in strat.Steps)
					if(step.Key == StepKey)
						return step;
				if(page.Session[CurrentStep] != null)
					return (OpportunityStep) page.Session[CurrentStep];
			}
			return null;
		}

		public static void SetCurrentStep(System.Web.UI.Page page, OpportunityStep Step)
		{
			page.Session[CurrentStep] = Step;
		}

		public static OpportunityActivity GetActivityByKey(System.Web.UI.Page page, string ActivityKey)
		{
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				// Searches every step's Activities in step order and returns the first match.
				foreach(OpportunityStep step in strat.Steps)
				{
					foreach(OpportunityActivity activity in step.Activities)
						if(activity.Key == ActivityKey)
							return activity;
				}
				if(page.Session[CurrentActivity] != null)
					return (OpportunityActivity) page.Session[CurrentActivity];
			}
			return null;
		}
		
		public static Task GetFollowUpByKey(System.Web.UI.Page page, string FollowUpKey)
		{
			// Unlike the other strategy lookups, a follow-up task has no current-item fallback, so
			// an unknown key yields null.
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				foreach(OpportunityStep step in strat.Steps)
				{
					foreach(Task task in step.FollowUpTasks)
						if(task.Key == FollowUpKey)
							return task;
				}
			}
			return null;
		}

		public static OpportunityStep GetParentStepByActivityKey(System.Web.UI.Page page, string ActivityKey)
		{
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				foreach(OpportunityStep step in strat.Steps)
				{
					foreach(OpportunityActivity activity in step.Activities)
						if(activity.Key == ActivityKey)
							return step;
				}
				// When no step owns the activity, returns the step stored by SetCurrentStep rather
				// than null.
				if(page.Session[CurrentStep] != null)
					return (OpportunityStep) page.Session[CurrentStep];
			}
			return null;
		}

		public static OpportunityStep GetParentStepByFollowUpKey(System.Web.UI.Page page, string TaskKey)
		{
			if(page.Session[CurrentStrategy] != null)
			{
				OpportunityStrategy strat = (OpportunityStrategy) page.Session[CurrentStrategy] ;
				foreach(OpportunityStep step in strat.Steps)
				{
					foreach(Task task in step.FollowUpTasks)
						if(task.Key == TaskKey)
							return step;
				}
				// Same fallback as for activities: an unmatched task key yields the current step.
				if(page.Session[CurrentStep] != null)
					return (OpportunityStep) page.Session[CurrentStep];
			}
			return null;
		}

		public static void SetCurrentActivity(System.Web.UI.Page page, OpportunityActivity Activity)
		{
			page.Session[CurrentActivity] = Activity;
		}
	}
}
