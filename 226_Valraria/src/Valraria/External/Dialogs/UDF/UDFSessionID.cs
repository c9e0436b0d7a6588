namespace Valraria.External.Dialogs.UDF
{
	public class UDFSessionID
	{
		public UDFSessionID()
		{
		}
		/// <summary>
		/// Maps an entry key to the session name for its user-defined fields. Null, empty and
		/// unlisted object types all give the empty string.
		/// </summary>
		public static string DefineUDFSessionID(string CurrentEntryKey)
		{
			if(CurrentEntryKey == "" || CurrentEntryKey == null)
				return "";

			ObjectType.ObjectTypeEnum key = ObjectType.GetObjectType(CurrentEntryKey);
			switch(key)
			{
				case ObjectType.ObjectTypeEnum.Activity:
				case ObjectType.ObjectTypeEnum.Contact:
				case ObjectType.ObjectTypeEnum.Company:
				case ObjectType.ObjectTypeEnum.GroupedContact:
					// Activities, contacts, companies and grouped contacts all share a single
					// field set.
					return "AbUDFs";				
				case ObjectType.ObjectTypeEnum.Case :
					return "CaseUDFs";
				case ObjectType.ObjectTypeEnum.Opportunity :
					return "OppUDFs";
				case ObjectType.ObjectTypeEnum.Marketing:
					// The spelling of the name has to match wherever else this session name is
					// read, so it must not be corrected here alone.
					return "CampaingUDFs";
				case ObjectType.ObjectTypeEnum.KnowledgeBaseExpert :
					 return "KbUDFs";
			}
			return "";

		}
	}
}
