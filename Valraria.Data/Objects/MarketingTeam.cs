namespace Valraria.Data
{
    public class MarketingTeam : Team
    {
    }
}
