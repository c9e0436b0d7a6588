namespace Valraria.Data
{
    public class DefaultOpportunityEntry: Opportunity
    {
    }
}
