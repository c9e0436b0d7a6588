/*
 * Maps an entry key to a string naming its field set, chosen by the type that
 * ObjectType.GetObjectType reports for the key. A null or empty key, or an unlisted type, gives an
 * empty string.
 */
namespace Valraria.External.Dialogs.UDF
{
	public class UDFSessionID
	{
		public UDFSessionID()
		{
		}
		public static string DefineUDFSessionID(string CurrentEntryKey)
		{
			if(CurrentEntryKey == "" || CurrentEntryKey == null)
				return "";

			int key = ObjectType.GetObjectType(CurrentEntryKey);
			switch(key)
			{
				case ObjectType.Appointment:
				case ObjectType.Task:
				case ObjectType.Contact:
				case ObjectType.Company:
				case ObjectType.Individual:
				case ObjectType.AbEntry:
					// Activities, contacts, companies and other entries all share a single
					// field set.
					return "AbUDFs";				
				// Cases, opportunities, campaigns and articles each get a set of their own.
				case ObjectType.CsCase :
					return "CaseUDFs";
				case ObjectType.Opportunity :
					return "OppUDFs";
				case ObjectType.Campaign:
					return "CampaingUDFs";
				case ObjectType.Article :
					 return "KbUDFs";
			}
			return "";

		}
	}
}
