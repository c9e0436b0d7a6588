namespace Valraria.Data
{
    public class DefaultNote : Note
    {
        public DefaultNote()
        {
        }
    }
}
