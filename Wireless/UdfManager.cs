using Valraria.Data;

namespace Valraria.Wireless
{
	/// <summary>
	/// Finds a UDF of an entry among its definitions by type id.
	/// </summary>
	public class UdfManager
	{
		public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, int ID)
		{
			foreach (UdfDefinition Def in UdfDefList)
			{
				if (Def.TypeId == ID)
				{
					return Def;
				}
			}
			return null;
		}

		public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, int ID)
		{
			return new MyUdf(GetUdfDefByID(UdfDefList, ID));
		}
	}

	/// <summary>
	/// One UDF of an entry: its definition (null when the entry has no such UDF), name, key and
	/// value as shown.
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
			if (udfDef == null) return;

			Name = udfDef.FieldName;
			Key = udfDef.Key;
			if (udfDef.Field != null)
			{
				DisplayValue = udfDef.Field.ToFriendlyString();
				FieldKey = udfDef.Field.Key;
			}
			else
			{
				DisplayValue = "";
				FieldKey = "";
			}
		}

		/// <summary>
		/// The UDF's text field; null when there is no such UDF or it holds no text.
		/// </summary>
		public MxString StringField
		{
			get
			{
				return definition == null ? null : definition.Field as MxString;
			}
		}
	}
}
