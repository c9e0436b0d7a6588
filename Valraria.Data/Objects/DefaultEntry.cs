namespace Valraria.Data
{
    public class DefaultEntry : Individual
    {
        public DefaultEntry()
        {
        }
    }
}
