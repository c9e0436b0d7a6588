/// <summary>
/// Adds nothing to CSCase; CSCase's XmlInclude lets it appear under its own type name in XML.
/// </summary>
public class DefaultCSCaseEntry : CSCase
{
	public DefaultCSCaseEntry()
	{

    }
}
