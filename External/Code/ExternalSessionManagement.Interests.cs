using Valraria.Data;

namespace Valraria.External
{
	public partial class ExternalSessionManagement
	{
		/// <summary>
		/// The visitor's interests: the value of the visitor's user-defined field of the portal's
		/// interests type (GetInterestsTypeId), its topics one a line; "" when the visitor has none.
		/// </summary>
		public static string GetInterestsValue(System.Web.UI.Page p)
		{
			int iTypeId = GetInterestsTypeId(p);
			try
			{
				UdfAccess udfAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateUdfAccess(p.Session["loginString"].ToString());
				foreach (UdfDefinition udf in udfAccess.ReadUdfDefinitionAndUdfList(p.Session["visitorKey"].ToString(), false))
				{
					if (udf.TypeId == iTypeId && null != udf.Field)
						return udf.Field.ToString();
				}
			}
			catch (MxException)
			{
			}
			return "";
		}
	}
}
