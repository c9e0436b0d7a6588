namespace Valraria.Data
{
    public class DefaultCSCaseEntry : CSCase
    {
        public DefaultCSCaseEntry()
        {
        }
    }
}
