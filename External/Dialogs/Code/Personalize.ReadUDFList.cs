using Valraria.Data;

namespace Valraria.External.Dialogs.Preferences
{
	public partial class Personalize
	{
		/// <summary>
		/// Finds the visitor's user-defined fields that the dialog edits: the interests field (of the
		/// portal's interests type) with its value, and the "Do Not Solicit By" field. A key stays
		/// empty when the address book has no such field.
		/// </summary>
		private void ReadUDFList()
		{
			int iInterestsTypeId = ExternalSessionManagement.GetInterestsTypeId(this);
			try
			{
				UdfAccess udfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
				foreach (UdfDefinition udf in udfAccess.ReadUdfDefinitionAndUdfList(Session["visitorKey"].ToString(), true))
				{
					if (udf.TypeId == iInterestsTypeId)
					{
						m_sInterestsUdfKey = udf.Key;
						m_sInterestsValue = null == udf.Field ? "" : udf.Field.ToString();
					}
					else if (0 == string.Compare(udf.FieldName, "Do Not Solicit By", true))
					{
						m_sDoNotSolicitByUdfKey = udf.Key;
					}
				}
			}
			catch (MxException)
			{
			}
		}
	}
}
