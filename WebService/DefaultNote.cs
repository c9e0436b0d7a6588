/// <summary>
/// Adds nothing to Note; Note's XmlInclude lets it be serialized wherever a Note is declared.
/// </summary>
public class DefaultNote : Note
{
	public DefaultNote()
	{

	}
}
