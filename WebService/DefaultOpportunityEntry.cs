/// <summary>
/// Opportunity subtype adding nothing; Opportunity's XmlInclude names it for XmlSerializer.
/// </summary>
public class DefaultOpportunityEntry: Opportunity
{
}
