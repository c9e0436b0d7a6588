/// <summary>
/// UdfDefinition with an added sort value; UdfDefinition's XmlInclude covers it for serialization.
/// </summary>
public class KeyFieldDefinition : UdfDefinition
{
    public string KeyFieldSortValue;
}
