/// <summary>
/// Unwrapped field description: type code, id, friendly and merge names, icon number.
/// </summary>
public class ColumnSetupNativeFieldInfo
{
	public int FieldType;
	public string FieldId;
	public string FriendlyName;
	public string MergeField;
	public int TypeIcon;
}
