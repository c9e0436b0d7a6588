/// <summary>
/// Adds nothing to Individual; Individual's XmlInclude lets it be serialized wherever an Individual
/// is declared.
/// </summary>
public class DefaultEntry : Individual
{
	public DefaultEntry()
	{

	}
}
