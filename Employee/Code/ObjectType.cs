using System;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The kind of record a key names, by the numbers the pages compare against (those of the
	/// external portal's ObjectType), under each of the names the Employee pages use. An address
	/// book entry is its own kind: Company, Contact or Individual (AbEntry for any other entry); so is
	/// an action plan's appointment (ActionPlanAppointment, before the Appointment it also is).
	/// </summary>
	public class ObjectType
	{
		public const int Unknown = -1;
		public const int AbEntry = 1;
		public const int CsCase = 2;
		public const int Opportunity = 3;
		public const int Campaign = 4;
		public const int User = 5;
		public const int Group = 6;
		public const int Note = 7;
		public const int Appointment = 8;
		public const int Task = 9;
		public const int Company = 10;
		public const int Contact = 11;
		public const int Individual = 12;
		public const int Article = 13;
		public const int OpportunitySuccessFactor = 14;
		public const int OpportunityRole = 15;
		public const int OpportunityStep = 16;
		public const int OpportunityActivity = 17;
		public const int ActionPlan = 18;
		public const int ActionPlanAppointment = 19;

		public const int AddressBook = AbEntry;
		public const int Case = CsCase;
		public const int Employee = User;
		public const int Profile = User;
		public const int ObjTypeOpportunity = Opportunity;
		public const int ObjTypeCase = CsCase;
		public const int ObjTypeCampaign = Campaign;
		public const int ObjTypeGroup = Group;
		public const int ObjTypeUser = User;
		public const int OBJ_AB = AbEntry;
		public const int OBJ_ABCLIENT = Company;
		public const int OBJ_ABCONTACT = Contact;
		public const int OBJ_ABLEAD = Individual;
		public const int OBJ_ACTIONPLAN = ActionPlan;
		public const int OBJ_APPOINTMENT = Appointment;
		public const int OBJ_CAMPAIGN = Campaign;
		public const int OBJ_CSCASE = CsCase;
		public const int OBJ_OPPORTUNITY = Opportunity;
		public const int OBJ_TASK = Task;
		public const int ABObject_Company = Company;
		public const int ABObject_Contact = Contact;
		public const int ABObject_Individual = Individual;
		public const int ObjObject_Unknown = Unknown;
		public const int ObjObject_CSCase = CsCase;
		public const int ObjObject_Opportunity = Opportunity;
		public const int ObjObject_ResponseCampaign = Campaign;

		/// <summary>
		/// The kinds by the names the opportunity pages use.
		/// </summary>
		public class ObjectTypes
		{
			public const int Opportunity = ObjectType.Opportunity;
			public const int OpportunityStepObject = ObjectType.OpportunityStep;
			public const int OpportunityActivityObject = ObjectType.OpportunityActivity;
		}

		private static readonly string[] TypeNames = { "Company", "Contact", "Individual", "AbEntry", "CSCase", "Opportunity", "Campaign",
			"User", "Group", "Note", "ActionPlanAppointment", "Appointment", "Task", "Article", "OpportunitySuccessFactor", "OpportunityRole", "OpportunityStep",
			"OpportunityActivity", "ActionPlan" };
		private static readonly int[] Types = { Company, Contact, Individual, AbEntry, CsCase, Opportunity, Campaign,
			User, Group, Note, ActionPlanAppointment, Appointment, Task, Article, OpportunitySuccessFactor, OpportunityRole, OpportunityStep,
			OpportunityActivity, ActionPlan };

		public static int GetObjectType(string key)
		{
			if (string.IsNullOrEmpty(key))
				return Unknown;
			MxKey mxKey = new MxKey(key);
			for (int i = 0; i < TypeNames.Length; i++)
				if (mxKey.IsForObject(TypeNames[i]))
					return Types[i];
			return Unknown;
		}

		public static bool IsForObject(string key, int objectType)
		{
			return GetObjectType(key) == objectType;
		}

		public static bool IsForAbEntryOrCompanyOrContactOrIndividual(string key)
		{
			int type = GetObjectType(key);
			return type == AbEntry || type == Company || type == Contact || type == Individual;
		}
	}

	/// <summary>
	/// The record kinds by the names the hotlist dialogs compare with.
	/// </summary>
	public class MaxObjectType
	{
		public const int T_TASK = ObjectType.Task;
	}
}
