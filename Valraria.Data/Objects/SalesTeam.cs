namespace Valraria.Data
{
    public class SalesTeam:Team
    {
    }
}
