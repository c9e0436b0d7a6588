/// <summary>
/// Team subtype adding nothing; Team's XmlInclude names it for XmlSerializer.
/// </summary>
public class MarketingTeam : Team
{
}
