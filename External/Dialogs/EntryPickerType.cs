/*
 * String constants, one for each choice of entry set, passed where an entry picker type is
 * expected.
 */
namespace Valraria.External.Dialogs
{
	public class EntryPickerType
	{
		public const string Default = "";
		public const string ContactsOnly = "contacts_only";
		public const string AllEntries = "all";
		public const string AllButContacts = "all_but_contacts";
		public const string AllButCompanies = "all_but_companies";
	}
}
