/// <summary>
/// One customizable string with default and current value, resource id, type starting as Unknown,
/// and customization id.
/// </summary>
public class CustomizationString : MxAbObject
{
    public string LastModifyDate;
	public string ModifiedBy;
	public string Comment;
	public string Value;
	public CustomizationResType ResourceType = CustomizationResType.Unknown;
	public string DefaultValue;
	public string ResourceId;
	public string CustomizationType;
	public int CustomizationId;
}
