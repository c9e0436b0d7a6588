namespace Valraria.Data
{
    /// <summary>
    /// A user's template for new notes of one kind of object (entries, opportunities, cases,
    /// campaigns); stored as the user's child.
    /// </summary>
    public class DefaultNote : Note
    {
        public DefaultNote()
        {
        }
    }
}
