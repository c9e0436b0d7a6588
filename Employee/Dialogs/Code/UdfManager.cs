using System;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// Finds a UDF of an entry among its definitions by type id (as the external portal's UdfManager).
	/// </summary>
	public class UdfManager
	{
		public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, int ID)
		{
			foreach (UdfDefinition Def in UdfDefList)
				if (Def.TypeId == ID)
					return Def;
			return null;
		}

		public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, int ID)
		{
			return new MyUdf(GetUdfDefByID(UdfDefList, ID));
		}

		/// <summary>
		/// The fields of the record ParentKey, or with no key those of every record of the kind
		/// OwnerType ("ABENTRY", "OPPORTUNITY", "CSCASE", ...).
		/// </summary>
		public static UdfDefinitionList ReadUdfDefinitionList(System.Web.SessionState.HttpSessionState Session, UdfAccess Access, string OwnerType, string ParentKey)
		{
			if (!string.IsNullOrEmpty(ParentKey))
				return Access.ReadUdfDefinitionList(ParentKey);
			return Access.ReadUdfDefinitionListOfKind(OwnerType);
		}
	}

	/// <summary>
	/// One UDF of an entry: its definition (null when the entry has no such UDF), name, key and
	/// value as shown in the portal's culture (empty when the entry has no such UDF or no value).
	/// </summary>
	public class MyUdf
	{
		public UdfDefinition definition;
		public string DisplayValue;
		public string Name;
		public string Key;
		public string FieldKey;

		public MyUdf(UdfDefinition udfDef)
		{
			definition = udfDef;
			DisplayValue = "";
			FieldKey = "";
			if (udfDef == null)
				return;
			Name = udfDef.FieldName;
			Key = udfDef.Key;
			if (udfDef.Field != null)
			{
				DisplayValue = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString());
				FieldKey = udfDef.Field.Key;
			}
		}
	}
}
