using System;
using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// The kind of record a key names, by the numbers the pages compare against.
	/// </summary>
	public class ObjectType
	{
		public const int Unknown = -1;
		public const int AbEntry = 1;
		public const int CSCase = 2;
		public const int Opportunity = 3;
		public const int User = 5;
		public const int Group = 6;
		public const int Note = 7;
		public const int Appointment = 8;
		public const int Task = 9;
		public const int Company = 10;
		public const int Contact = 11;
		public const int Individual = 12;
		public const int Campaign = 4;

		// The same kinds by the names other pages compare with.
		public const int ABENTRY = AbEntry;
		public const int ABENTRY_COMPANY = Company;
		public const int ABENTRY_CONTACT = Contact;
		public const int ABENTRY_PERSON = Individual;
		public const int CASE = CSCase;
		public const int OPPORTUNITY = Opportunity;
		public const int USER = User;
		public const int GROUP = Group;
		public const int TYPE_ABENTRY = AbEntry;
		public const int TYPE_ENTRY_OTHER = AbEntry;
		public const int TYPE_ORGANISATION = Company;
		public const int TYPE_COMPANY = Company;
		public const int TYPE_CONTACT = Contact;
		public const int TYPE_PERSON = Individual;
		public const int TYPE_CASE = CSCase;
		public const int TYPE_OPPORTUNITY = Opportunity;
		public const int TYPE_OPP_AND_ENTRY = Opportunity;
		public const int TYPE_MARKETING_EVENT = Campaign;
		public const int TYPE_ACTIVITY = Task;
		public const int TYPE_HOUSEHOLD = 19;	// a kind this address book does not keep: no key is of it

		public static int GetObjectType(string key)
		{
			if (string.IsNullOrEmpty(key))
				return Unknown;
			MxKey mxKey = new MxKey(key);
			if (mxKey.IsForObject("Company"))
				return Company;
			if (mxKey.IsForObject("Contact"))
				return Contact;
			if (mxKey.IsForObject("Individual"))
				return Individual;
			if (mxKey.IsForObject("AbEntry"))
				return AbEntry;
			if (mxKey.IsForObject("CSCase"))
				return CSCase;
			if (mxKey.IsForObject("Opportunity"))
				return Opportunity;
			if (mxKey.IsForObject("Campaign"))
				return Campaign;
			if (mxKey.IsForObject("User"))
				return User;
			if (mxKey.IsForObject("Group"))
				return Group;
			if (mxKey.IsForObject("Note"))
				return Note;
			if (mxKey.IsForObject("Appointment"))
				return Appointment;
			if (mxKey.IsForObject("Task"))
				return Task;
			return Unknown;
		}
	}
}
